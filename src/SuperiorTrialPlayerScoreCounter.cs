/*
 * Collects match statistics while a round runs and turns them into a score and a play-time readout
 * when it ends. GameStarted records both characters' starting health and resets the counters.
 * During play, other components report damage, power-zone presence, total zone time and the win
 * flag. GameEnded combines them once.
 */
using UnityEngine;
using UnityEngine.UI;
using SuperiorTrialPlayerMenuSettings = SuperiorTrialPlayer.MenuSettings;

public class SuperiorTrialPlayerScoreCounter : MonoBehaviour {

    [SerializeField]
    Text scoreText;
    [SerializeField]
    Text difficultyText;
    [SerializeField]
    Text timePlayedText;


    SuperiorTrialPlayerGameManager gameManager;

    /// <summary>
    /// Starts true, so the timer stays still until GameStarted.
    /// </summary>
    bool gameEnded = true;
    bool won = true;
    bool inPowerZone = false;

    float timer;

    float damageDealt;
    float damageTaken;
    float damageRatio;
    float damageTakenRatio;
    float health;
    float enemyHealth;

    float timeInZone;
    float totalZoneTime;

    float maxScoreForTime = 50000f;
    float maxScoreForDealtDamage = 25000f;
    float maxScreForTakenDamage = 12500f;
    float maxScoreForStayingInPowerupZone = 12500f;
    float losingScoreMultiplier = 0.5f;

    int minsPlayed;
    int secsPlayed;
    int mSecsPlayed;

    SuperiorTrialPlayerPlayer player;
    SuperiorTrialPlayerEnemy enemy;

    float score;

    void Update()
    {
        if(gameEnded == false)
        {
            timer += Time.deltaTime;
        }
        // Zone time runs whenever the flag is set, independent of gameEnded.
        if (inPowerZone == true)
        {
            timeInZone += Time.deltaTime;
        }
    }

    public void GameStarted()
    {
        player = FindObjectOfType<SuperiorTrialPlayerPlayer>();
        enemy = FindObjectOfType<SuperiorTrialPlayerEnemy>();
        enemyHealth = enemy.health;
        health = player.health;
        won = false;
        gameEnded = false;
        timer = 0f;
        timeInZone = 0f;
        damageTaken = 0f;
        damageRatio = 0f;
        damageDealt = 0f;
        damageTakenRatio = 0f;
        totalZoneTime = 0f;
        scoreText.text = "";
        difficultyText.text = SuperiorTrialPlayerMenuSettings.instance.difficulty.ToUpper();
    }

    /// <summary>
    /// The four parts sum to at most 100000. The time part is 50000 / (minutes + 1), so 120 s gives
    /// 16667. The damage-dealt ratio is capped at 1. The health-kept share falls to 0 once damage
    /// taken exceeds starting health. The zone part is the fraction of zone time spent inside. A
    /// loss halves the total.
    /// </summary>
    public void GameEnded()
    {
        if(damageDealt > enemyHealth)
        {
            damageRatio = 1f;
        }
        else
        {
            damageRatio = damageDealt / enemyHealth;
        }

        if (damageTaken > health)
        {
            damageTakenRatio = 0f;
        }
        else
        {
            damageTakenRatio = (health - damageTaken) / health;
        }

        float zoneRatio = totalZoneTime > 0f ? timeInZone / totalZoneTime : 0f;
        score = (1 / ((timer/60) +1)*maxScoreForTime) + damageRatio*maxScoreForDealtDamage + damageTakenRatio*maxScreForTakenDamage + zoneRatio*maxScoreForStayingInPowerupZone;
        if(won == false)
        {
            score *= losingScoreMultiplier;
        }

        // The third field is in hundredths of a second. A timer of 75.5 gives 1 minute, 15 seconds
        // and 7550 − 1500 − 6000 = 50, shown as 01:15:50.
        minsPlayed = (int)timer / 60;
        secsPlayed = (int)(timer - minsPlayed * 60);
        mSecsPlayed = (int)(timer * 100 - secsPlayed*100 - minsPlayed*60*100);

        scoreText.text = score.ToString("F0");
        string minutes = minsPlayed.ToString();
        string seconds = secsPlayed.ToString();
        string milliseconds = mSecsPlayed.ToString();
        if(minsPlayed < 10)
        {
            minutes = "0" + minsPlayed.ToString();
        }
        if (secsPlayed < 10)
        {
            seconds = "0" + secsPlayed.ToString();
        }
        if (mSecsPlayed < 10)
        {
            milliseconds = "0" + mSecsPlayed.ToString();
        }
        timePlayedText.text = minutes + ":" + seconds + ":" + milliseconds;

        gameEnded = true;
    }

    public void InPowerUpZone(bool inzone)
    {
        inPowerZone = inzone;
    }

    public void DamageTaken(float value)
    {
        damageTaken += value;
    }
    
    public void DamageDealt(float value)
    {
        damageDealt += value;
    }

    public void PowerZoneTotalTime(float value)
    {
        totalZoneTime += value;
    }

    public void GameEnding(bool yes)
    {
        won = yes;
    }
}

/*
 * Runs a timed power-up zone. After StartGame, Invoke calls chain GeneratePowerUp, then
 * EndPowerUp, then GeneratePowerUp again, with a random break and a random active time between
 * them. Each active period picks one power-up enabled in the menu settings and stores its effect
 * in powerUpCallback. The effect is applied to characters already within powerUpRadius and to any
 * that enter the trigger, and stats are reset on exit or when the period ends. The zone Animator,
 * a matching icon and the score counter follow the same on/off state. StartPowerUp and
 * CancelPowerUp drive the same steps by hand without scheduling anything.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using SuperiorTrialPlayerMenuSettings = SuperiorTrialPlayer.MenuSettings;


public class SuperiorTrialPlayerPowerUpManager : MonoBehaviour, SuperiorTrialPlayerIStartable {

    /// <summary>
    /// Shared signature of the five effect methods and Empty. An effect gets the character's
    /// GameObject and writes to whichever of the enemy or player components it carries.
    /// </summary>
    private delegate void PowerUpCall(GameObject obj);

    /// <summary>
    /// Radius of the overlap check CheckIfInTheZone runs at power-up start. Characters arriving
    /// later are caught by OnTriggerEnter2D instead.
    /// </summary>
    [SerializeField]
    private float powerUpRadius;

    /// <summary>
    /// Each active period's length is drawn fresh from this and maxPowerUpDuration with float
    /// Random.Range, both ends included.
    /// </summary>
    [SerializeField]
    private float minPowerUpDuration;

    [SerializeField]
    private float maxPowerUpDuration;

    /// <summary>
    /// The break before each power-up is drawn from this and maxBreakDuration, both at StartGame
    /// and after every EndPowerUp.
    /// </summary>
    [SerializeField]
    private float minBreakDuration;

    [SerializeField]
    private float maxBreakDuration;

    [SerializeField]
    private int powerUpCount;

    /// <summary>
    /// Values written onto a character while the matching effect is on. RefreshStats puts back 0
    /// regen, an amplifier of 1 and a cooldown factor of 1.
    /// </summary>
    [SerializeField]
    private float healthRegenRate;

    [SerializeField]
    private float damageIncreaseRate;

    [SerializeField]
    private float cooldownReductionRate;

    /// <summary>
    /// Copied as-is into isTripleShooting by TripleShooting, so with this false that power-up sets
    /// nothing visible.
    /// </summary>
    [SerializeField]
    private bool canTripleShoot;

    /// <summary>
    /// Shield forces this to true before copying it. RefreshStats clears it only when the object
    /// passed to it has an enemy component.
    /// </summary>
    [SerializeField]
    private bool canGetShield;

    [SerializeField]
    private GameObject powerupZone;

    /// <summary>
    /// Icons by fixed slot: 0 regen, 1 damage, 2 cooldown, 3 triple shot, 4 shield, as
    /// CheckPowerUpStatus and StartPowerUp index them. Slots 0 to 4 must exist for those lookups.
    /// </summary>
    [SerializeField]
    public List<GameObject> PowerupIcons;

    /// <summary>
    /// True from a power-up's start until EndPowerUp or CancelPowerUp. Exit resets and score-zone
    /// reporting depend on it.
    /// </summary>
    [HideInInspector]
    public bool powerUpIsOn;

    /// <summary>
    /// Names and icons are appended in one pass, so index i of this list and of GoodPowerupIcons
    /// name the same power-up.
    /// </summary>
    [HideInInspector]
    public List<string> PowerUpNames;

    private List<GameObject> GoodPowerupIcons;

    /// <summary>
    /// Held at Empty between power-ups, so trigger entries then change nothing while still calling
    /// a valid delegate.
    /// </summary>
    private PowerUpCall powerUpCallback;

    private SuperiorTrialPlayerScoreCounter scoreCounter;

    /// <summary>
    /// Filled by GetCharacters 0.5 s after StartGame. Until then both are null.
    /// </summary>
    GameObject player;
    /// <summary>
    /// Left null on the Tutorial level, which is why every RefreshStats(enemy) call is guarded by
    /// the same level check.
    /// </summary>
    GameObject enemy;

    /// <summary>
    /// Kept after a power-up ends, so the hide coroutine targets the same icon the show coroutine
    /// used.
    /// </summary>
    int powerUpIndex;

    public void StartGame ()
    {
        // The lists must exist before CheckPowerUpStatus, which clears and fills them.
        PowerUpNames = new List<string>();
        GoodPowerupIcons = new List<GameObject>();
        CheckPowerUpStatus();
        scoreCounter = FindObjectOfType<SuperiorTrialPlayerScoreCounter>();
        // Until the first power-up starts, OnTriggerEnter2D calls this no-op.
        powerUpCallback = Empty;
        powerUpIsOn = false;
        Invoke("GetCharacters", 0.5f);
        float waitTill = Random.Range(minBreakDuration, maxBreakDuration);
        Invoke("GeneratePowerUp", waitTill);
    }

    /// <summary>
    /// Only pending scheduled calls are cancelled. An effect already applied, the zone animation
    /// and powerUpIsOn stay as they are.
    /// </summary>
    public void StopPowerUps()
    {
        CancelInvoke("GeneratePowerUp");
        CancelInvoke("EndPowerUp");
    }

    void CheckPowerUpStatus()
    {
        // Only the icon list is cleared here. Names rely on the new list from StartGame. Example:
        // with only cooldown and shield enabled, names are [CooldownReduction, Shield] and icons
        // are [PowerupIcons[2], PowerupIcons[4]].
        GoodPowerupIcons.Clear();
        if (SuperiorTrialPlayerMenuSettings.instance.increasedDamage == true)
        {
            PowerUpNames.Add("IncreasedDamage");
            GoodPowerupIcons.Add(PowerupIcons[1]);
        }
        if (SuperiorTrialPlayerMenuSettings.instance.cooldownReduction == true)
        {
            PowerUpNames.Add("CooldownReduction");
            GoodPowerupIcons.Add(PowerupIcons[2]);
        }
        if (SuperiorTrialPlayerMenuSettings.instance.healthRegen == true)
        {
            PowerUpNames.Add("HealthRegen");
            GoodPowerupIcons.Add(PowerupIcons[0]);
        }
        if (SuperiorTrialPlayerMenuSettings.instance.tripleBullet == true)
        {
            PowerUpNames.Add("TripleBullet");
            GoodPowerupIcons.Add(PowerupIcons[3]);
        }
        if (SuperiorTrialPlayerMenuSettings.instance.shield == true)
        {
            PowerUpNames.Add("Shield");
            GoodPowerupIcons.Add(PowerupIcons[4]);
        }
    }

    /// <summary>
    /// FindObjectOfType picks one instance of each type. The enemy lookup is skipped on the
    /// Tutorial level.
    /// </summary>
    void GetCharacters()
    {
        player = FindObjectOfType<SuperiorTrialPlayerPlayer>().gameObject;
        if (SuperiorTrialPlayerMenuSettings.instance.levelName != "Tutorial")
        {
            enemy = FindObjectOfType<SuperiorTrialPlayerEnemy>().gameObject;
        }
    }

    void GeneratePowerUp()
    {
        powerUpIsOn = true;

        // Integer Random.Range excludes its upper bound, so with three names the index is 0, 1 or
        // 2. With no names it is 0, no callback is chosen and the zone does not animate, but the
        // timing cycle, powerUpIsOn and zone-time credit still run.
        powerUpIndex = Random.Range(0, PowerUpNames.Count);
        if (PowerUpNames.Count != 0)
        {
            if (PowerUpNames[powerUpIndex].Equals("HealthRegen") == true)
            {
                powerUpCallback = HealthRegeneration;
            }
            if (PowerUpNames[powerUpIndex].Equals("IncreasedDamage") == true)
            {
                powerUpCallback = DamageIncrease;
            }
            if (PowerUpNames[powerUpIndex].Equals("CooldownReduction") == true)
            {
                powerUpCallback = CooldownReduction;
            }
            if (PowerUpNames[powerUpIndex].Equals("TripleBullet") == true)
            {
                powerUpCallback = TripleShooting;
            }
            if (PowerUpNames[powerUpIndex].Equals("Shield") == true)
            {
                powerUpCallback = Shield;
            }
        // Characters already inside the zone raise no enter event, so they receive the effect
        // here.
        CheckIfInTheZone();
        }
        float waitOn = Random.Range(minPowerUpDuration, maxPowerUpDuration);
        if (PowerUpNames.Count != 0)
        {
            powerupZone.GetComponent<Animator>().SetTrigger("Spawn");
        }
        // The icon appears 0.15 s after the spawn trigger. Index and flag are passed by value, so
        // later changes do not affect this coroutine.
        StartCoroutine(ActivatePowerUp(0.15f, powerUpIndex, powerUpIsOn));
        
        // Zone time is credited in advance with the full drawn duration. The score counter divides
        // the player's time inside by this running sum.
        scoreCounter.PowerZoneTotalTime(waitOn);
        Invoke("EndPowerUp", waitOn);
    }

    /// <summary>
    /// The names accepted here differ from those in PowerUpNames, for example DamageIncrease and
    /// not IncreasedDamage. An unmatched name keeps the previous callback and index. Nothing is
    /// scheduled and no zone time is credited, so CancelPowerUp ends it.
    /// </summary>
    public void StartPowerUp(string powerUpName)
    {
        // Every call appends all of PowerupIcons to GoodPowerupIcons. The indices set below are
        // slot positions in PowerupIcons.
        foreach (GameObject obj in PowerupIcons)
        {
            GoodPowerupIcons.Add(obj);
        }

        powerUpIsOn = true;

        if(powerUpName == "DamageIncrease")
        {
            powerUpIndex = 1;
            powerUpCallback = DamageIncrease;
        }
        if(powerUpName == "HealthRegeneration")
        {
            powerUpIndex = 0;
            powerUpCallback = HealthRegeneration;
        }
        if(powerUpName == "CooldownReduction")
        {
            powerUpIndex = 2;
            powerUpCallback = CooldownReduction;
        }
        if(powerUpName == "TripleShooting")
        {
            powerUpIndex = 3;
            powerUpCallback = TripleShooting;
        }
        if(powerUpName == "Shield")
        {
            powerUpIndex = 4;
            powerUpCallback = Shield;
        }
        CheckIfInTheZone();
        powerupZone.GetComponent<Animator>().SetTrigger("Spawn");
        StartCoroutine(ActivatePowerUp(0.15f, powerUpIndex, powerUpIsOn));
        
    }

    /// <summary>
    /// Manual counterpart of EndPowerUp. It resets both characters and hides the zone and icon but
    /// schedules no next power-up, and it triggers Despawn whether or not any power-up is enabled.
    /// </summary>
    public void CancelPowerUp()
    {
        powerUpIsOn = false;
        powerUpCallback = Empty;
        RefreshStats(player);
        if (SuperiorTrialPlayerMenuSettings.instance.levelName != "Tutorial")
        {
            RefreshStats(enemy);
        }
        powerupZone.GetComponent<Animator>().SetTrigger("Despawn");
        StartCoroutine(ActivatePowerUp(0.05f, powerUpIndex, powerUpIsOn));
    }

    void EndPowerUp()
    {
        powerUpIsOn = false;
        // The callback is cleared before stats are reset, so a character entering during the
        // despawn gets no effect back.
        powerUpCallback = Empty;
        RefreshStats(player);
        if (SuperiorTrialPlayerMenuSettings.instance.levelName != "Tutorial")
        {
            RefreshStats(enemy);
        }
        float waitTill = Random.Range(minBreakDuration, maxBreakDuration);
        // Despawn is triggered under the same condition as Spawn in GeneratePowerUp, so the
        // Animator gets matched triggers.
        if (PowerUpNames.Count != 0)
        {
            powerupZone.GetComponent<Animator>().SetTrigger("Despawn");
        }
        StartCoroutine(ActivatePowerUp(0.05f, powerUpIndex, powerUpIsOn));
        // Schedules the next cycle, keeping the break/active loop running until StopPowerUps
        // cancels it.
        Invoke("GeneratePowerUp", waitTill);
    }

    /// <summary>
    /// The effect methods look up both components, so one method serves player and enemy. They only
    /// assign values, so applying one twice, as on re-entry, gives the same result.
    /// </summary>
    void HealthRegeneration(GameObject obj)
    {
        SuperiorTrialPlayerEnemy enemy;
        SuperiorTrialPlayerPlayer player;
        enemy = obj.GetComponent<SuperiorTrialPlayerEnemy>();
        player = obj.GetComponent<SuperiorTrialPlayerPlayer>();
        if (enemy != null)
        {
            enemy.healthRegenRate = healthRegenRate;
        }
        if (player != null)
        {
            player.healthRegenRate = healthRegenRate;
        }
    }

    void DamageIncrease(GameObject obj)
    {
        SuperiorTrialPlayerEnemy enemy;
        SuperiorTrialPlayerPlayer player;
        enemy = obj.GetComponent<SuperiorTrialPlayerEnemy>();
        player = obj.GetComponent<SuperiorTrialPlayerPlayer>();
        if (enemy != null)
        {
            enemy.bulletDamageAmplifier = damageIncreaseRate;
        }
        if (player != null)
        {
            player.bulletDamageAmplifier = damageIncreaseRate;
        }
    }

    void CooldownReduction(GameObject obj)
    {
        SuperiorTrialPlayerEnemy enemy;
        SuperiorTrialPlayerPlayer player;
        enemy = obj.GetComponent<SuperiorTrialPlayerEnemy>();
        player = obj.GetComponent<SuperiorTrialPlayerPlayer>();
        if (enemy != null)
        {
            enemy.cooldownReductor = cooldownReductionRate;
        }
        if (player != null)
        {
            player.cooldownReductor = cooldownReductionRate;
        }
    }

    void TripleShooting(GameObject obj)
    {
        SuperiorTrialPlayerEnemy enemy;
        SuperiorTrialPlayerPlayer player;
        enemy = obj.GetComponent<SuperiorTrialPlayerEnemy>();
        player = obj.GetComponent<SuperiorTrialPlayerPlayer>();
        if (enemy != null)
        {
            enemy.isTripleShooting = canTripleShoot;
        }
        if (player != null)
        {
            player.isTripleShooting = canTripleShoot;
        }
    }

    /// <summary>
    /// canGetShield is forced true here, so the inspector value does not decide whether the shield
    /// is granted.
    /// </summary>
    void Shield(GameObject obj)
    {
        canGetShield = true;
        SuperiorTrialPlayerEnemy enemy;
        SuperiorTrialPlayerPlayer player;
        enemy = obj.GetComponent<SuperiorTrialPlayerEnemy>();
        player = obj.GetComponent<SuperiorTrialPlayerPlayer>();
        if (enemy != null)
        {
            enemy.isGettingShield = canGetShield;
        }
        if (player != null)
        {
            player.isGettingShield = canGetShield;
        }
    }

    /// <summary>
    /// Shows or hides GoodPowerupIcons[index] after the delay. It does nothing when that list is
    /// empty, as when no power-up is enabled and StartPowerUp was never called.
    /// </summary>
    IEnumerator ActivatePowerUp(float delay, int index, bool activate)
    {
        yield return new WaitForSeconds(delay);
        if (GoodPowerupIcons.Count != 0)
        {
            GoodPowerupIcons[index].SetActive(activate);
        }
    }

    void Empty(GameObject obj)
    {
        return;
    }

    /// <summary>
    /// Restores every stat an effect can set to its neutral value. The enemy component lookup is
    /// skipped on Tutorial, so there only the player branch can run.
    /// </summary>
    void RefreshStats (GameObject obj)
    {
        SuperiorTrialPlayerEnemy enemy = null;
        if (SuperiorTrialPlayerMenuSettings.instance.levelName != "Tutorial")
        {
            enemy = obj.GetComponent<SuperiorTrialPlayerEnemy>();
        }
        SuperiorTrialPlayerPlayer player;
        player = obj.GetComponent<SuperiorTrialPlayerPlayer>();
        if (enemy != null)
        {
            enemy.healthRegenRate = 0f;
            enemy.bulletDamageAmplifier = 1f;
            enemy.cooldownReductor = 1f;
            enemy.isTripleShooting = false;
            enemy.isGettingShield = false;
            canGetShield = false;
        }
        if (player != null)
        {
            player.healthRegenRate = 0f;
            player.bulletDamageAmplifier = 1f;
            player.cooldownReductor = 1f;
            player.isTripleShooting = false;
            player.isGettingShield = false;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Whatever effect is current, including Empty, is applied to any player or enemy entering
        // the zone.
        if (other.GetComponent<SuperiorTrialPlayerEnemy>() != null || other.GetComponent<SuperiorTrialPlayerPlayer>() != null)
        {
            powerUpCallback(other.gameObject);
        }
        // Only the player's presence is timed for scoring, and only while a power-up is on.
        if (other.GetComponent<SuperiorTrialPlayerPlayer>() != null && powerUpIsOn == true)
        {
            scoreCounter.InPowerUpZone(true);
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.GetComponent<SuperiorTrialPlayerEnemy>() != null || other.GetComponent<SuperiorTrialPlayerPlayer>() != null)
        {
            // After the power-up has ended, EndPowerUp has already reset stats, so the reset here
            // only applies mid-power-up.
            if (powerUpIsOn == true)
            {
                RefreshStats(other.gameObject);
            }
        }
        if (other.GetComponent<SuperiorTrialPlayerPlayer>() != null && powerUpIsOn == true)
        {
            scoreCounter.InPowerUpZone(false);
        }
        // The shield flag is cleared on every exit, even with no power-up running.
        if (other.GetComponent<SuperiorTrialPlayerEnemy>() != null)
        {
            other.GetComponent<SuperiorTrialPlayerEnemy>().isGettingShield = false;
        }
        if (other.GetComponent<SuperiorTrialPlayerPlayer>() != null)
        {
            other.GetComponent<SuperiorTrialPlayerPlayer>().isGettingShield = false;
        }
    }

    void CheckIfInTheZone()
    {
        // Checks a circle around this object's position, independent of the trigger collider's
        // shape. A character with several colliders in range gets the callback once per collider.
        Collider2D[] collidersInRadius = Physics2D.OverlapCircleAll(transform.position, powerUpRadius);
        foreach (Collider2D collider in collidersInRadius)
        {
            if (collider.GetComponent<SuperiorTrialPlayerEnemy>() != null || collider.GetComponent<SuperiorTrialPlayerPlayer>() != null)
            {
                powerUpCallback(collider.gameObject);
            }
        }
    }
}

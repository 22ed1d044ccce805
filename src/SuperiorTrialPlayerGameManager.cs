/*
 * Runs one match between the player and a randomly chosen enemy. StartGame spawns both characters
 * at the named spawn points under the loading manager's gameplay scene and leaves them disabled.
 * StartingGame later enables them and clears gameEnded, so the two must be called in that order.
 * EndGame runs once per match: it removes bullets, picks the win or lose end screen from the
 * characters' health and reports to the score counter. ExitToMenu and Replay hand scene changes to
 * the loading manager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using SuperiorTrialPlayerMenuSettings = SuperiorTrialPlayer.MenuSettings;
using SuperiorTrialPlayerLoadingManager = SuperiorTrialPlayer.LoadingManager;

/// <summary>
/// 游戏管理器
/// </summary>
public class SuperiorTrialPlayerGameManager : MonoBehaviour, SuperiorTrialPlayerIStartable
{
    [Header("Characters")]
    [SerializeField] private GameObject characterPlayer;
    [SerializeField] private GameObject characterEnemy;
    private SuperiorTrialPlayerPlayer player;
    private SuperiorTrialPlayerEnemy enemy;

    [Header("UI")]
    [SerializeField] private Text howToText;
    [SerializeField] private Text countdownText;    // 倒计时文本
    [SerializeField] private Sprite loseScreenImage;
    [SerializeField] private Sprite winScreenImage;
    [SerializeField] private Image endScreen;

    [Header("Other Systems")]
    [SerializeField] private Animator anim; // 动画
    private SuperiorTrialPlayerScoreCounter scoreCounter;

    public void StartGame()
    {
        scoreCounter = GetComponent<SuperiorTrialPlayerScoreCounter>();
        howToText.text = "准备开始！";

        // 实例化角色
        GameObject playerTemp = Instantiate(characterPlayer, GameObject.Find("LeftSpawnPoint").transform.position, 
            transform.rotation);
        playerTemp.name = "Player";
        player = playerTemp.GetComponent<SuperiorTrialPlayerPlayer>();
        player.transform.SetParent(FindObjectOfType<SuperiorTrialPlayerLoadingManager>().gameplayScene.transform);
        // Spawned disabled so the player does not act until StartingGame switches it on.
        player.isEnabled = false;

        // 随机数生成器
        SuperiorTrialPlayerMenuSettings.instance.enemyIndex =
            Random.Range(0, SuperiorTrialPlayerMenuSettings.instance.scriptableCharacters.Length);

        // Rerolls until the enemy index differs from the player's saved CharacterIndex, so the two
        // fighters never share a character; this needs at least two entries in
        // scriptableCharacters.
        while (SuperiorTrialPlayerMenuSettings.instance.enemyIndex == PlayerPrefs.GetInt("CharacterIndex"))
        {
            // Generate a new random number for the enemy
            SuperiorTrialPlayerMenuSettings.instance.enemyIndex =
                Random.Range(0, SuperiorTrialPlayerMenuSettings.instance.scriptableCharacters.Length);
        }

        GameObject enemyTemp = Instantiate(characterEnemy, GameObject.Find("RightSpawnPoint").transform.position, transform.rotation);
        print("1");
        enemyTemp.name = "Enemy";
        enemy = enemyTemp.GetComponent<SuperiorTrialPlayerEnemy>();
        enemy.transform.SetParent(FindObjectOfType<SuperiorTrialPlayerLoadingManager>().gameplayScene.transform);
        // The enemy is disabled for the same reason as the player, until StartingGame enables
        // both.
        enemy.isEnabled = false;
    }

    public void StartingGame()
    {
        howToText.text = "";

        // 所有控制相关脚本使能
        player.isEnabled = true;
        enemy.isEnabled = true;

        gameEnded = false;

        scoreCounter.GameStarted();
    }

    /// <summary>
    /// 减少倒计时
    /// </summary>
    public void DecreaseCountdown()
    {
        // countdownTime starts at 3 and is not reset here, so three calls show 2, 1 and 0.
        countdownTime--;
        countdownText.text = countdownTime.ToString();
    }

    /// <summary>
    /// 结束游戏
    /// </summary>
    public void EndGame()
    {
        // gameEnded starts true and only StartingGame clears it, so a call before the match
        // starts, or any second call in the same match, returns here.
        if (gameEnded)
        {
            return;
        }

        gameEnded = true;

        // 销毁场景中的所有子弹
        foreach (var bullet in FindObjectsOfType<SuperiorTrialPlayerBullet>())
        {
            bullet.Destroy();
        }

        // Both checks run, so if both healths are at or below zero the win branch runs last and
        // its sprite and GameEnding(true) follow the loss report.
        if (player.health <= 0)
        {
            endScreen.sprite = loseScreenImage;
            scoreCounter.GameEnding(false);
        }
        if (enemy.health <= 0)
        {
            scoreCounter.GameEnding(true);
            endScreen.sprite = winScreenImage;
        }
        // 延时0.8秒后开始播放游戏结束动画
        Invoke("StartEndAnim", 0.8f);

        // GameEnded is reported at once, before the delayed end animation starts.
        scoreCounter.GameEnded();
    }

    /// <summary>
    /// 开始播放游戏结束动画
    /// </summary>
    private void StartEndAnim()
    {
        anim.SetTrigger("EndGame");
    }

    /// <summary>
    /// 退出到主菜单
    /// </summary>
    public void ExitToMenu()
    {
        FindObjectOfType<SuperiorTrialPlayerLoadingManager>().Load("Menu");
    }

    /// <summary>
    /// 重玩游戏
    /// </summary>
    public void Replay()
    {
        FindObjectOfType<SuperiorTrialPlayerLoadingManager>().Load("Gameplay");
    }

    private int countdownTime = 3;
    /// <summary>
    /// Public so other code can read whether a match is in progress; it stays true until
    /// StartingGame runs.
    /// </summary>
    public bool gameEnded = true;
}

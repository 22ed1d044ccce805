/*
 * Acts as the scene's shared hub between the menu, in-game and end panels and the per-game
 * managers. Awake caches the three panel scripts from fixed child names. Start loads the scene's
 * JSON config and, when the static IsMain flag was left false by a restart, presses start on the
 * main panel after a short delay. OnButtonStartGame reads the skin, difficulty and level indices
 * saved under the config's PlayerPrefsName and passes them to the manager matching that name,
 * while SetGameValue and GameEnd forward text and results to the game and end panels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 界面公用的数据接口中心
/// </summary>
public class UGUICommonControl : MonoSingleton<UGUICommonControl>
{
    /// <summary>
    /// 游戏配置数据
    /// </summary>
    public GameConfigSaveData gameConfigDate;
    /// <summary>
    /// 共享布尔值用来确定是否是在主界面
    /// </summary>
    public static bool IsMain=true;
    /// <summary>
    /// 主界面
    /// </summary>
    private UGUI_MainBase mainBase;
    /// <summary>
    /// 游戏界面
    /// </summary>
    private static UGUI_GameBase gameBase;
    /// <summary>
    /// 结束界面
    /// </summary>
    private static UGUI_EndBase endBase;
    /// <summary>
    /// 获取界面UI信息
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        // Panels are found by exact child name; a renamed child makes Find return null and the
        // GetComponent call fails.
        mainBase = transform.Find("MainPanel").GetComponent<UGUI_MainBase>();
        gameBase = transform.Find("GamePanel").GetComponent<UGUI_GameBase>();
        endBase = transform.Find("EndPanel").GetComponent<UGUI_EndBase>();
    }
    void Start()
    {
        // The config is loaded in Start, so OnButtonStartGame and the three PlayerPrefs getters
        // must not run before it.
        gameConfigDate = GetGameConfigSaveData();
        if(!IsMain)
        {
            StartCoroutine(WaitOnButtonStartGame());
        }
    }

    IEnumerator WaitOnButtonStartGame()
    {
        // WaitForSeconds uses scaled time, so the start is delayed by 0.2 game seconds and never
        // resumes while Time.timeScale is zero.
        yield return new WaitForSeconds(0.2f);

        mainBase.OnButtonStartGame();
    }

    public void OnButtonStartGame()
    {
        Debug.Log(gameConfigDate.PlayerPrefsName);

        Debug.Log("皮肤序号"+GetSkinsDropdownClick());

        Debug.Log("难度序号" + GetDifficultyDropdownClick());

        Debug.Log("等级序号" + GetLevelDropdownClick());
        // Dispatches on the config's PlayerPrefsName; a name with no case does nothing. Cases that
        // index LoadSkinNameList need the stored skin index to lie within that list; the others
        // pass raw indices.
        switch (gameConfigDate.PlayerPrefsName)
        {
            case "ClickHappy":
                {
                    MonoSingleton<ClickHappy_GameManager>.Instance.Init(gameConfigDate.LoadSkinNameList[GetSkinsDropdownClick()],
                        GetDifficultyDropdownClick(),
                        GetLevelDropdownClick());
                    break;
                }
            case "2048":
                {
                    MonoSingleton<Two_GameManager>.Instance.Init(GetSkinsDropdownClick());
                    break;
                }
            case "CardGame":
                {
                    MonoSingleton<CardGame_GameManager>.Instance.Init(gameConfigDate.LoadSkinNameList[GetSkinsDropdownClick()],
                    GetDifficultyDropdownClick(),
                    GetLevelDropdownClick());
                    break;
                }
            case "LainLianKan":
                {
                    MonoSingleton<LainLianKan_GameManager>.Instance.Init(gameConfigDate.LoadSkinNameList[GetSkinsDropdownClick()],
                        GetDifficultyDropdownClick());
                    break;
                }
            case "DoodleJump":
                {
                    MonoSingleton<DoodleJump_GameManager>.Instance.Init(gameConfigDate.LoadSkinNameList[GetSkinsDropdownClick()],
                        GetDifficultyDropdownClick());
                    break;
                }
            case "FlyingBird":
                {
                    MonoSingleton<Bird_GameManager>.Instance.Init(gameConfigDate.LoadSkinNameList[GetSkinsDropdownClick()],
                        GetDifficultyDropdownClick());
                    break;
                }
            case "HelicopterMaster":
                {
                    MonoSingleton<Helicopter_UIManager>.Instance.Init(GetSkinsDropdownClick(),
                        GetLevelDropdownClick()+1);
                    break;
                }
            case "PathGod":
                {
                    MonoSingleton<PathGod_GameManager>.Instance.Init(GetSkinsDropdownClick());
                    break;
                }
            case "Pop":
                {
                    MonoSingleton<Pop_GameManager>.Instance.Init(GetLevelDropdownClick(),
                        GetDifficultyDropdownClick());
                    break;
                }
            case "WhackMole":
                {
                    MonoSingleton<WhackMole_GameManager>.Instance.Init(gameConfigDate.LoadSkinNameList[GetSkinsDropdownClick()],
                        GetDifficultyDropdownClick(),
                        GetLevelDropdownClick());
                    break;
                }
            case "BallBlaster":
                {
                    // Found by the GameManager tag rather than through MonoSingleton, so a tagged
                    // object with this component must be in the scene.
                    GameObject.FindWithTag("GameManager").GetComponent<BallBlaster.Ball_GameManager>().Init(GetSkinsDropdownClick(),
                        GetDifficultyDropdownClick());
                    break;
                }
            case "AlphabetBoard":
                {
                    MonoSingleton<Alphabet_GameManager>.Instance.Init(GetSkinsDropdownClick(),
                        GetDifficultyDropdownClick());
                    break;
                }
            case "HSGGame":
                {
                    MonoSingleton<HSGGameController>.Instance.Init(GetDifficultyDropdownClick());
                    break;
                }
            case "Merrypuzzle":
                {
                    MonoSingleton<Merrypuzzle_Grid>.Instance.Init(GetSkinsDropdownClick());
                    break;
                }
            case "PianoGame":
                {
                    MonoSingleton<Piano_Melody>.Instance.Init(GetLevelDropdownClick());
                    // Also stops the background music and hides the music button.
                    gameBase.Close_Button_MusicOnClick();
                    break;
                }
            case "ColorChoice":
                {
                    // Offsets both indices: stored level 0 and difficulty 2 give Init(3, 3).
                    MonoSingleton<ColorChoice_Manager>.Instance.Init(GetLevelDropdownClick() + 3, GetDifficultyDropdownClick() + 1);
                    break;
                }
            default:
                {
                    break;
                }
        }
    }
    /// <summary>
    /// 设置游戏内的数据
    /// </summary>
    /// <param name="index"></param>
    /// <param name="str"></param>
    /// <param name="isScore"></param>
    public void SetGameValue(int index, string str, bool isScore = false)
    {
        // Index picks the row (0 time, 1 score, 2 level, 3 pass score, 4 next level); isScore
        // keeps the text as the score recorded on restart or return to menu.
        gameBase.SetValueText(index, str, isScore);
    }
    /// <summary>
    /// 游戏结束
    /// </summary>
    /// <param name="index"></param>
    /// <param name="score"></param>
    /// <param name="Coin"></param>
    public void GameEnd(int index, int score, int Coin = -1)
    {
        // The default Coin of -1 hides the coin row; a score of -1 hides the score rows.
        endBase.SetEndDate(index, score, Coin);
    }
    /// <summary>
    /// 从本地获取皮肤序号
    /// </summary>
    /// <returns></returns>
    int GetSkinsDropdownClick()
    {
        // Key is PlayerPrefsName plus "SkinsDropdown", e.g. "2048SkinsDropdown"; a key never
        // written reads as 0.
        return PlayerPrefs.GetInt(gameConfigDate.PlayerPrefsName + "SkinsDropdown", 0);
    }
    /// <summary>
    /// 从本地获取难度序号
    /// </summary>
    /// <returns></returns>
    int GetDifficultyDropdownClick()
    {
        return PlayerPrefs.GetInt(gameConfigDate.PlayerPrefsName + "DifficultyDropdown", 0);
    }
    /// <summary>
    /// 从本地获取等级序号
    /// </summary>
    /// <returns></returns>
    int GetLevelDropdownClick()
    {
        return PlayerPrefs.GetInt(gameConfigDate.PlayerPrefsName + "LevelDropdown", 0);
    }
    /// <summary>
    /// 从本地获取游戏配置数据
    /// </summary>
    /// <returns></returns>
    public static GameConfigSaveData GetGameConfigSaveData()
    {
        // The file name is the GAMEINITDATA prefix plus the active scene name, giving each game
        // scene its own config. Every call reads and parses again; the game panel calls it
        // separately.
        return JsonUtility.FromJson<GameConfigSaveData>(StreamingAssets_Tool.LoadString(ResourceConst.JSONCONFIG.GAMEINITDATA + SceneManager.GetActiveScene().name, StreamingAssetsTextType.Tet));
    }
}

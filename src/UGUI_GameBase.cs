/*
 * Runs the in-game HUD: five labelled rows on the left and refresh, back-to-menu and music buttons
 * on the right. Start shows only as many rows as the scene config lists and starts background
 * music, and SetValueText writes row values and remembers the score text. The refresh and back
 * buttons record the session with PlayerDatManager, set the shared IsMain flag and reload the
 * current scene asynchronously.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 游戏界面通用脚本
/// </summary>
public class UGUI_GameBase : MonoBehaviour
{
    private AudioSource audioSource;

    #region 界面初始化
    private Transform LeftControl;
    private Transform RightControl;
    private Button Button_Refresh;
    private Button Button_SetMain;
    private Button Button_Music;
    private List<Text> ShowTitleName;
    private List<Text> SetTextName;
    private void Awake()
    {
        LeftControl = transform.Find("LeftControl");
        RightControl = transform.Find("RightControl");

        // Both lists share one index order: 0 time, 1 score, 2 level, 3 pass score, 4 next level.
        this.ShowTitleName = new List<Text>
        {
            LeftControl.Find("Time/Text_Title").GetComponent<Text>(),
            LeftControl.Find("Score/Text_Title").GetComponent<Text>(),
            LeftControl.Find("Level/Text_Title").GetComponent<Text>(),
            LeftControl.Find("PassScore/Text_Title").GetComponent<Text>(),
            LeftControl.Find("NextLevel/Text_Title").GetComponent<Text>()
        };
        this.SetTextName = new List<Text>
        {
            LeftControl.Find("Time/Text_Time").GetComponent<Text>(),
            LeftControl.Find("Score/Text_Score").GetComponent<Text>(),
            LeftControl.Find("Level/Text_Level").GetComponent<Text>(),
            LeftControl.Find("PassScore/Text_PassScore").GetComponent<Text>(),
            LeftControl.Find("NextLevel/Text_NextLevel").GetComponent<Text>()
        };

        Button_Refresh = RightControl.Find("Button_Refresh").GetComponent<Button>();
        Button_Refresh.onClick.AddListener(Button_RefreshOnClick);

        Button_SetMain = RightControl.Find("Button_SetMain").GetComponent<Button>();
        Button_SetMain.onClick.AddListener(Button_SetMainOnClick);

        Button_Music = RightControl.Find("Button_Music").GetComponent<Button>();
        Button_Music.onClick.AddListener(Button_MusicOnClick);
    }
    public void Start()
    {
        GameConfigSaveData configSaveData = UGUICommonControl.GetGameConfigSaveData();

        // Row i shows only when the config lists more than i titles; with two titles rows 0 and 1
        // show and 2 to 4 hide. GetChild(i) relies on LeftControl's children being in the same
        // order as the lists.
        for (int i = 0; i < 5; i++)
        {
            bool s = configSaveData.GameingChooseList.Count > i;
            if (s)
            {
                ShowTitleName[i].text = configSaveData.GameingChooseList[i];
            }
            LeftControl.GetChild(i).gameObject.SetActive(s);
        }

        // The audio source is fetched here, after Awake, so the music handlers work only once
        // Start has run.
        audioSource = GetComponent<AudioSource>();

        Button_MusicOnClick();
    }

    private void OnDestroy()
    {
        Button_Refresh.onClick.RemoveListener(Button_RefreshOnClick);
        Button_SetMain.onClick.RemoveListener(Button_SetMainOnClick);
        Button_Music.onClick.RemoveListener(Button_MusicOnClick);
    }

    #endregion
    #region 界面游戏数值根据接口改变
    /// <summary>
    /// 改变游戏的文字界面
    /// </summary>
    /// <param name="index">需要改变的文字栏目例如,0：时间，1：分数</param>
    /// <param name="str">需要显示的内容</param>
    /// <param name="IsScore">是否为得分文本</param>
    public void SetValueText(int index, string str, bool IsScore)
    {
        // Indexes of 5 and above are ignored silently; the index must not be negative.
        if (index >= 5)
        {
            return;
        }
        if (SetTextName[index] != null)
        {
            SetTextName[index].text = str;
        }
        if (IsScore)
        {
            // Only texts flagged as score are kept; they are what the refresh and back buttons
            // record.
            score = str;
        }
    }
    #endregion
    /// <summary>
    ///刷新游戏按钮的点击方法
    /// </summary>
    void Button_RefreshOnClick()
    {
        // False makes the reloaded scene start the game again without the menu; a refresh also
        // counts as a retry.
        UGUICommonControl.IsMain = false;

        Singleton<PlayerDatManager>.GetInstance().AddEndGameTimeList();

        Singleton<PlayerDatManager>.GetInstance().AddRetryGameList();

        Singleton<PlayerDatManager>.GetInstance().AddScoresList(score);

        Singleton<ResourceManager>.GetInstance().LoadSceneAsync(SceneManager.GetActiveScene().name, false);
    }
    /// <summary>
    ///返回主界面按钮的点击方法
    /// </summary>
    void Button_SetMainOnClick()
    {
        UGUICommonControl.IsMain = true;

        Singleton<PlayerDatManager>.GetInstance().AddScoresList(score);

        Singleton<PlayerDatManager>.GetInstance().AddEndGameTimeList();

        Singleton<ResourceManager>.GetInstance().LoadSceneAsync(SceneManager.GetActiveScene().name, false);
    }
    /// <summary>
    ///界面音乐开关按钮的点击方法
    /// </summary>
    void Button_MusicOnClick()
    {
        // Each press loads a clip named by GetBackgroundMusicDicRandName from the background music
        // path in StreamingAssets, in a coroutine given this audio source.
        string path = ResourceConst.StreamingAssetsPath.BACKGROUNDMUSIC + GameConst.GameConfigDate.GetBackgroundMusicDicRandName();
        StartCoroutine(StreamingAssets_Tool.LoadAudioClip(path, audioSource));
    }

    /// <summary>
    /// 放置音乐，这里有一个初衷即是尽量保证音乐的播放的流畅性，并且保证播放的音乐为背景音乐中的内容
    /// </summary>
    /// <param name="ob"></param>
    public void StreamAudioClip(AudioClip ob)
    {
        audioSource.clip = ob;
        audioSource.Play();
    }
    /// <summary>
    /// 关闭音乐
    /// </summary>
    public void Close_Button_MusicOnClick()
    {
        // Disabling the source and hiding the button keep the music off for the rest of the scene,
        // since nothing here re-enables them.
        audioSource.Stop();
        audioSource.clip = null;
        audioSource.enabled = false;
        Button_Music.gameObject.SetActive(false);
    }

    /// <summary>
    /// Starts as "0", so the buttons record 0 if no score text was ever set.
    /// </summary>
    private string score = "0";
}

/*
 * Runs the end-of-round panel. Awake fills the leaderboard from the current course's rank list,
 * and OnEnable plays a scale-in tween. SetEndDate records the score, updates the per-scene best
 * score in PlayerPrefs and shows the one prompt that matches GameType. OnButtonContinueGame either
 * reloads the active scene or hides the panel, then calls MyDelegate.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

/// <summary>
/// 结算界面生成类
/// </summary>
public class UGUI_Settlement : MonoBehaviour
{
    public List<Text> LeaderNameList = new List<Text>();//排行榜姓名
    public List<Text> LeaderScoreList = new List<Text>();//排行榜分数

    /// <summary>
    /// Prompt i is shown for GameType value i, so the list order must follow the enum, from 0
    /// NewRecord to 3 Persevering.
    /// </summary>
    public List<GameObject> WithPromptList = new List<GameObject>();//0-3

    public Text Text_Title;
    public GameObject CoinObj;
    public Text Coin_Text;

    public Text Highest_Text;
    public Text Current_Text;
    //本项目的是否跳到真正的下个游戏场景（可以重新加载场景）)false只是将结算页面隐藏 true重新加载场景 
    private bool IsLoadScen = true;
    //游戏回调函数
    public MyContinueGameDelegate MyDelegate = null;

    //托管
    public delegate void MyContinueGameDelegate();

    public enum GameType
    {
        NewRecord = 0,
        PassLevel = 1,
        FaillLevel = 2,
        Persevering = 3,
    }
    void Awake()
    {
        SetLeader(SetMealMessageConfig.CurrentCourseList[SetMealMessageConfig.CurrentIndex].gameRankInfo.rankList);
    }
    void OnEnable()
    {
        // Every time the panel is enabled, it grows from scale 0 to 1 over 0.5 seconds.
        transform.localScale = Vector3.zero;
        transform.DOScale(1f, 0.5f);
    }
    private void SetLeader(List<SetMealMessageConfig.RankList> rankList)
    {
        if (rankList.Count == 0)
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("排行榜数据出错，请检查");
            return;
        }
        // The rank list must not be longer than LeaderNameList or LeaderScoreList.
        for (int i = 0; i < rankList.Count; i++)
        {
            LeaderNameList[i].text = rankList[i].attributes.name;
            LeaderScoreList[i].text = PC_Tool.ToKMB(rankList[i].attributes.gameHighestScore) + "";
        }
    }

    /// <summary>
    /// 设置结算界面数据
    /// </summary>
    /// <param name="Score">分数</param>
    /// <param name="title">标题</param>
    /// <param name="isLoadScen">true重新加载当前场景 false只是将结算页面隐藏 这一块是放在游戏本身的具体逻辑区域</param>
    /// <param name="GameType">游戏状态 </param>
    /// <param name="Coin">游戏币 默认为-1不显示</param>
    public void SetEndDate(int Score, string title, bool isLoadScen = true, GameType GameType = GameType.PassLevel, int Coin = -1)
    {
        IsLoadScen = isLoadScen;
        Text_Title.text = title + "排行榜";
        //添加当局分数
        Singleton<PlayerDatManager>.GetInstance().AddScoresList(Score.ToString());
        // With the default Coin of -1, CoinObj is left in its current state.
        if (Coin >= 0)
        {
            CoinObj.SetActive(true);
            Coin_Text.text = PC_Tool.ToKMB(Coin);
        }

        int highestScore = 0;
        // The key includes the scene name, so each scene keeps its own best score.
        string PlayerPrefsKEY = SceneManager.GetActiveScene().name + "HighestScorePlayerPrefs";
        highestScore = PlayerPrefs.GetInt(PlayerPrefsKEY, 0);
        if (Score >= 0)
        {
            // With a best of 80, a score of 90 shows and saves 90 and forces GameType to NewRecord
            // over the caller's value. A score of 80 is not a record.
            if (highestScore < Score)
            {
                Highest_Text.text = PC_Tool.ToKMB(Score) + "";
                PlayerPrefs.SetInt(PlayerPrefsKEY, Score);
                GameType = GameType.NewRecord;
            }
            else
            {
                Highest_Text.text = PC_Tool.ToKMB(highestScore) + "";
            }
            Current_Text.text = PC_Tool.ToKMB(Score) + "";
        }
        else
        {
            // A negative score shows "0" and leaves the record alone, though it was still added to
            // PlayerDatManager above.
            Current_Text.text = "0";
            Highest_Text.text = PC_Tool.ToKMB(highestScore) + "";
        }
        //根据状态显示语句
        for (int i = 0; i < WithPromptList.Count; i++)
        {
            if (i == ((int)GameType))
            {
                WithPromptList[i].SetActive(true);
            }
            else
            {
                WithPromptList[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// 按钮回调函数
    /// </summary>
    public void OnButtonContinueGame()
    {
        if (IsLoadScen)
        {
            // The reload goes through ResourceLoader, so the OtherDontGameObject cleanup runs
            // first; the returned AsyncOperation is not kept.
            Singleton<ResourceManager>.GetInstance().LoadLocalSceneAsync();
        }
        else
        {
            gameObject.SetActive(false);
        }
        //委托调用
        if (MyDelegate != null)
        {
            // The delegate runs in both branches, after the reload starts or after the panel is
            // hidden.
            MyDelegate();
        }
    }
}

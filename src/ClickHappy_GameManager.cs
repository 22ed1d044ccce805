/*
 * Runs the game where the player clicks the picture shown on the start panel. Init loads
 * difficulty settings and sprites, GetCurrentLevelItemVoLists picks the target and opens the start
 * panel, StartCurrentLevelItemVoLists begins play, and ConfirmUI judges each click. While playing,
 * Update reshuffles the grid every CurrentTimer seconds and takes 10 points whenever the countdown
 * expires. Each click adds or removes 10 points; reaching PassScore or dropping to zero stops play
 * and reports the end through the shared UI control.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 点我点我管理器
/// </summary>
public class ClickHappy_GameManager : MonoSingleton<ClickHappy_GameManager>
{
    #region 资源
    /// <summary>
    /// The clickable grid items of the active level layout, in child order.
    /// </summary>
    public List<ClickHappy_ItemVo> itemVos = new List<ClickHappy_ItemVo>();
    /// <summary>
    /// The pictures drawn for this level; the grid shows shuffles of these, and the target is one
    /// of them.
    /// </summary>
    public List<Clickhappy_Item> LevelRandomItemVos = new List<Clickhappy_Item>();

    private ClickHappy_ClickHappyObj clickHappyObj;
    private ClickHappy_ChooseImg chooseImg;
    private ClickHappy_GoodTip goodTip;

    /// <summary>
    /// 业务组件
    /// </summary>
    private UGUICommonControl ClickHappy;


    #endregion

    #region 属性
    /// <summary>
    /// 当前关卡
    /// </summary>
    public int CurrentLevel { get; set; }

    /// <summary>
    /// 当前得分
    /// </summary>
    public int CurrentScore { get; set; }

    /// <summary>
    /// 当前刷新时间
    /// </summary>
    public float CurrentTimer { get; set; }

    /// <summary>
    /// 当前倒计时时间
    /// </summary>
    public float CountDown { get; set; }

    /// <summary>
    /// 过关分数
    /// </summary>
    public int PassScore { get; set; }

    /// <summary>
    /// 难度名称
    /// </summary>
    public string DifficultyNames { get; set; }
    #endregion

    #region 字段
    //当前倒计时是否开启
    private bool isStartGame;
    //当前选项
    private int currentID;
    //每次提示题信息放置间隔
    private float timer;
    //倒计时时间
    private float countDownTimer;
    //一次答对后 播放不同的声音
    private int ProperConnt;

    /// <summary>
    /// 音频源
    /// </summary>
    private AudioSource audioSource;
    /// <summary>
    /// 音频剪辑
    /// </summary>
    private List<AudioClip> audioClips;
    #endregion

    private List<ClickHappyConfig> clickHappyConfig;
    protected override void Awake()
    {
        base.Awake();
        this.audioSource = GetComponent<AudioSource>();
        clickHappyObj = transform.Find("Canvas/ClickHappyObj").GetComponent<ClickHappy_ClickHappyObj>();
        chooseImg = transform.Find("Canvas/ChooseImg").GetComponent<ClickHappy_ChooseImg>();
        goodTip = transform.Find("Canvas/GoodTips").GetComponent<ClickHappy_GoodTip>();
    }
    /// <summary>
    /// Takes the config entry at index Difficulty for score, refresh interval, countdown and pass
    /// score. It writes to ClickHappy, which is assigned in Start, so Start must have run before
    /// Init is called.
    /// </summary>
    public void Init(string SkinFilePath, int Difficulty, int Level)
    {
        var configs = Singleton<DifficultyManager>.GetInstance().LoadDifficultyListConfigDate<ClickHappyConfig>(ResourceConst.JSONCONFIG.ClickHappyConfig, StreamingAssetsTextType.Json);
        var config = configs[Difficulty];
        //难度
        this.CurrentScore = config.Score;
        this.CurrentTimer = config.ReshTime;
        this.CountDown = config.DownTime;
        this.PassScore = config.PassScore;

        this.countDownTimer = this.CountDown;
        this.CurrentLevel = Level;
        // The labels show CurrentLevel+3 as the current level and CurrentLevel+4 as the next; from
        // CurrentLevel 6 (shown as level 9) onward, the next-level label reads "无".
        if (CurrentLevel >= 6)
        {
            ClickHappy.SetGameValue(3,$"第{CurrentLevel + 3}关");
            ClickHappy.SetGameValue(4,$"无");
        }
        else
        {
            ClickHappy.SetGameValue(3, $"第{CurrentLevel + 3}关");
            ClickHappy.SetGameValue(4, $"第{CurrentLevel + 4}关");
        }
        ClickHappy.SetGameValue(2, PassScore.ToString());
        ClickHappy.SetGameValue(1, CurrentScore.ToString());
        ClickHappy.SetGameValue(0, CountDown.ToString());
        // Once the skin sprites are loaded into CharSpriteList, GetCurrentLevelItemVoLists is
        // passed as the callback that sets up the round.
        StartCoroutine(StreamingAssets_Tool.LoadSprite(
                SkinFilePath,
                ClickHappy_Tool.CharSpriteList,
                GetCurrentLevelItemVoLists));

    }
    private void Start()
    {
        string path = ResourceConst.StreamingAssetsPath.SOUDMUSIC;
        List<string> paths = new List<string>
        {
            path + "Wrong1",
            path + "Lose",
            path + "Win"
        };

        audioClips = new List<AudioClip>();
        StartCoroutine(StreamingAssets_Tool.LoadAudioClip(paths, audioClips));

        ClickHappy= UGUICommonControl.Instance; ;

    }
    private void Update()
    {
        if (!isStartGame)
            return;
        timer += Time.deltaTime;
        // Whenever more than CurrentTimer seconds pass, the grid is reshuffled; the target stays
        // the same.
        if (timer > CurrentTimer)
        {
            RefreshListSpriteUI();
            timer = 0;
        }
        countDownTimer -= Time.deltaTime;
        ClickHappy.SetGameValue(0, Mathf.CeilToInt(countDownTimer).ToString());
        // An expired countdown costs 10 points and restarts at CountDown. A score of 0 or below
        // stops play and reports result 1.
        if (countDownTimer <= 0)
        {
            countDownTimer = CountDown;
            CurrentScore -= 10;
            ClickHappy.SetGameValue(1, CurrentScore.ToString());
            if (CurrentScore <= 0)
            {
                isStartGame = false;
                ClickHappy.GameEnd(1, CurrentScore);
            }
        }
    }
    /// <summary>
    /// 获取当前难度的所有节点
    /// </summary>
    public void GetCurrentLevelItemVoLists()
    {
        ClickHappy_Tool.Init();
        //开启起始界面
        chooseImg.OpenChooseImgPanel();
        if (itemVos.Count > 0 || itemVos != null)
        {
            itemVos.Clear();
        }
        // Activates the layout at index CurrentLevel and takes its items, so that layout must
        // exist.
        itemVos = clickHappyObj.GetCurrentLevelItemVoLists(CurrentLevel);
        // The grid side is CurrentLevel+3: level 0 draws 9 pictures for a 3×3 grid, and level 2
        // draws 25.
        int CountImg = (CurrentLevel + 3) * (CurrentLevel + 3);
        //随机抽取对应数量的图片
        LevelRandomItemVos = ClickHappy_Tool.LevelRandom(CountImg);
        //从中随机抽选取一项进行提示
        Clickhappy_Item itemVo = LevelRandomItemVos[Random.Range(0,LevelRandomItemVos.Count)];
        //设置ID
        currentID = itemVo.Id;
        //设置图片
        chooseImg.SetImg_only(itemVo.sprite);

    }
    /// <summary>
    /// 从开始界面跳转到对应的界面
    /// </summary>
    public void StartCurrentLevelItemVoLists()
    {
        RefreshListSpriteUI();
        isStartGame = true;
    }
    //更新图片
    private void RefreshListSpriteUI()
    {
        // Shuffles the level's pictures into a new list and assigns them to the items by position,
        // so the list must hold at least as many pictures as there are items.
        var vos = ClickHappy_Tool.ListRandom(LevelRandomItemVos);
        for (int i = 0; i < itemVos.Count; i++)
        {
            itemVos[i].SetItem(vos[i]);
        }
    }
    /// <summary>
    /// 确认UI
    /// </summary>
    public void ConfirmUI(int id)
    {
        // Clicks before the start button is pressed, or after the game has ended, are ignored.
        if (!isStartGame)
            return;
        if (id == currentID)
        {
           //操作正确
            ProperOperation();
        }
        else
        {
            //操作错误
            FaultyOperation();
        }
    }
    /// <summary>
    /// 正确操作
    /// </summary>
    private void ProperOperation()
    {
        // A correct click restarts both the reshuffle timer and the countdown before the grid is
        // reshuffled.
        timer = 0f;
        countDownTimer = CountDown;
        //刷新
        RefreshListSpriteUI();
        CurrentScore += 10;
        ClickHappy.SetGameValue(1, CurrentScore.ToString(),true);
        //播放主角出现并播放对应音频
        ProperConnt = Random.Range(0, 4);
        goodTip.SetImageAudio(ProperConnt);

        //如果当前分数比过关分多
        if (CurrentScore >= PassScore)
        {
            isStartGame = false;
            ClickHappy.GameEnd(2, CurrentScore, -1);
        }
    }
    /// <summary>
    /// 失误操作
    /// </summary>
    private void FaultyOperation()
    {
        // Each miss plays clip 0; when the score falls to 0 or below, clip 1 plays as well.
        CurrentScore -= 10;
        ClickHappy.SetGameValue(1, CurrentScore.ToString(),true);
        PlaySoundAudio(0);
        if (CurrentScore <= 0)
        {
            PlaySoundAudio(1);
            isStartGame = false;
            ClickHappy.GameEnd(1, CurrentScore,- 1);
        }
    }
    private void PlaySoundAudio(int index)
    {
        audioSource.clip = audioClips[index];
        audioSource.Play();
    }
    public static bool IsMain= true;

}

/*
 * Runs the top bar shown during a training course and the pop-up dialogs it opens.
 * GameControlPanel fills the course dropdown from SetMealMessageConfig.CurrentCourseList and
 * counts the current course down in FixedUpdate. When the count reaches zero it calls
 * TipFramePanel.OpenNextPREV. Most TipFramePanel.Open* methods pause through
 * GameControlPanel.PlayOrPauesOnClick(true), and every Close* calls it with false, so both
 * singletons must exist together. The static CurTime and CurIndex, plus a "SceneTime" text entry
 * saved on disable, let a reload of the same course resume its remaining time instead of
 * restarting it.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Singleton top bar; CurIndex and CurTime are static so they outlive this instance across scene
/// loads.
/// </summary>
public class GameControlPanel : MonoSingleton<GameControlPanel>
{
    Transform ScrollView;//课程下拉
    Transform Content;//课程下拉
    Transform ParentsControlManager;//控制面板拉下

    /// <summary>
    /// Sized to twice the screen while a game without VideoPlayManager is paused, and to zero
    /// otherwise.
    /// </summary>
    RectTransform bg1;
    Button Button_return;//退出
    Button Button_PlayOrPaues;//暂停
    Button Button_ParentsControl;//控制面板
    Button Button_ParentalControl;//家长控制
    Button Button_GameControl;//游戏控制
    Button Button_PREV;//返回上一关

    Button Button_SuspensionTrainingToday;//今日暂停训练

    Button Dropdown;//课程下拉
    Text Text_Time;//倒计时
    Image img_playPause;
    GameObject Item;
    /// <summary>
    /// Index 0 is shown while paused and index 1 while running, so at least two sprites must be
    /// assigned.
    /// </summary>
    public Sprite[] PlayOrPauesSprite;
    /// <summary>
    /// True means paused; Button_PlayOrPauesOnClick flips it before applying it.
    /// </summary>
    bool IsVideoPlayPause;//视频播放暂停

    /// <summary>
    /// Gates the countdown in FixedUpdate; several pause paths clear it and resume paths set it.
    /// </summary>
    bool IsTime;//时间运行
    /// <summary>
    /// Mirrors countTime on every tick; -1 means no course countdown is active, as set by
    /// StaticDateInit.
    /// </summary>
    public static float CurTime = -1;
    /// <summary>
    /// Index of the course whose countdown is in progress, compared with
    /// SetMealMessageConfig.CurrentIndex to choose between resuming and starting over.
    /// </summary>
    public static int CurIndex = -1;

    /// <summary>
    /// Starting seconds for this scene; timer accumulates elapsed seconds, and countTime = allTime
    /// - timer.
    /// </summary>
    float allTime;//总共时间
    float countTime;//剩余时间
    float timer = 0;//变化时间

    /// <summary>
    /// Children are found by fixed hierarchy paths, so renaming one in the prefab makes Find return
    /// null and GetComponent throw. Listeners added here are removed in OnDestroy.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        bg1 = transform.Find("bg1").GetComponent<RectTransform>();
        Item = transform.Find("Dropdown/ScrollView/Viewport/Item").gameObject;
        ParentsControlManager = transform.Find("Button_ParentsControl/ParentsControlManager");
        Content = transform.Find("Dropdown/ScrollView/Viewport/Content");
        ScrollView = transform.Find("Dropdown/ScrollView");
        Button_return = transform.Find("Button_return").GetComponent<Button>();
        Button_PlayOrPaues = transform.Find("Button_PlayOrPaues").GetComponent<Button>();
        Button_ParentsControl = transform.Find("Button_ParentsControl").GetComponent<Button>();
        Button_ParentalControl = ParentsControlManager.Find("Button_ParentalControl").GetComponent<Button>();
        Button_GameControl = ParentsControlManager.Find("Button_GameControl").GetComponent<Button>();
        Button_PREV = ParentsControlManager.Find("Button_PREV").GetComponent<Button>();
        Button_SuspensionTrainingToday = ParentsControlManager.Find("Button_SuspensionTrainingToday").GetComponent<Button>();
        Dropdown = transform.Find("Dropdown").GetComponent<Button>();
        Text_Time = transform.Find("Text_Time").GetComponent<Text>();
        img_playPause = Button_PlayOrPaues.GetComponent<Image>();

        Button_return.onClick.AddListener(Button_returnOnClick);
        Button_PlayOrPaues.onClick.AddListener(Button_PlayOrPauesOnClick);
        Button_ParentsControl.onClick.AddListener(Button_ParentsControlOnClick);
        Button_ParentalControl.onClick.AddListener(Button_ParentalControlOnClick);
        Button_GameControl.onClick.AddListener(Button_GameControlOnClick);
        Button_PREV.onClick.AddListener(Button_PREVOnClick);
        Button_SuspensionTrainingToday.onClick.AddListener(Button_SuspensionTrainingTodayOnClick);
        Dropdown.onClick.AddListener(DropdownOnClick);
    }
    /// <summary>
    /// A null gameDifficutly on the current course selects video mode, and any other value selects
    /// game mode.
    /// </summary>
    void Start()
    {
        bg1.sizeDelta = Vector2.zero;

        //课程初始化
        List<string> showNames = new List<string>();
        for (int i = 0; i < SetMealMessageConfig.CurrentCourseList.Count; i++)
        {
            // Each label is the course name followed by its duration, which
            // PC_Tool.GetSecondTrianTime formats from the courseTime string.
            showNames.Add(SetMealMessageConfig.CurrentCourseList[i].courseName + PC_Tool.GetSecondTrianTime(SetMealMessageConfig.CurrentCourseList[i].courseTime));
        }

        // Video mode calls VideoPlayOrPauesOnClick(true) after InitGameControlPanel, because Init
        // ends by setting IsTime true. This order leaves the countdown stopped until a resume
        // call.
        if (SetMealMessageConfig.CurrentCourseList[SetMealMessageConfig.CurrentIndex] .gameDifficutly== null)
        {
            // courseTime is read with float.Parse, so a non-numeric value throws here.
            InitGameControlPanel(showNames, SetMealMessageConfig.CurrentIndex, false, float.Parse(SetMealMessageConfig.CurrentCourseList[SetMealMessageConfig.CurrentIndex].courseTime));
            VideoPlayOrPauesOnClick(true);
        }
        else
        {
            // Runs before InitGameControlPanel updates CurIndex, so it still sees the previous
            // course. The game instructions open only on entering a new course, not on reloading
            // the same one.
            if (CurIndex != SetMealMessageConfig.CurrentIndex)
            {
                // OpenGameControl also pauses, and without a VideoPlayManager that sets
                // Time.timeScale to 0.
                Button_GameControlOnClick();
                StreamingAssets_Tool.ClearStreamObj();
            }
            InitGameControlPanel(showNames, SetMealMessageConfig.CurrentIndex, true, float.Parse(SetMealMessageConfig.CurrentCourseList[SetMealMessageConfig.CurrentIndex].courseTime));
        }

        //暂停按钮初始化
        img_playPause.sprite = PlayOrPauesSprite[1];
    }

    /// <summary>
    /// 训练下拉初始化
    /// </summary>
    /// <param name="showNames">训练标题</param>
    /// <param name="showIndex">选中索引</param>
    /// <param name="isGame">是否打开游戏解析</param>
    /// <param name="allTime">训练总时间</param>
    public void InitGameControlPanel(List<string> showNames, int showIndex, bool isGame, float allTime)
    {
        // A course without a game hides both the play/pause button and the game-instructions
        // button.
        if (!isGame)
        {
            Button_PlayOrPaues.gameObject.SetActive(false);
            Button_GameControl.gameObject.SetActive(false);
        }

        for (int i = 0; i < showNames.Count; i++)
        {
            // Clones the inactive Item template once per name. GetChild(2) assumes the label is
            // the template's third child.
            GameObject go = Instantiate(Item, Content);
            go.SetActive(true);
            Text showName = go.transform.GetChild(2).GetComponent<Text>();
            Toggle toggle = go.transform.GetComponent<Toggle>();
            showName.text = showNames[i];
            // The selected entry is tinted orange (243, 89, 0) and its text is copied into the
            // label under Dropdown.
            if (i == showIndex)
            {
                showName.color = new Color(243 / 255f, 89 / 255f, 0);
                toggle.isOn = true;
                Dropdown.transform.GetChild(0).GetComponent<Text>().text = showNames[i];
            }
            else
            {
                toggle.isOn = false;
            }
        }
        // Content is 190 wide and 45 per entry high; for example, 4 courses give a height of 180.
        Content.GetComponent<RectTransform>().sizeDelta = new Vector2(190, 45 * showNames.Count);
        ScrollView.gameObject.SetActive(false);

        // A matching static CurIndex means the same course scene was loaded again, so allTime
        // comes from the saved "SceneTime" value instead of the full duration.
        if (CurIndex == showIndex)
        {
            this.allTime = GetCurTimes();
        }
        else
        {
            CurIndex = showIndex;
            this.allTime = allTime;
        }
        // Sets the label before the first FixedUpdate tick. CeilToInt rounds up, so 59.2 seconds
        // shows as 60.
        Text_Time.text = "剩余时间：" + PC_Tool.GetSecondTrianTime(Mathf.CeilToInt(allTime).ToString());
        IsTime = true;


    }

    void DropdownOnClick()//课程下拉
    {
        GameObject DropdownList = ScrollView.gameObject;
        if (DropdownList.activeInHierarchy == true)
        {
            DropdownList.SetActive(false);
        }
        else
        {
            DropdownList.SetActive(true);
        }
    }
    void Button_returnOnClick()//退出返回
    {
        TipFramePanel.Instance.OpenQuitTrian();
    }

    void Button_PlayOrPauesOnClick()//暂停
    {
        IsVideoPlayPause = !IsVideoPlayPause;
        PlayOrPauesOnClick(IsVideoPlayPause);
    }
    /// <summary>
    /// true pauses and false resumes. When VideoPlayManager.Instance exists, only the media and the
    /// countdown stop. Otherwise the whole game freezes through Time.timeScale and
    /// AudioListener.volume, the pause sprite and overlay are shown, and PlayerDatManager records a
    /// pause or play entry.
    /// </summary>
    public void PlayOrPauesOnClick(bool IsActive)
    {
        IsVideoPlayPause = IsActive;
        if (IsActive)
        {
            if (VideoPlayManager.Instance != null)
            {
                IsTime = false;
                VideoPlayManager.Instance.StopVideoAudio();
                bg1.sizeDelta = Vector2.zero;
            }
            else
            {
                bg1.sizeDelta = new Vector2(Screen.width * 2, Screen.height * 2);
                img_playPause.sprite = PlayOrPauesSprite[0];
                // At a timeScale of 0, Unity stops calling FixedUpdate, so the countdown halts
                // here without clearing IsTime.
                Time.timeScale = 0;
                AudioListener.volume = 0;

                
                PlayerDatManager.GetInstance().AddSuspendedList();
            }

        }
        else
        {
            if (VideoPlayManager.Instance != null)
            {
                bool IsPlayVideo = VideoPlayManager.Instance.PlayVideoAudio();
                // When PlayVideoAudio returns true, the method returns before IsTime is set, so
                // the countdown stays as it was.
                if (IsPlayVideo) return;
                IsTime = true;
            }
            else
            {
                bg1.sizeDelta = Vector2.zero;
                img_playPause.sprite = PlayOrPauesSprite[1];

                // Both values are set to the fixed value 1, not to whatever they held before the
                // pause.
                Time.timeScale = 1;
                AudioListener.volume = 1;
               
                PlayerDatManager.GetInstance().AddPlayList();
            }

        }
    }

    /// <summary>
    /// Changes only the paused flag and the countdown gate; it does not touch timeScale, volume or
    /// media.
    /// </summary>
    public void VideoPlayOrPauesOnClick(bool IsActive)
    {
        IsVideoPlayPause = IsActive;
        if (IsActive)
        {
            IsTime = false;


        }
        else
        {
            IsTime = true;

        }
    }

    /// <summary>
    /// Shows or hides the parents' submenu that holds the other four control buttons.
    /// </summary>
    void Button_ParentsControlOnClick()//控制面板
    {
        GameObject ParentsControlManager = this.ParentsControlManager.gameObject;
        if (ParentsControlManager.activeInHierarchy == true)
        {
            ParentsControlManager.SetActive(false);
        }
        else
        {
            ParentsControlManager.SetActive(true);
        }
    }
    void Button_ParentalControlOnClick()//家长控制
    {
        ParentsControlManager.gameObject.SetActive(false);
        TipFramePanel.Instance.OpenParentalControl();
    }
    void Button_GameControlOnClick()//游戏操作
    {
        ParentsControlManager.gameObject.SetActive(false);
        TipFramePanel.Instance.OpenGameControl();
    }
    /// <summary>
    /// Index 0 is the first course and has no previous one. This guard also keeps the
    /// CurrentIndex-1 lookup in OpenPREV in range.
    /// </summary>
    void Button_PREVOnClick()//返回上一关
    {
        if (SetMealMessageConfig.CurrentIndex > 0)
        {
            ParentsControlManager.gameObject.SetActive(false);
            TipFramePanel.Instance.OpenPREV();
        }
        else
        {
            TipPerfabManager.Instance.TipError("当前关卡为初始关卡，不能返回上一关");
        }
    }
    void Button_SuspensionTrainingTodayOnClick()//今日暂停训练
    {
        ParentsControlManager.gameObject.SetActive(false);
        TipFramePanel.Instance.OpenSuspensionTrainingToday();
    }

    /// <summary>
    /// Time.deltaTime inside FixedUpdate is the fixed step. For example, with allTime 300, after
    /// 120 seconds countTime is 180 and the label shows 180 formatted.
    /// </summary>
    void FixedUpdate()
    {
        if (IsTime)
        {
            timer += Time.deltaTime;
            countTime = allTime - timer;

            CurTime = countTime;

            Text_Time.text = "剩余时间：" + PC_Tool.GetSecondTrianTime(Mathf.CeilToInt(countTime).ToString());
            // At zero the method clamps the count and stops ticking. It hides any "Dropdown List"
            // child and stops media. It then clears the statics so the next course starts from its
            // full time, and opens the next-level dialog.
            if (countTime <= 0)
            {
                countTime = 0;
                IsTime = false;
                Transform DropdownList = Dropdown.transform.Find("Dropdown List");
                if (DropdownList != null)
                {
                    DropdownList.gameObject.SetActive(false);
                }
                if (VideoPlayManager.Instance != null)
                {
                    VideoPlayManager.Instance.StopVideoAudio();
                }
                StaticDateInit();
                TipFramePanel.Instance.OpenNextPREV();
            }
        }
    }

    /// <summary>
    /// Sets both statics to the -1 value that means no course is in progress.
    /// </summary>
    public void StaticDateInit()
    {
        CurTime = -1;
        CurIndex = -1;
    }

    public float GetCurTime()
    {
        return CurTime;
    }

    void OnDestroy()
    {
        Button_return.onClick.RemoveListener(Button_returnOnClick);
        Button_PlayOrPaues.onClick.RemoveListener(Button_PlayOrPauesOnClick);
        Button_ParentsControl.onClick.RemoveListener(Button_ParentsControlOnClick);
        Button_ParentalControl.onClick.RemoveListener(Button_ParentalControlOnClick);
        Button_GameControl.onClick.RemoveListener(Button_GameControlOnClick);
        Button_PREV.onClick.RemoveListener(Button_PREVOnClick);
        Button_SuspensionTrainingToday.onClick.RemoveListener(Button_SuspensionTrainingTodayOnClick);
        Dropdown.onClick.RemoveListener(DropdownOnClick);
    }
    /// <summary>
    /// Saves countTime on every disable, including scene unload. GetCurTimes reads it back when the
    /// same course index loads again; a finished countdown saves 0.
    /// </summary>
    private void OnDisable()
    {
        SaveCurTimes(countTime);
    }
    /// <summary>
    /// When no "SceneTime" entry exists, it writes "0" and returns 0. Otherwise it parses the
    /// stored text with float.Parse, which throws on non-numeric text.
    /// </summary>
    public float GetCurTimes()
    {
        float curTimes = 0;
        if (TextDateManager.GetText("SceneTime") == null)
        {
            TextDateManager.ReWriteMyTxtByFileStreamTxt("SceneTime", "0");
        }
        else
        {
            curTimes = float.Parse(TextDateManager.GetText("SceneTime"));
        }
        return curTimes;
    }

    public void SaveCurTimes(float arg0)
    {
        TextDateManager.ReWriteMyTxtByFileStreamTxt("SceneTime", arg0.ToString());
    }

}

/// <summary>
/// Singleton holding the modal dialogs; each one shares the bg backdrop and is a child found by
/// name.
/// </summary>
public class TipFramePanel : MonoSingleton<TipFramePanel>
{
    Transform Text_PREV;
    Transform Text_SuspensionTrainingToday;

    GameObject bg;
    GameObject ParentalControl;
    GameObject GameControl;
    GameObject QuitTrian;
    GameObject PREV;

    GameObject SuspensionTrainingToday;

    public GameObject NextPREV;

    Image Image_GameControl;
    Text Text_NextPREVConext;
    Text Text_PREVConext;
    Text Text_SuspensionTrainingTodayConext;

    InputField InputField_PREV;
    InputField InputField_SuspensionTrainingToday;

    /// <summary>
    /// Enables the Update countdown that keeps Button_NextPREV disabled.
    /// </summary>
    public bool IsNextPREV;
    /// <summary>
    /// Absolute Time.time at which the next-level button unlocks.
    /// </summary>
    public float allTime = -1;
    float countTime;
    Text Text_NextPREV;
    Button Button_NextPREV;

    /// <summary>
    /// One display cell per character for the six-digit phone-number inputs, filled in child order.
    /// </summary>
    List<Text> PREVTexts = new List<Text>();//上一关文本
    List<Text> SuspensionTrainingTexts = new List<Text>();//暂停训练文本

    protected override void Awake()
    {
        base.Awake();
        bg = transform.Find("bg").gameObject;
        ParentalControl = transform.Find("ParentalControl").gameObject;
        GameControl = transform.Find("GameControl").gameObject;
        QuitTrian = transform.Find("QuitTrian").gameObject;
        PREV = transform.Find("PREV").gameObject;
        SuspensionTrainingToday = transform.Find("SuspensionTrainingToday").gameObject;

        NextPREV = transform.Find("NextPREV").gameObject;

        Text_PREV = PREV.transform.Find("InputField_PREV/Text_PREV");
        Text_SuspensionTrainingToday = SuspensionTrainingToday.transform.Find("InputField_SuspensionTrainingToday/Text_SuspensionTrainingToday");

        Image_GameControl = GameControl.transform.Find("Image_GameControl").GetComponent<Image>();

        Button_NextPREV = NextPREV.transform.Find("Button_NextPREV").GetComponent<Button>();
        Text_NextPREV = Button_NextPREV.transform.Find("Text_NextPREV").GetComponent<Text>();

        Text_NextPREVConext = NextPREV.transform.Find("Text_NextPREVConext").GetComponent<Text>();
        Text_PREVConext = PREV.transform.Find("Text_PREVConext").GetComponent<Text>();
        Text_SuspensionTrainingTodayConext = SuspensionTrainingToday.transform.Find("Text_SuspensionTrainingTodayConext").GetComponent<Text>();
        InputField_PREV = PREV.transform.Find("InputField_PREV").GetComponent<InputField>();
        InputField_SuspensionTrainingToday = SuspensionTrainingToday.transform.Find("InputField_SuspensionTrainingToday").GetComponent<InputField>();

        for (int i = 0; i < Text_PREV.childCount; i++)
        {
            PREVTexts.Add(Text_PREV.GetChild(i).GetComponent<Text>());
        }
        for (int i = 0; i < Text_SuspensionTrainingToday.childCount; i++)
        {
            SuspensionTrainingTexts.Add(Text_SuspensionTrainingToday.GetChild(i).GetComponent<Text>());
        }

        InputField_PREV.onValueChanged.AddListener(OnValueChangedInputField_PREV);
        InputField_SuspensionTrainingToday.onValueChanged.AddListener(OnValueChangedInputField_SuspensionTrainingToday);
    }

    void OnDestroy()
    {
        InputField_PREV.onValueChanged.RemoveListener(OnValueChangedInputField_PREV);
        InputField_SuspensionTrainingToday.onValueChanged.RemoveListener(OnValueChangedInputField_SuspensionTrainingToday);

    }


    /// <summary>
    /// Copies character j of the input into cell j and clears cells past the input length. For
    /// example, "123" with 6 cells fills cells 0-2 and empties 3-5; characters beyond the cell
    /// count are not shown.
    /// </summary>
    void OnValueChangedInputField_PREV(string arg)
    {
        char[] touchList = arg.ToCharArray();
        for (int j = 0; j < PREVTexts.Count; j++)
        {
            if (touchList.Length >= j + 1)
            {
                PREVTexts[j].text = touchList[j].ToString();
            }
            else
            {
                PREVTexts[j].text = null;
            }
        }
    }
    void OnValueChangedInputField_SuspensionTrainingToday(string arg)
    {
        char[] touchList = arg.ToCharArray();
        for (int j = 0; j < SuspensionTrainingTexts.Count; j++)
        {
            if (touchList.Length >= j + 1)
            {
                SuspensionTrainingTexts[j].text = touchList[j].ToString();
            }
            else
            {
                SuspensionTrainingTexts[j].text = null;
            }
        }
    }


    //家长控制
    public void OpenParentalControl()
    {
        GameControlPanel.Instance.PlayOrPauesOnClick(true);
        bg.SetActive(true);
        ParentalControl.SetActive(true);
    }
    public void CloseParentalControl()
    {
        GameControlPanel.Instance.PlayOrPauesOnClick(false);
        bg.SetActive(false);
        ParentalControl.SetActive(false);
    }

    //游戏操作
    public void OpenGameControl()
    {
        GameControlPanel.Instance.PlayOrPauesOnClick(true);
        bg.SetActive(true);
        GameControl.SetActive(true);
        // When gameName is null or empty, an error tip is shown and the method returns, leaving
        // the dialog open and the game paused.
        string gameName = SetMealMessageConfig.CurrentCourseList[SetMealMessageConfig.CurrentIndex].gameName;
        if (gameName == null || gameName == "")
        {
            TipPerfabManager.Instance.TipError("资源数据为空，请联系客服老师！");
            return;
        }
        // The image path is built from the GameExplain folder plus the active scene name, not from
        // gameName. The coroutine loads it into Image_GameControl.
        string url = ResourceConst.StreamingAssetsPath.GameExplain + SceneManager.GetActiveScene().name;
        StartCoroutine(StreamingAssets_Tool.LoadSprite(url, Image_GameControl));
    }
    public void CloseGameControl()
    {
        GameControlPanel.Instance.PlayOrPauesOnClick(false);
        bg.SetActive(false);
        GameControl.SetActive(false);
    }

    //NextPREV
    public void OpenNextPREV()
    {
        // Does not pause; GameControlPanel calls it after the countdown has already stopped.
        bg.SetActive(true);
        NextPREV.SetActive(true);
        string curCourseName = SetMealMessageConfig.CurrentCourseList[SetMealMessageConfig.CurrentIndex].courseName;
        // The last course in the list gets a go-home message, and every other course gets a
        // wait-then-continue message.
        if (SetMealMessageConfig.CurrentCourseList.Count - 1 == SetMealMessageConfig.CurrentIndex)
        {
            Text_NextPREVConext.text =
                "恭喜小朋友\n" + curCourseName + "已完成\n" +
                "请小朋友休息一下眼睛\n" +
                "你今天的训练都已经完成了\n" +
                "点击回到首页乐园娱乐一下啦";
        }
        else
        {
            Text_NextPREVConext.text =
                "恭喜小朋友\n" + curCourseName + "已完成\n" +
                "请小朋友休息一下眼睛\n" +
                "等到下一关开始倒计时结束后\n" +
                "点击下一关进行接下来的训练";
        }

        // A positive pauseTime locks the button until Time.time reaches allTime. For example, 10
        // at Time.time 50 unlocks at 60. Zero or less leaves the button as it is.
        float pauseTime = float.Parse(SetMealMessageConfig.CurrentCourseList[SetMealMessageConfig.CurrentIndex].pauseTime);
        if (pauseTime > 0)
        {
            allTime = pauseTime + Time.time;
            Button_NextPREV.interactable = false;
            IsNextPREV = true;
        }
    }
    public void CloseNextPREV()
    {
        GameControlPanel.Instance.PlayOrPauesOnClick(false);
        bg.SetActive(false);
        NextPREV.SetActive(false);

        //请求走关
        string CId = SetMealMessageConfig.CurrentCourseList[SetMealMessageConfig.CurrentIndex].cid;//课程ID
        string bestScore = PlayerPrefs_Tool.GetBestScoreInit().ToString();

        // The detailed play log is posted only for courses with a game, marked by a non-null
        // gameDifficutly.
        if (SetMealMessageConfig.CurrentCourseList[SetMealMessageConfig.CurrentIndex].gameDifficutly!=null )
        {
            //玩法详细记录
            StartCoroutine(UnityWebRequest_Tool.HttpPost(AddUserGameLog.URL, PlayerDatManager.GetInstance().CallWWWForm(), new AddUserGameLog.CallBack()));
        }
        
        
        // The form carries uid, course id, best score, token and the current index as text.
        WWWForm form = EndCheckPointConfig.CallWWWForm(LoginConfig.userInfo.uid, CId, bestScore, LoginConfig.userInfo.token, SetMealMessageConfig.CurrentIndex.ToString());
        StartCoroutine(UnityWebRequest_Tool.HttpPost(EndCheckPointConfig.URL, form, new EndCheckPointConfig.CallBack()));
    }

    //退出训练
    public void OpenQuitTrian()
    {
        GameControlPanel.Instance.PlayOrPauesOnClick(true);
        bg.SetActive(true);
        QuitTrian.SetActive(true);
    }
    public void CloseQuitTrian()
    {
        GameControlPanel.Instance.PlayOrPauesOnClick(false);
        bg.SetActive(false);
        QuitTrian.SetActive(false);
    }
    /// <summary>
    /// Resets the statics so a later entry starts fresh. timeScale and volume are set to 1 here
    /// because the video branch of PlayOrPauesOnClick leaves them unchanged.
    /// </summary>
    public void ReturnQuitTrian()
    {
        GameControlPanel.Instance.PlayOrPauesOnClick(false);
        GameControlPanel.Instance.StaticDateInit();
        SceneManager.LoadScene("Curriculum");
        Time.timeScale = 1;
        AudioListener.volume = 1;
    }

    //上一关
    public void OpenPREV()
    {
        GameControlPanel.Instance.PlayOrPauesOnClick(true);
        bg.SetActive(true);
        PREV.SetActive(true);
        InputField_PREV.text = null;
        for (int i = 0; i < PREVTexts.Count; i++)
        {
            PREVTexts[i].text = null;
        }

        string curName = SetMealMessageConfig.CurrentCourseList[SetMealMessageConfig.CurrentIndex].courseName;
        // Relies on Button_PREVOnClick having checked that CurrentIndex is above 0.
        string PREVName = SetMealMessageConfig.CurrentCourseList[SetMealMessageConfig.CurrentIndex-1].courseName;
        Text_PREVConext.text = "当前关卡为：" + curName + "\n返回上一关为：" + PREVName + "\n请输入当前账号手机号的后6为数字";
    }
    public void ClosePREV()
    {
        GameControlPanel.Instance.PlayOrPauesOnClick(false);
        bg.SetActive(false);
        PREV.SetActive(false);
    }
    /// <summary>
    /// Input must be exactly 6 characters; otherwise an error tip shows and the dialog stays open.
    /// Valid digits go into the UpCheckPointConfig form.
    /// </summary>
    public void VerifyPREV()
    {
        if (InputField_PREV.text.Length != 6)
        {
            TipPerfabManager.Instance.TipError("手机号尾数输入错误，请检查！");
            return;
        }

        GameControlPanel.Instance.PlayOrPauesOnClick(false);
        bg.SetActive(false);
        PREV.SetActive(false);

        //请求
        string CId = SetMealMessageConfig.CurrentCourseList[SetMealMessageConfig.CurrentIndex].cid;//课程ID
        WWWForm form = UpCheckPointConfig.CallWWWForm(LoginConfig.userInfo.uid, CId, InputField_PREV.text, LoginConfig.userInfo.token, SetMealMessageConfig.CurrentIndex.ToString());
        StartCoroutine(UnityWebRequest_Tool.HttpPost(UpCheckPointConfig.URL, form, new UpCheckPointConfig.CallBack()));
    }

    //今日暂停训练
    public void OpenSuspensionTrainingToday()
    {
        GameControlPanel.Instance.PlayOrPauesOnClick(true);
        bg.SetActive(true);
        SuspensionTrainingToday.SetActive(true);
        InputField_SuspensionTrainingToday.text = null;
        for (int i = 0; i < SuspensionTrainingTexts.Count; i++)
        {
            SuspensionTrainingTexts[i].text = null;
        }

        string curName = SetMealMessageConfig.CurrentCourseList[SetMealMessageConfig.CurrentIndex].courseName;
        Text_SuspensionTrainingTodayConext.text = curName;
    }
    public void CloseSuspensionTrainingToday()
    {
        GameControlPanel.Instance.PlayOrPauesOnClick(false);
        bg.SetActive(false);
        SuspensionTrainingToday.SetActive(false);
    }
    /// <summary>
    /// Same length check as VerifyPREV; the digits are sent in the PauseTodayTrainConfig form.
    /// </summary>
    public void VerifySuspensionTrainingToday()
    {
        if (InputField_SuspensionTrainingToday.text.Length != 6)
        {
            TipPerfabManager.Instance.TipError("手机号尾数输入错误，请检查！");
            return;
        }

        GameControlPanel.Instance.PlayOrPauesOnClick(false);
        bg.SetActive(false);
        SuspensionTrainingToday.SetActive(false);

        //请求
        string CId = SetMealMessageConfig.CurrentCourseList[SetMealMessageConfig.CurrentIndex].cid;//课程ID
        WWWForm form = PauseTodayTrainConfig.CallWWWForm(LoginConfig.userInfo.uid, CId, InputField_SuspensionTrainingToday.text, LoginConfig.userInfo.token, SetMealMessageConfig.CurrentIndex.ToString());
        StartCoroutine(UnityWebRequest_Tool.HttpPost(PauseTodayTrainConfig.URL, form, new PauseTodayTrainConfig.CallBack()));
    }

    private void Update()
    {
        if (IsNextPREV)
        {
            // The label shows whole seconds rounded up, so 3.2 remaining shows as 4. At zero the
            // plain label returns and the button is enabled.
            countTime = allTime - Time.time;
            Text_NextPREV.text = "下一关(" + Mathf.CeilToInt(countTime).ToString() + "秒)";
            if (countTime <= 0)
            {
                countTime = 0;
                IsNextPREV = false;
                Text_NextPREV.text = "下一关";
                Button_NextPREV.interactable = true;
            }
        }
    }


}

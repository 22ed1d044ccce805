/*
 * Runs the home page. Awake requests the banner text and finds its two panels, and Start fires
 * four requests with one uid/token form when IsStartWWW is set. Response handlers forward data to
 * HomePagePanel. GetUserInfo and SetMealMessage each keep their result, so the taskbar is redrawn
 * with the newest of both. Update drives two effects armed by other code: a countdown written to
 * two text fields, and a scrolling text strip.
 */
using UnityEngine;

public class HomePageManager : MonoSingleton<HomePageManager>
{
    /// <summary>
    /// 启动Start时是否初始化请求
    /// </summary>
    public bool IsStartWWW;
    private HomePagePanel HomePagePanel;
    private MatchPanel MatchPanel;

    protected override void Awake()
    {
        // The banner request is sent with no form and starts before base.Awake.
        StartCoroutine(UnityWebRequest_Tool.HttpPost(BannerTextListConfig.URL, null, new BannerTextListConfig.CallBack()));
        base.Awake();
        HomePagePanel = transform.Find("HomePagePanel").GetComponent<HomePagePanel>();
        MatchPanel = transform.Find("MatchPanel").GetComponent<MatchPanel>();
    }
    private void Start()
    {
        if (IsStartWWW)
        {
            // One form is shared by all four requests, which run concurrently, so their replies
            // may arrive in any order.
            var w = GetUserInfoConfig.CallWWWForm(LoginConfig.userInfo.uid, LoginConfig.userInfo.token);
            StartCoroutine(UnityWebRequest_Tool.HttpPost(GetUserInfoConfig.URL, w, new GetUserInfoConfig.CallBack()));
            StartCoroutine(UnityWebRequest_Tool.HttpPost(PetStationConfig.URL, w, new PetStationConfig.CallBack()));
            StartCoroutine(UnityWebRequest_Tool.HttpPost(SetMealMessageConfig.URL, w, new SetMealMessageConfig.CallBack()));
            StartCoroutine(UnityWebRequest_Tool.HttpPost(VisualArchivesConfig.URL, w, new VisualArchivesConfig.CallBack()));
        }
    }

    /// <summary>
    /// 通用回复数据获取
    /// </summary>
    public void CommonDate()
    {
        MatchPanel.CommonDate();
    }
    /// <summary>
    /// 获取视力档案数据回复
    /// </summary>
    public void SetVisualArchivesConfig(System.Collections.Generic.List<VisualArchivesConfig.UserInfo> userInfos)
    {
        // A null list and an empty list both show the submit prompt; otherwise only the first
        // entry's examineTime is shown.
        if (userInfos == null || userInfos.Count <= 0)
        {
            HomePagePanel.SetVisualArchivesConfig("请先提交视力档案卡！");
        }
        else
        {
            HomePagePanel.SetVisualArchivesConfig("最近一次提交时间：\n日期：" + userInfos[0].examineTime);
        }
    }
    /// <summary>
    /// Starts as an empty object, so SetMealMessage can draw the taskbar before user info arrives;
    /// setMealMessage below does the same for GetUserInfo.
    /// </summary>
    GetUserInfoConfig.UserInfo getUserInfo = new GetUserInfoConfig.UserInfo();
    /// <summary>
    /// 获取玩家信息数据回复
    /// </summary>
    public void GetUserInfo(GetUserInfoConfig.UserInfo userInfo)
    {
        getUserInfo = userInfo;
        HomePagePanel.SetComboStatus(userInfo);
        HomePagePanel.SetTodayTrainStatus(userInfo);
        HomePagePanel.SetTaskbar(userInfo, setMealMessage);
    }
    /// <summary>
    /// 获取套餐信息数据回复
    /// </summary>
    public void SetMealMessage(SetMealMessageConfig.UserInfo userInfo)
    {
        setMealMessage = userInfo;
        HomePagePanel.SetTaskbar(getUserInfo, userInfo);
    }
    /// <summary>
    /// 获取宠物状态数据回复
    /// </summary>
    public void GetPetInfo(PetStationConfig.UserInfo Info)
    {
        HomePagePanel.SetPetState(Info);
    }

    public void GetContent(string str)
    {
        HomePagePanel.SetBannerTextList(str);
    }
    /// <summary>
    /// 打开或关闭视力检测
    /// </summary>
    /// <param name="active">打开或关闭</param>
    public void OpenOrCloseMatchPanel(bool active)
    {
        // Exactly one of the two panels is active after each call.
        if (active)
        {
            HomePagePanel.gameObject.SetActive(false);
            MatchPanel.gameObject.SetActive(true);
        }
        else
        {
            HomePagePanel.gameObject.SetActive(true);
            MatchPanel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 提交视力图片
    /// </summary>
    public void SetAliYunImageUploadConfig(byte[] vs)
    {
        var w = Img_urlConfig.CallWWWForm(LoginConfig.userInfo.uid, LoginConfig.userInfo.token);
        StartCoroutine(UnityWebRequest_Tool.AliYnuHttpPost(Img_urlConfig.URL, w, vs, new Img_urlConfig.CallBack()));
    }
    public SetMealMessageConfig.UserInfo setMealMessage = new SetMealMessageConfig.UserInfo();
    bool IsTime = false;
    public float allTime;
    public float countTime;
    UnityEngine.UI.Text Text_train;
    UnityEngine.UI.Text Text_yesCurriculumTtitle;
    string content;
    /// <summary>
    /// A null or empty time leaves any running countdown untouched. time is in milliseconds, so
    /// "60000" sets the deadline 60 s past the current Time.time. Both Text references are kept and
    /// written every frame by Update.
    /// </summary>
    public void SetDownTextList(string content, string time, UnityEngine.UI.Text Text_train, UnityEngine.UI.Text Text_yesCurriculumTtitle)
    {
        if (time == null || time == "")
            return;
        allTime = float.Parse(time) / 1000 + Time.time;
        this.Text_train = Text_train;
        this.Text_yesCurriculumTtitle = Text_yesCurriculumTtitle;
        this.content = content;
        IsTime = true;
    }
    bool IsRuningFonts = false;
    RectTransform RuningFontsrect;
    private float RuningFontsSpeed = 30;
    Vector3 OldVec;
    /// <summary>
    /// Pushes the strip 568 units right and keeps that as its start. Update then slides it left at
    /// 30 units/s and snaps it back once x drops below start - width - 568. A 400-wide strip
    /// starting at x 0 runs from 568 down past -400, which is 968 units or about 32 s per pass.
    /// </summary>
    public void RuningFonts(RectTransform rect)
    {
        IsRuningFonts = true;
        RuningFontsrect = rect;
        RuningFontsrect.localPosition += new Vector3(568, 0, 0);
        OldVec=RuningFontsrect.localPosition;
    }
    private void Update()
    {
        if (IsTime)
        {
            countTime = allTime - Time.time;
            // Content containing the next-training phrase gets that wording; any other content
            // gets the remaining-time wording.
            if (content.Contains("距离下次训练"))
            {
                Text_yesCurriculumTtitle.text = "今日训练已结束\n距离下次训练：" + PC_Tool.GetSecondTrianTimeSecond(Mathf.CeilToInt(countTime));
                Text_train.text = "距离下次训练：" + PC_Tool.GetSecondTrianTimeSecond(Mathf.CeilToInt(countTime));
            }
            else
            {
                Text_yesCurriculumTtitle.text = "训练进行中\n剩余时间：" + PC_Tool.GetSecondTrianTimeSecond(Mathf.CeilToInt(countTime));
                Text_train.text = "剩余时间：" + PC_Tool.GetSecondTrianTimeSecond(Mathf.CeilToInt(countTime));
            }
            // Both texts are cleared when time runs out; because of CeilToInt, the last value
            // shown before that is 1.
            if (countTime <= 0)
            {
                countTime = 0;
                IsTime = false;
                Text_train.text = null;
                Text_yesCurriculumTtitle.text = null;
            }
        }
        if (IsRuningFonts)
        {
            RuningFontsrect.localPosition -= Vector3.right * Time.deltaTime * RuningFontsSpeed;
            if (RuningFontsrect.localPosition.x < OldVec.x-RuningFontsrect.sizeDelta.x - 568)
            {
                RuningFontsrect.localPosition = OldVec;
            }
        }
    }
}

/*
 * Drives the home page UI: Awake resolves every text, panel and button by fixed child paths under
 * this object and wires the buttons to scene loads, logout and the match panel. After that,
 * outside callers push server data into the public setters (SetTaskbar, SetComboStatus,
 * SetTodayTrainStatus, SetPetState, SetBannerTextList, SetVisualArchivesConfig), which turn string
 * status codes into panel visibility and label text. Countdown and scrolling text are handed to
 * the HomePageManager singleton. Listeners added in Awake are removed one for one in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class HomePagePanel : MonoBehaviour
{
    private Transform Taskbar;              //顶层状态栏
    private Transform TaskBox;              //任务栏
    private Transform ChickenType;          //提示框
    private Transform NoMathch;             //没有匹配时的文本和按钮父级
    private Transform YesMathch;            //匹配后的 文本
    private Transform NoCurriculum;         //没有训练课程pan
    private Transform YesCurriculum;        //已经生成的训练课程pan

    private Text Text_time;
    private Text Text_Integral;
    private Text Text_state;
    private Text Text_train;
    private Text Text_noTtitle;
    private Text Text_yesTtitle;
    private Text Text_intimacy;
    private Text Text_satiationDegree;
    private Text Text_survivalDays;
    private Text Text_yesCurriculumTtitle;
    private Text Text_MyVisionTtitle;
    private Text Text_content;          //公告显示
    private Text Text_Tip;              //左下角提示小鸡提示男跟训练状态

    private Button Button_Refresh;      //右上角刷新按钮
    private Button Button_LogOut;       //右上角退出按钮

    private Button Button_Match;        //请提交人工匹配的 提交
    private Button Button_Pet;          //宠物小窝按钮
    private Button Button_noCurriculum;            //无训练开始按钮
    private Button Button_yesCurriculum;
    private Button Button_MyVision;             //视觉档案
    private Button Button_Ranking;              //排行榜

    private ZenFulcrum.EmbeddedBrowser.Browser webview;


    private void Awake()
    {
        // Each Find path is fixed to the prefab hierarchy; if a child is renamed, Find returns
        // null and the chained GetComponent or Find call throws, so Awake stops partway and later
        // buttons stay unwired. The four panel transforms must be resolved first because later
        // lookups start from them.
        Taskbar = transform.Find("Taskbar");
        TaskBox = transform.Find("TaskBox");
        ChickenType = transform.Find("ChickenType");
        NoMathch = TaskBox.Find("Image_Match/NoMathch");
        YesMathch = TaskBox.Find("Image_Match/YesMathch");
        NoCurriculum = TaskBox.Find("Image_Curriculum/NoCurriculum");
        YesCurriculum = TaskBox.Find("Image_Curriculum/YesCurriculum");


        Text_Integral = Taskbar.Find("Image_Integral/Text_Integral").GetComponent<Text>();
        Text_time = Taskbar.Find("Image_time/Text_time").GetComponent<Text>();
        Text_state = Taskbar.Find("Image_state/Text_state").GetComponent<Text>();
        Text_train = Taskbar.Find("Image_state/Text_train").GetComponent<Text>();
        Text_content = Taskbar.Find("Image_RoundedRectangle/Viewport_Mask/Text_content").GetComponent<Text>();
        Text_noTtitle = NoMathch.Find("Text_noTtitle").GetComponent<Text>();
        Text_yesTtitle = YesMathch.Find("Text_yesTtitle").GetComponent<Text>();
        Text_intimacy = TaskBox.Find("Image_Pet/PetManager/Image_intimacy/Text_intimacy").GetComponent<Text>();
        Text_satiationDegree = TaskBox.Find("Image_Pet/PetManager/Image_satiationDegree/Text_satiationDegree").GetComponent<Text>();
        Text_survivalDays = TaskBox.Find("Image_Pet/PetManager/Image_survivalDays/Text_survivalDays").GetComponent<Text>();
        Text_yesCurriculumTtitle = YesCurriculum.Find("Text_yesCurriculumTtitle").GetComponent<Text>();
        Text_MyVisionTtitle = TaskBox.Find("Image_MyVision/Text_MyVisionTtitle").GetComponent<Text>();
        Text_Tip = ChickenType.Find("Button_Tip/Text_Tip").GetComponent<Text>();


        Button_LogOut = Taskbar.Find("Button_LogOut").GetComponent<Button>();
        Button_Match = NoMathch.Find("Button_Match").GetComponent<Button>();
        Button_Pet = TaskBox.Find("Image_Pet/PetManager/Button_Pet").GetComponent<Button>();
        Button_yesCurriculum = YesCurriculum.Find("Button_yesCurriculum").GetComponent<Button>();
        Button_noCurriculum = NoCurriculum.Find("Button_noCurriculum").GetComponent<Button>();
        Button_MyVision = TaskBox.Find("Image_MyVision/Button_MyVision").GetComponent<Button>();
        Button_Ranking = Taskbar.Find("Button_Ranking").GetComponent<Button>();
        Button_Refresh = Taskbar.Find("Button_Refresh").GetComponent<Button>();

        // Takes the first embedded browser found anywhere in the loaded scenes, so the page relies
        // on one being present when Awake runs.
        webview = UnityEngine.Object.FindObjectOfType<ZenFulcrum.EmbeddedBrowser.Browser>();

        Button_LogOut.onClick.AddListener(Button_LogOutOnClick);
        Button_Match.onClick.AddListener(Button_MatchOnClick);
        Button_Pet.onClick.AddListener(Button_PetOnClick);
        Button_yesCurriculum.onClick.AddListener(Button_yesCurriculumClick);
        // The "no curriculum" button reuses the match handler, so both buttons open the same match
        // panel.
        Button_noCurriculum.onClick.AddListener(Button_MatchOnClick);
        Button_MyVision.onClick.AddListener(Button_MyVisionOnClick);
        Button_Refresh.onClick.AddListener(Button_RefreshOnClick);
        Button_Ranking.onClick.AddListener(Button_RankingOnClick);
    }


    /// <summary>
    /// Removes exactly the listener pairs registered in Awake, including the shared match handler
    /// on two buttons; keep both lists in step when adding a button.
    /// </summary>
    private void OnDestroy()
    {
        Button_LogOut.onClick.RemoveListener(Button_LogOutOnClick);
        Button_Match.onClick.RemoveListener(Button_MatchOnClick);
        Button_Pet.onClick.RemoveListener(Button_PetOnClick);
        Button_yesCurriculum.onClick.RemoveListener(Button_yesCurriculumClick);
        Button_noCurriculum.onClick.RemoveListener(Button_MatchOnClick);
        Button_MyVision.onClick.RemoveListener(Button_MyVisionOnClick);
        Button_Refresh.onClick.RemoveListener(Button_RefreshOnClick);
        Button_Ranking.onClick.RemoveListener(Button_RankingOnClick);
    }

    private void Start()
    {
        // Runs after every Awake in the scene, so webview is already resolved; it calls the page's
        // playJ script function with a data path argument.
        webview.CallFunction("playJ",  "dj/data.json");

    }


    void Button_RankingOnClick()
    {
        // The static flag is set before the load so it is already in place when PetParadise comes
        // up; the pet button sets it false for the same scene.
        PetParadiseManager.IsRanking = true;
        Singleton<ResourceManager>.GetInstance().LoadSceneAsync("PetParadise", false);
    }


    public void SetVisualArchivesConfig(string name)
    {
        Text_MyVisionTtitle.text = name;
    }

    void Button_RefreshOnClick()
    {
        MonoSingleton<TipPerfabManager>.Instance.TipError("刷新主页界界面");
        this.StartCoroutine(LoadScene());
    }

    /// <summary>
    /// Reloads the current scene by its name after a one-second wait, which leaves time for the tip
    /// shown by the caller. Activation is switched back on at the first loop pass, so the scene
    /// activates as soon as loading allows; the loop just yields one frame at a time until isDone.
    /// </summary>
    IEnumerator LoadScene()
    {
        yield return new WaitForSeconds(1);
        AsyncOperation async = SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().name);
        async.allowSceneActivation = false;
        while (!async.isDone)
        {
            async.allowSceneActivation = true;
            yield return null;
        }
    }

    void Button_LogOutOnClick()
    {
        //退出账号 回到登录界面
        LoginConfig.IsSelf = false;
        PlayerPrefs.DeleteKey("userInfo");
        SceneManager.LoadScene("LoginRegister");
    }

    void Button_MatchOnClick()
    {
        Debug.Log("未匹配 点击匹配按钮");
        MonoSingleton<HomePageManager>.Instance.OpenOrCloseMatchPanel(true);
    }

    void Button_PetOnClick()
    {
        PetParadiseManager.IsRanking = false;
        Singleton<ResourceManager>.GetInstance().LoadSceneAsync("PetParadise", false);
    }

    void Button_yesCurriculumClick()
    {
        SceneManager.LoadScene("Curriculum");
    }

    void Button_MyVisionOnClick()
    {
        SceneManager.LoadScene("VisionArchives");        
    }



    /// <summary>
    /// 设置用户信息
    /// </summary>
    public void SetTaskbar(GetUserInfoConfig.UserInfo userInfo,SetMealMessageConfig.UserInfo Info)
    {
        Text_Integral.text = userInfo.integral;
        Text_time.text = userInfo.surplusSecond;
        // Both labels are blanked first so a status with no time data leaves them empty rather
        // than showing text from an earlier call; resultsStr starts empty for the same reason, so
        // an unknown todayTrainStatus blanks Text_state.
        Text_train.text = "";
        Text_yesCurriculumTtitle.text = "";
        string resultsStr = "";

        // The curriculum panel is only switched on here for comboStatus "3"; no path in this
        // method hides it again.
        if (userInfo.comboStatus == "3")
        {
            YesCurriculum.gameObject.SetActive(true);
        }

        switch (userInfo.todayTrainStatus)
        {
            case "1":
                resultsStr = "今日未训练";
                // roundTime is a numeric string in seconds: "90" parses to 90f before formatting.
                // float.Parse throws on non-numeric text, which would end the method before
                // Text_state is written.
                if (Info.roundTime != null)
                {
                    //今日未训练显示 训练总时间 
                    Text_yesCurriculumTtitle.text = "今日未训练\n总训练时间：" + PC_Tool.GetSecondTrianTimeSecond(float.Parse(Info.roundTime));
                    Text_train.text = "总训练时间：" + PC_Tool.GetSecondTrianTimeSecond(float.Parse(Info.roundTime));
                }
                break;
            case "2":
                resultsStr = "正在训练中";
                if(Info.roundTime != null)
                {
                    //正在训练显示 本次训练时间 
                    
                    MonoSingleton<HomePageManager>.Instance.SetDownTextList( "训练进行中", Info.roundTime, Text_train, Text_yesCurriculumTtitle);
                }
                break;
            case "3":
                resultsStr = "今日已训练";
                // Once today's training is done the button into the curriculum scene is hidden;
                // nothing in this method shows it again for later statuses.
                Button_yesCurriculum.gameObject.SetActive(false);
                if (userInfo.remainingTime != null)
                {
                    //已经训练完成时  显示 剩余时间 
                    MonoSingleton<HomePageManager>.Instance.SetDownTextList( "距离下次训练 ", userInfo.remainingTime, Text_train, Text_yesCurriculumTtitle);
                }
                break;
            case "4":
                resultsStr = "训练已暂停";
                if (Info.roundTime != null)
                {                        
                    //训练暂停显示 总剩余时间
                    Text_yesCurriculumTtitle.text = "训练已经暂停\n总剩余时间：" + PC_Tool.GetSecondTrianTimeSecond(float.Parse(Info.roundTime));
                    Text_train.text = "总剩余时间：" + PC_Tool.GetSecondTrianTimeSecond(float.Parse(Info.roundTime));
                }
                break;
            default:
                break;
        }
        Text_state.text = resultsStr;
    }


    /// <summary>
    /// 设置文字滚动公告
    /// </summary>
    public void SetBannerTextList(string content)
    {
        Text_content.text = content;
        // The text is assigned before the RectTransform is passed on, so the manager works with
        // the new content.
        MonoSingleton<HomePageManager>.Instance.RuningFonts(Text_content.GetComponent<RectTransform>());

    }

    /// <summary>
    /// 当前账号拥有的套餐状态信息，左边任务栏
    /// </summary>
    public void SetComboStatus(GetUserInfoConfig.UserInfo userInfo)
    {
        // Codes "1" and "4" show the unmatched panel and "2" and "3" the matched one, always
        // setting the pair to opposite states. Example: "4" shows the waiting text and hides
        // Button_Match so a second request can't be sent. An unknown code shows an error tip and
        // leaves both panels and texts as they were.
        switch (userInfo.comboStatus)
        {
            case "1":
                NoMathch.gameObject.SetActive(true);
                YesMathch.gameObject.SetActive(false);
                Text_noTtitle.text = "请提交人工匹配";
                Button_Match.gameObject.SetActive(true);
                break;
            case "2":
                NoMathch.gameObject.SetActive(false);
                YesMathch.gameObject.SetActive(true);
                // Rich-text tags set colour and size; the meal name sits on its own line above the
                // payment prompt.
                Text_yesTtitle.text = "<color=#FF8645><size=16>" + userInfo.setmealName + "\n</size></color><color=#FF8645><size=14>请联系老师进行付费购买</size></color>";
                break;
            case "3":
                NoMathch.gameObject.SetActive(false);
                YesMathch.gameObject.SetActive(true);
                // Shows the meal name, start and end dates, days left (surplusDay) and count left
                // (surplusSecond) in one rich-text block.
                Text_yesTtitle.text = "<color=#FF8645><size=16>" + userInfo.setmealName + "\n</size></color><color=#965717><size=14>开通日期：" + userInfo.expireBeginTime + "\n结束日期：" + userInfo.expireEndTime + "\n</size></color><color=#9E6328><size=14>时间剩余：</size></color><color=#FF8645><size=14>" + userInfo.surplusDay + "天</size></color><color=#9E6328><size=14>  次数剩余：</size></color><color=#FF8645><size=14>" + userInfo.surplusSecond+"次</size></color>";
                break;
            case "4":
                NoMathch.gameObject.SetActive(true);
                YesMathch.gameObject.SetActive(false);
                Text_noTtitle.text = "已提交人工匹配\n请耐心等待！";
                Button_Match.gameObject.SetActive(false);
                break;
            default:
                MonoSingleton<TipPerfabManager>.Instance.TipError("用户套餐状态数据错误，请联系老师");
                break;
        }
    }


    public void SetTodayTrainStatus(GetUserInfoConfig.UserInfo userInfo)
    {

        //当前账号训练的状态信息
        if (userInfo.comboStatus == "3")
        {
            switch (userInfo.todayTrainStatus)
            {
                case "1":
                    Text_Tip.text = "今日未训练\n请开始今天训练";
                    break;
                case "2":
                    Text_Tip.text = "正在训练中\n请继续开始训练！";
                    break;
                case "3":
                    Text_Tip.text = "今日已训练\n请明天再来训练！";
                    break;
                case "4":
                    Text_Tip.text = "训练已暂停\n请继续开始训练！";
                    break;
                default:
                    // An unknown training status leaves Text_tip unchanged and only raises the
                    // error tip.
                    MonoSingleton<TipPerfabManager>.Instance.TipError("训练数据状态错误,请联系客服老师");
                    break;
            }
            return;
        }

        switch (userInfo.comboStatus)
        {
            case "-2":
                Text_Tip.text = "获取信息失败，\n点击此处重新获取！";
                break;
            case "-1":
                Text_Tip.text = "您当前为游客，\n点击此处进行登录！";
                break;
            case "1":
                Text_Tip.text = "您当前暂未开通训练课程\n点击此处进行课程匹配！";
                break;
            case "2":
                Text_Tip.text = "您匹配套餐为\n" + userInfo.setmealName + "，暂未付款\n请联系老师！";
                break;
            case "3":
                Text_Tip.text = "您已提交人工匹配\n请24小时后查看匹配结果";
                break;
            case "4":
                Text_Tip.text = "今天未进行训练，\n请点击前往训练按钮继续今日训练！";
                break;
            case "5":
                Text_Tip.text = "今天正在训练中，\n请点击前往训练按钮继续今日训练！";
                break;
            case "6":
                Text_Tip.text = "小朋友今日已经完成训练！";
                break;
            case "7":
                Text_Tip.text = "您当前训练套餐剩余次数低于5次！";
                break;
            case "8":
                Text_Tip.text = "您当前训练套餐剩余天数低于5天！";
                break;
            case "9":
                Text_Tip.text = "今天训练暂停中，请点击前往训练按钮继续今日训练！";
                break;
            default:
                MonoSingleton<TipPerfabManager>.Instance.TipError("小萌提醒套餐状态数据错误");
                break;
        }
    }


    public void SetPetState(PetStationConfig.UserInfo info)
    {
            // Values are appended as given; only survival days gets a unit suffix.
            Text_intimacy.text = "亲密度："+info.intimacy;
            Text_satiationDegree.text = "成长值：" + info.satiationDegree;
           Text_survivalDays.text = "存活天数：" + info.survivalDays + "天";
    }

}

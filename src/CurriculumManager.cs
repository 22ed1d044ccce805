/*
 * Singleton that holds the two course records the server returns, a SetMealMessageConfig.UserInfo
 * and a GetUserInfoConfig.UserInfo, and pushes them into the child CurriculumPanel. Start posts
 * the same login form to both endpoints. Each setter stores its record and redraws the taskbar
 * using the other record as last stored, so the panel is current whichever setter runs last.
 * SetTipErrorPanel builds the prompt and button label from both records.
 */
using UnityEngine;

public class CurriculumManager : MonoSingleton<CurriculumManager>
{
    CurriculumPanel CurriculumPanel;

    protected override void Awake()
    {
        base.Awake();
        // The panel must be a direct child named CurriculumPanel, otherwise Find returns null and
        // every setter below throws.
        CurriculumPanel = transform.Find("CurriculumPanel").GetComponent<CurriculumPanel>();
    }
    /// <summary>
    /// Both records start as empty instances, so a setter that runs first still passes a non-null
    /// partner record to SetTaskbar.
    /// </summary>
    public SetMealMessageConfig.UserInfo setMealMessageConfig = new SetMealMessageConfig.UserInfo();
    public GetUserInfoConfig.UserInfo getUserInfoConfig=new GetUserInfoConfig.UserInfo();

    public void SetCurriculumConfig(SetMealMessageConfig.UserInfo info)
    {
        setMealMessageConfig = info;
        CurriculumPanel.SetCurriculumPanel(info);
        CurriculumPanel.SetTaskbar(getUserInfoConfig, info);
    }
    public void GetUserInfo(GetUserInfoConfig.UserInfo userInfo)
    {
        getUserInfoConfig = userInfo;
        CurriculumPanel.SetTaskbar(userInfo, setMealMessageConfig);
    }
    public void SetTipErrorPanel()
    {
        string tip=null, but=null;
        // The displayed section is the checkpoint plus one, so currentCheckpoint "2" shows section
        // 3. int.Parse throws if the field is not numeric.
        int i = int.Parse(setMealMessageConfig.currentCheckpoint) + 1;
        // The status is read from the GetUserInfoConfig record. Codes 1 to 4 choose the prompt and
        // label; any other code leaves both null, and they are still passed to the panel after the
        // error tip.
        switch (getUserInfoConfig.todayTrainStatus)
        {
            case "1":
                // Concatenation runs left to right on a string, so '/' + 1 appends the text "/1"
                // instead of adding to a char code; a pasuseSecond of 0 reads 0/1.
                tip = "今日训练暂未开始\n当前进度为：第" + setMealMessageConfig.currentSencod + "轮 第" + i + "节\n剩余家长控制暂停次数：" + setMealMessageConfig.pasuseSecond+'/'+1 + "\n本轮训练剩余总时间:"+PC_Tool.GetTrianTime(setMealMessageConfig.roundTime);
                but = "开始训练";
                break;
            case "2":
                tip = "今日训练进行中...\n当前进度为：第" + setMealMessageConfig.currentSencod + "轮 第" + i + "节\n剩余家长控制暂停次数：" + setMealMessageConfig.pasuseSecond + '/' + 1 + "\n本轮训练剩余总时间:" + PC_Tool.GetTrianTime(setMealMessageConfig.roundTime);
                but = "继续训练";
                break;
            case "3":
                tip = "今日训练已结束\n当前进度为：已完成\n本轮训练剩余总时间：已完成";
                but = "明天再来";
                break;
            case "4":
                tip = "今日训练已暂停\n当前进度为：第" + setMealMessageConfig.currentSencod + "轮 第" + i + "节\n剩余家长控制暂停次数：" + setMealMessageConfig.pasuseSecond + '/' + 1 + "\n本轮训练剩余总时间:" + PC_Tool.GetTrianTime(setMealMessageConfig.roundTime);
                but = "继续开始训练";
                break;

            default:
                TipPerfabManager.Instance.TipError("数据状态错误,请联系老师");
                break;
        }
        CurriculumPanel.SetTipErrorPanel(tip, but);
    }

    private void Start()
    {
        WWWForm _wWW = SetMealMessageConfig.CallWWWForm(LoginConfig.userInfo.uid, LoginConfig.userInfo.token);
        StartCoroutine(UnityWebRequest_Tool.HttpPost(SetMealMessageConfig.URL, _wWW, new SetMealMessageConfig.CallBack()));
        StartCoroutine(UnityWebRequest_Tool.HttpPost(GetUserInfoConfig.URL,_wWW,new GetUserInfoConfig.CallBack()));
    }
}

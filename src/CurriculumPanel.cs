/*
 * Drives a course screen. Awake finds its child UI by hierarchy path and wires four buttons, and
 * OnDestroy unwires them. Callers push data in through SetTaskbar, SetCurriculumPanel and
 * SetTipErrorPanel, and SetTaskbar may arm a countdown that Update redraws every frame. The start
 * button reads the shared CurriculumManager data and branches on the user's today-train status: it
 * posts a begin-training request, loads a video or game scene, or shows a tip.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CurriculumPanel : MonoBehaviour
{
    private Transform TipError;
    private Text Text_state, Text_train, Text_Conext, Text_StartTrian;
    private Button Button_return, Button_refresh, Button_TipReturn, Button_StartTrian;
    private ScrollLoopController scroll;
    private Transform Content;
    private List<string> scrollList = new List<string>();
    /// <summary>
    /// Every path below must exist under this object, because the handlers rely on these lookups.
    /// </summary>
    private void Awake()
    {
        scroll = transform.Find("ScrollView").GetComponent<ScrollLoopController>();
        Content = transform.Find("ScrollView/Viewport/Content");
        TipError = transform.Find("TipError");
        Text_state = transform.Find("Image_state/Text_state").GetComponent<Text>();
        Text_train = transform.Find("Image_state/Text_train").GetComponent<Text>();
        Text_Conext = TipError.Find("Tip/Text_Conext").GetComponent<Text>();
        Text_StartTrian = TipError.Find("Tip/Button_StartTrian/Text_StartTrian").GetComponent<Text>();
        Button_return = transform.Find("Button_return").GetComponent<Button>();
        Button_refresh = transform.Find("Button_refresh").GetComponent<Button>();
        Button_TipReturn = TipError.Find("Tip/Button_TipReturn").GetComponent<Button>();
        Button_StartTrian = TipError.Find("Tip/Button_StartTrian").GetComponent<Button>();

        Button_return.onClick.AddListener(Button_returnOnClick);
        Button_refresh.onClick.AddListener(Button_refreshOnClick);
        Button_TipReturn.onClick.AddListener(Button_TipReturnOnClick);
        Button_StartTrian.onClick.AddListener(Button_StartTrianOnClick);
    }

    /// <summary>
    /// Removes exactly the four listeners Awake added.
    /// </summary>
    private void OnDestroy()
    {
        Button_return.onClick.RemoveListener(Button_returnOnClick);
        Button_refresh.onClick.RemoveListener(Button_refreshOnClick);
        Button_TipReturn.onClick.RemoveListener(Button_TipReturnOnClick);
        Button_StartTrian.onClick.RemoveListener(Button_StartTrianOnClick);
    }

    /// <summary>
    /// 点击返回      
    /// </summary>
    private void Button_returnOnClick()
    {
        SceneManager.LoadSceneAsync("HomePage");
    }
    /// <summary>
    /// 点击刷新      
    /// </summary>
    private void Button_refreshOnClick()
    {
        MonoSingleton<TipPerfabManager>.Instance.TipError("刷新界面");
        StartCoroutine(LoadScene());
    }
    private IEnumerator LoadScene()
    {
        yield return new WaitForSeconds(1f);
        AsyncOperation async = SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().name);
        async.allowSceneActivation = false;
        while (!async.isDone)
        {
            // Activation is switched back on in the first loop pass, so the reload finishes as
            // soon as loading does; the loop only yields one frame at a time until isDone.
            async.allowSceneActivation = true;
            yield return null;
        }
    }
    /// <summary>
    /// 点击提示返回
    /// </summary>
    private void Button_TipReturnOnClick()
    {
        TipError.gameObject.SetActive(false);
    }
    /// <summary>
    /// Maps todayTrainStatus "1" to "4" to a status label, and any other value leaves the label
    /// empty. Statuses "1" and "4" show a fixed total at once, while "2" and "3" only arm the
    /// Update countdown. Text_train is cleared first so that an earlier total does not linger.
    /// </summary>
    public void SetTaskbar(GetUserInfoConfig.UserInfo userInfo, SetMealMessageConfig.UserInfo info)
    {
        Text_train.text = "";
        string str = "";
        switch (userInfo.todayTrainStatus)
        {
            case "1":
                str = "今日未训练";
                if (info.roundTime != null)
                    Text_train.text = "总训练时间：" + PC_Tool.GetSecondTrianTimeSecond(float.Parse(info.roundTime));
                break;
            case "2":
                str = "正在训练中";
                if (info.roundTime != null)
                {
                    content = "训练进行时间:";
                    // roundTime is treated as milliseconds and turned into a deadline on the
                    // Time.time clock. For example, "90000" at Time.time 10 gives allTime 100,
                    // which is 90 s from now.
                    allTime = float.Parse(info.roundTime) / 1000 + Time.time;
                    IsTime = true;
                }
                break;
            case "3":
                str = "今日已训练";
                if (userInfo.remainingTime != null)
                {
                    content = "距离下次训练:";
                    allTime = float.Parse(userInfo.remainingTime) / 1000 + Time.time;
                    IsTime = true;
                }
                break;
            case "4":
                str = "训练已暂停";
                if (info.roundTime != null)
                    Text_train.text = "总剩余时间：" + PC_Tool.GetSecondTrianTimeSecond(float.Parse(info.roundTime));
                break;
        }
        Text_state.text = str;
    }
    /// <summary>
    /// 点击开始训练      
    /// </summary>
    private void Button_StartTrianOnClick()
    {
        // The form is built before the switch from the first course's cid and the current
        // checkpoint, and both posting branches reuse it.
        var w = PlanBeginTrainConfig.CallWWWForm(LoginConfig.userInfo.uid, MonoSingleton<CurriculumManager>.Instance.setMealMessageConfig.courseList[0].cid,
            LoginConfig.userInfo.token, MonoSingleton<CurriculumManager>.Instance.setMealMessageConfig.currentCheckpoint);
        switch (MonoSingleton<CurriculumManager>.Instance.getUserInfoConfig.todayTrainStatus)
        {
            case "1":
                StartCoroutine(UnityWebRequest_Tool.HttpPost(PlanBeginTrainConfig.URL, w, new PlanBeginTrainConfig.CallBack()));
                break;
            case "2":
                // currentCheckpoint is parsed as an index into courseList, and a course with no
                // gameDifficutly goes to the video scene.
                if (MonoSingleton<CurriculumManager>.Instance.setMealMessageConfig.courseList[int.Parse(MonoSingleton<CurriculumManager>.Instance.setMealMessageConfig.currentCheckpoint)].gameDifficutly == null)
                {
                    SceneManager.LoadScene("VideoPlay");
                    return;
                }
                else
                {
                    // The game scene loads only when ReceiveData returns true; otherwise the click
                    // does nothing. The scene name and game id come from the static
                    // CurrentCourseList at CurrentIndex, not from courseList.
                    if (GameConfigDate.ReceiveData())
                    {
                        var gameName = SetMealMessageConfig.CurrentCourseList[SetMealMessageConfig.CurrentIndex].gameName;
                        SceneManager.LoadScene(gameName);
                        PlayerPrefs_Tool.BestScoreInit(gameName);
                        Singleton<PlayerDatManager>.GetInstance().InitGameDate(SetMealMessageConfig.CurrentCourseList[SetMealMessageConfig.CurrentIndex].gId);
                    }
                }
                break;
            case "3":
                MonoSingleton<TipPerfabManager>.Instance.TipError("今日训练已结束,请明天再来!");
                break;
            case "4":
                StartCoroutine(UnityWebRequest_Tool.HttpPost(PlanBeginTrainConfig.URL, w, new PlanBeginTrainConfig.CallBack()));
                break;
            default:
                MonoSingleton<TipPerfabManager>.Instance.TipError("数据状态错误,请联系老师");
                break;
        }

    }
    /// <summary>
    /// Countdown state shared by SetTaskbar, which arms it, and Update, which consumes it. allTime
    /// is an absolute Time.time deadline in seconds.
    /// </summary>
    bool IsTime = false;
    public float allTime;
    public float countTime;
    string content;
    private void Update()
    {
        if (IsTime)
        {
            countTime = allTime - Time.time;
            // CeilToInt rounds up, so 0.2 s left still shows 1.
            Text_train.text = content + PC_Tool.GetSecondTrianTimeSecond(Mathf.CeilToInt(countTime));
            // On expiry the countdown stops and the text is cleared in the same frame, so a new
            // countdown needs another SetTaskbar call.
            if (countTime <= 0)
            {
                countTime = 0;
                IsTime = false;
                Text_train.text = null;
            }

        }
    }
    /// <summary>
    /// Uses integer division to build (currentSencod + 10) / 59 + 1 scroll entries. currentSencod
    /// 48 gives 1 entry, 50 gives 2 and 108 gives 3. The content is then tweened over one second to
    /// x = -130 × currentSencod, for example -390 for 3.
    /// </summary>
    public void SetCurriculumPanel(SetMealMessageConfig.UserInfo userInfo)
    {
        scrollList.Clear();
        int currentIndex = int.Parse(userInfo.currentSencod);
        for (int i = (currentIndex + 10) / 59, j = 0; j < i + 1; j++)
        {
            scrollList.Add(j.ToString());
        }
        scroll.initWithData(scrollList);
        Content.DOLocalMoveX(-130 * currentIndex, 1);
    }
    /// <summary>
    /// The overlay stays visible until Button_TipReturn hides it.
    /// </summary>
    public void SetTipErrorPanel(string Text_Conext, string Text_StartTrian)
    {
        TipError.gameObject.SetActive(true);
        this.Text_Conext.text = Text_Conext;
        this.Text_StartTrian.text = Text_StartTrian;
    }
}

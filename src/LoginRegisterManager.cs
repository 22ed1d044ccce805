/*
 * Scene singleton for the login/register screen. It finds its three panels under its own
 * transform, switches between them, and loads sound clips from streaming assets. It also runs a
 * 60-second countdown on a verification-code button: RestCode starts it, Update ticks it down, and
 * InitCode restores the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoginRegisterManager : MonoSingleton<LoginRegisterManager>
{

    public Color NowColor { get; set; }
    public Color OldColor { get; set; }
    /// <summary>
    /// The colours are set before base.Awake. The panels are looked up by the exact child names
    /// LoginPanel, RegisterPanel and ResetPanel; if a child is missing, Find returns null and the
    /// GetComponent call on it throws.
    /// </summary>
    protected override void Awake()
    {
        OldColor = PC_Tool.SetColor(196, 176, 146, 255);
        NowColor = PC_Tool.SetColor(255, 134, 69, 255);

        base.Awake();
        LoginPanel = transform.Find("LoginPanel").GetComponent<LoginPanel>();
        RegisterPanel = transform.Find("RegisterPanel").GetComponent<RegisterPanel>();
        ResetPanel = transform.Find("ResetPanel").GetComponent<ResetPanel>();
        SMaudioSource = GetComponent<AudioSource>();
    }
    public Sprite ShowCodeSprite;
    public Sprite HidCodeSprite;

    /// <summary>
    /// The name is appended to the streaming-assets sound path, and a coroutine loads that clip
    /// into the AudioSource taken in Awake.
    /// </summary>
    public void PlaySMAudio(string name)
    {
        string url = ResourceConst.StreamingAssetsPath.SOUDMUSIC;

        StartCoroutine(StreamingAssets_Tool.LoadAudioClip(url + name, SMaudioSource));
    }



    #region 面板
    private LoginPanel LoginPanel;
    private RegisterPanel RegisterPanel;
    private ResetPanel ResetPanel;
    /// <summary>
    /// 打开 重置密码 面板
    /// </summary>
    public void OpenResetPanel()
    {
        ResetPanel.gameObject.SetActive(true);
    }
    /// <summary>
    /// 打开 注册 面板
    /// </summary>
    public void OpenRegisterPanel()
    {
        RegisterPanel.gameObject.SetActive(true);
    }
    /// <summary>
    /// 打开 登录 面板
    /// </summary>
    public void OpenLoginPanel()
    {
        LoginPanel.gameObject.SetActive(true);
        ResetPanel.gameObject.SetActive(false);
        RegisterPanel.gameObject.SetActive(false);
    }
    #endregion

    #region 验证码
    public string[] QRURL =
    {
        "https://www.baidu.com/",
        "https://www.jianshu.com/",
        "https://www.aliyun.com/?utm_content=se_1000301881/",
        "https://cloud.tencent.com/?fromSource=gwzcw.234976.234976.234976"
    };

    /// <summary>
    /// Seconds left in the code cooldown; it is set back to 60 both when a countdown starts and
    /// when it ends.
    /// </summary>
    private float codeTimer = 60;
    private bool isRestCode;
    private Button Btu_Code;
    private Text Txt_code;

    private AudioSource SMaudioSource;

    /// <summary>
    /// Keeps the button and label so Update can write the remaining seconds into them. Calling this
    /// again restarts the count from 60 on the newly given button.
    /// </summary>
    public void RestCode(Button Btu_Code, Text Txt_code)
    {

        this.Btu_Code = Btu_Code;
        this.Txt_code = Txt_code;
        isRestCode = true;
        codeTimer = 60;
        Btu_Code.interactable = false;
    }
    /// <summary>
    /// Has no effect unless a countdown is running. Otherwise it re-enables the button, restores
    /// the label text and stops the countdown.
    /// </summary>
    public void InitCode()
    {
        if (isRestCode)
        {
            Btu_Code.interactable = true;
            Txt_code.text = "验证码";
            isRestCode = false;
            codeTimer = 60;
        }
    }
    /// <summary>
    /// The label shows the remaining seconds rounded up, so 59.2 shows 60 and 0.4 shows 1. Once the
    /// timer drops to 0 or below, InitCode restores the button.
    /// </summary>
    private void Update()
    {
        if (isRestCode)
        {
            codeTimer -= Time.deltaTime;
            Txt_code.text = Mathf.CeilToInt(codeTimer).ToString();
            if (codeTimer <= 0)
            {
                InitCode();
            }
        }
    }
    #endregion
}

/*
 * Runs the reset-password panel. Awake looks up every child control by fixed path and wires the
 * button and input listeners. Init clears the form back to hidden passwords and default label
 * colors, on Start and again whenever the panel is disabled. The code button checks the phone
 * number, starts a countdown on itself and posts a code request. The confirm button checks phone,
 * code and both passwords in order, stops at the first failure, and posts the reset. Colors,
 * sprites, audio and the countdown come from the LoginRegisterManager singleton, and error tips
 * come from TipPerfabManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResetPanel : MonoBehaviour
{
    #region 基础变量成员
    /// <summary>
    /// 重置密码预设体
    /// </summary>
    private Transform Reset;
    /// <summary>
    /// 密码说明预设体
    /// </summary>
    private Transform Introduce;
    /// <summary>
    /// 输入框父物体
    /// </summary>
    private Transform InputFieldManager;
    /// <summary>
    /// 完成密码说明 二维码父物体
    /// </summary>
    private Transform Image_Code;
    /// <summary>
    /// 验证码按钮
    /// </summary>
    private Button Button_Code;
    /// <summary>
    /// 确定按钮
    /// </summary>
    private Button Button_Log;
    /// <summary>
    /// 查看密码说明
    /// </summary>
    private Button Button_Know;
    /// <summary>
    /// 密码可视按钮
    /// </summary>
    private Button Button_Password1;
    /// <summary>
    /// 密码可视按钮
    /// </summary>
    private Button Button_Password2;
    /// <summary>
    /// 返回按钮
    /// </summary>
    private Button Button_Return;
    /// <summary>
    /// 账号输入框
    /// </summary>
    private InputField InputField_Account;
    /// <summary>
    /// 验证码输入框
    /// </summary>
    private InputField InputField_Code;
    /// <summary>
    /// 密码输入框
    /// </summary>
    private InputField InputField_Password1;
    /// <summary>
    /// 密码输入框
    /// </summary>
    private InputField InputField_Password2;
    /// <summary>
    /// 按钮1图像
    /// </summary>
    private Image Image_Password1;
    /// <summary>
    /// 按钮2 图像
    /// </summary>
    private Image Image_Password2;
    //输入框文字
    /// <summary>
    /// 账号
    /// </summary>
    private Text Text_Account, Text_Password1, Text_Code, Text_Password2, Txt_BtuCode;
    //二维码
    /// <summary>
    /// 二维码图片
    /// </summary>
    private RawImage Image_QRCode1, Image_QRCode2, Image_QRCode3, Image_QRCode4;

    /// <summary>
    /// 密码可视
    /// </summary>
    private bool IsPassword1 = false,IsPassword2=false;

    /// <summary>
    /// 是否是得到验证码面板
    /// </summary>
    private bool IsImageCode = false;
    #endregion

    #region 基础方法成员
    /// <summary>
    /// Every path below is tied to the prefab hierarchy; if a child is missing, Find returns null
    /// and the GetComponent call after it throws, so a renamed child breaks the whole panel at
    /// load.
    /// </summary>
    private void Awake()
    {
        //初始化变量
        Reset = transform.Find("Reset");
        Introduce = transform.Find("Introduce");
        // Image_Code hangs under Introduce while InputFieldManager hangs under Reset, so both
        // parents must be resolved before their children.
        Image_Code = Introduce.Find("Image_Code");
        InputFieldManager = Reset.Find("InputFieldManager");

        // Button_Code sits beside the code field inside the same InputField_Code container.
        Button_Code = InputFieldManager.Find("InputField_Code/Button_Code").GetComponent<Button>();
        Button_Password1 = InputFieldManager.Find("InputField_Password1/Button_Password1").GetComponent<Button>();
        Button_Password2 = InputFieldManager.Find("InputField_Password2/Button_Password2").GetComponent<Button>();
        Button_Log = Reset.Find("Button_Log").GetComponent<Button>();
        Button_Know = Introduce.Find("Button_Know").GetComponent<Button>();
        Button_Return = transform.Find("Button_Return").GetComponent<Button>();

        InputField_Account = InputFieldManager.Find("InputField_Account").GetComponent<InputField>();
        // The code input is nested one level below a container with the same name, hence the
        // doubled path segment.
        InputField_Code = InputFieldManager.Find("InputField_Code/InputField_Code").GetComponent<InputField>();
        InputField_Password1 = InputFieldManager.Find("InputField_Password1").GetComponent<InputField>();
        InputField_Password2 = InputFieldManager.Find("InputField_Password2").GetComponent<InputField>();
        // The images come from the eye buttons themselves, so swapping their sprite changes the
        // button's icon.
        Image_Password1 = Button_Password1.GetComponent<Image>();
        Image_Password2 = Button_Password2.GetComponent<Image>();

        Text_Account = InputFieldManager.Find("InputField_Account/Title").GetComponent<Text>();
        Text_Code = InputFieldManager.Find("InputField_Code/InputField_Code/Title").GetComponent<Text>();
        Text_Password1 = InputFieldManager.Find("InputField_Password1/Title").GetComponent<Text>();
        Text_Password2 = InputFieldManager.Find("InputField_Password2/Title").GetComponent<Text>();
        // The label inside the code button is handed to RestCode together with the button when a
        // code is requested.
        Txt_BtuCode = InputFieldManager.Find("InputField_Code/Button_Code/Text").GetComponent<Text>();

        //二维码
        Image_QRCode1 = Image_Code.Find("QRCodeManager/Image_Bg1/Image_QRCode").GetComponent<RawImage>();
        Image_QRCode2 = Image_Code.Find("QRCodeManager/Image_Bg2/Image_QRCode").GetComponent<RawImage>();
        Image_QRCode3 = Image_Code.Find("QRCodeManager/Image_Bg3/Image_QRCode").GetComponent<RawImage>();
        Image_QRCode4 = Image_Code.Find("QRCodeManager/Image_Bg4/Image_QRCode").GetComponent<RawImage>();

        //为按钮添加监听器
        Button_Code.onClick.AddListener(Button_CodeOnClick);
        Button_Password1.onClick.AddListener(Button_Password1OnClick);
        Button_Password2.onClick.AddListener(Button_Password2OnClick);
        Button_Log.onClick.AddListener(Button_LogOnClick);
        Button_Know.onClick.AddListener(Button_KnowOnClick);
        Button_Return.onClick.AddListener(Button_ReturnOnClick);
        // Each input field gets a matched pair of listeners: typing tints its title with NowColor,
        // and finishing the edit returns it to OldColor.
        InputField_Account.onValueChanged.AddListener(OnValueChangedInputField_Account);
        InputField_Account.onEndEdit.AddListener(OnEndEditInputField_Account);
        InputField_Code.onValueChanged.AddListener(OnValueChangedInputField_Code);
        InputField_Code.onEndEdit.AddListener(OnEndEditInputField_Code);
        InputField_Password1.onValueChanged.AddListener(OnValueChangedInputField_Password1);
        InputField_Password1.onEndEdit.AddListener(OnEndEditInputField_Password1);
        InputField_Password2.onValueChanged.AddListener(OnValueChangedInputField_Password2);
        InputField_Password2.onEndEdit.AddListener(OnEndEditInputField_Password2);
    }
    // Start is called before the first frame update
    void Start()
    {
        // Start and OnDisable both call Init, so the form is reset on first show and every time
        // the panel is hidden, including by the return button.
        Init();
    }

    private void OnDisable()
    {
        Init();
    }

    /// <summary>
    /// Removes every listener added in Awake, one for one.
    /// </summary>
    private void OnDestroy()
    {
        //移除监听器
        Button_Code.onClick.RemoveListener(Button_CodeOnClick);
        Button_Password1.onClick.RemoveListener(Button_Password1OnClick);
        Button_Password2.onClick.RemoveListener(Button_Password2OnClick);
        Button_Log.onClick.RemoveListener(Button_LogOnClick);
        Button_Know.onClick.RemoveListener(Button_KnowOnClick);
        Button_Return.onClick.RemoveListener(Button_ReturnOnClick);
        InputField_Account.onValueChanged.RemoveListener(OnValueChangedInputField_Account);
        InputField_Account.onEndEdit.RemoveListener(OnEndEditInputField_Account);
        InputField_Code.onValueChanged.RemoveListener(OnValueChangedInputField_Code);
        InputField_Code.onEndEdit.RemoveListener(OnEndEditInputField_Code);
        InputField_Password1.onValueChanged.RemoveListener(OnValueChangedInputField_Password1);
        InputField_Password1.onEndEdit.RemoveListener(OnEndEditInputField_Password1);
        InputField_Password2.onValueChanged.RemoveListener(OnValueChangedInputField_Password2);
        InputField_Password2.onEndEdit.RemoveListener(OnEndEditInputField_Password2);
    }
    #endregion

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        //开始启动
        MonoSingleton<LoginRegisterManager>.Instance.InitCode();

        //一些按钮都是隐藏操作的，只有当整个面板都启动的时候才是正常状态
        Image_Code.gameObject.SetActive(false);

        //清空输入框
        InputField_Account.text = null;
        InputField_Code.text = null;
        InputField_Password1.text = null;
        InputField_Password2.text = null;

        //字体颜色为老颜色
        Text_Account.color = MonoSingleton<LoginRegisterManager>.Instance.OldColor;
        Text_Password1.color = MonoSingleton<LoginRegisterManager>.Instance.OldColor;
        Text_Password2.color = MonoSingleton<LoginRegisterManager>.Instance.OldColor;
        Text_Code.color = MonoSingleton<LoginRegisterManager>.Instance.OldColor;

        // Sprites, content types and the two flags are reset together; they must stay in step so
        // that the next eye click switches to visible text.
        Image_Password1.sprite = MonoSingleton<LoginRegisterManager>.Instance.HidCodeSprite;
        Image_Password2.sprite = MonoSingleton<LoginRegisterManager>.Instance.HidCodeSprite;
        InputField_Password1.contentType = InputField.ContentType.Password;
        InputField_Password2.contentType = InputField.ContentType.Password;
        IsPassword1 = false;
        IsPassword2 = false;
    }

    #region 输入框监听
    private void OnValueChangedInputField_Account(string arg0)
    {
        Text_Account.color = MonoSingleton<LoginRegisterManager>.Instance.NowColor;
    }

    private void OnValueChangedInputField_Code(string arg0)
    {
        Text_Code.color = MonoSingleton<LoginRegisterManager>.Instance.NowColor;
    }

    private void OnValueChangedInputField_Password1(string arg0)
    {
        Text_Password1.color = MonoSingleton<LoginRegisterManager>.Instance.NowColor;
    }
    private void OnValueChangedInputField_Password2(string arg0)
    {
        Text_Password2.color = MonoSingleton<LoginRegisterManager>.Instance.NowColor;
    }

    private void OnEndEditInputField_Account(string arg0)
    {
        Text_Account.color = MonoSingleton<LoginRegisterManager>.Instance.OldColor;
    }

    private void OnEndEditInputField_Code(string arg0)
    {
        Text_Code.color = MonoSingleton<LoginRegisterManager>.Instance.OldColor;
    }

    private void OnEndEditInputField_Password1(string arg0)
    {
        Text_Password1.color = MonoSingleton<LoginRegisterManager>.Instance.OldColor;
    }

    private void OnEndEditInputField_Password2(string arg0)
    {
        Text_Password2.color = MonoSingleton<LoginRegisterManager>.Instance.OldColor;
    }
    #endregion

    /// <summary>
    /// Only plays the click sound and shows a not-yet-available tip; it does not switch any panel.
    /// </summary>
    private void Button_KnowOnClick()
    {

        MonoSingleton<LoginRegisterManager>.Instance.PlaySMAudio("ButtonClick");
        MonoSingleton<TipPerfabManager>.Instance.TipError("此功能暂未开放，敬请期待！");
    }

    /// <summary>
    /// 返回
    /// </summary>
    private void Button_ReturnOnClick()
    {
        // Disabling this object first triggers OnDisable and therefore Init, so the form is
        // already cleared when the login panel opens.
        MonoSingleton<LoginRegisterManager>.Instance.PlaySMAudio("ButtonClick");
        gameObject.SetActive(false);
        MonoSingleton<LoginRegisterManager>.Instance.OpenLoginPanel();
    }

    /// <summary>
    /// 获取验证码按钮
    /// </summary>
    private void Button_CodeOnClick()
    {
        // The click sound plays whether or not the number is then accepted.
        Debug.Log("点击验证码按钮");
        MonoSingleton<LoginRegisterManager>.Instance.PlaySMAudio("ButtonClick");

        //预留变量(用来判断是否失败)
        bool isAccount = false;

        //判断账户是否正确
        if (InputField_Account.text == null || InputField_Account.text == "")
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("手机号不能为空");
        }
        else
        {
            // isAccount stays false for an empty field, so both the empty case and a number
            // rejected by PC_Tool.IsPhoneNumber reach the same early return below.
            isAccount = PC_Tool.IsPhoneNumber(InputField_Account.text);
        }

        //判断布尔变量
        if (isAccount == false)
        {
            return;
        }

        //开始倒计时
        MonoSingleton<LoginRegisterManager>.Instance.RestCode(Button_Code, Txt_BtuCode);
        //请求服务器发送验证码
        WWWForm wWW = CodeConfig.CallWWWForm(InputField_Account.text, "1");
        // The form carries the account text and the fixed value "1"; the reply is handled by a
        // CodeConfig.LogInCallBack instance.
        StartCoroutine(UnityWebRequest_Tool.HttpPost(CodeConfig.URL, wWW, new CodeConfig.LogInCallBack()));
    }

    /// <summary>
    /// 查看密码按钮1
    /// </summary>
    private void Button_Password1OnClick()
    {
        Debug.Log("确认按钮");
        MonoSingleton<LoginRegisterManager>.Instance.PlaySMAudio("ButtonClick");

        // true means the text is shown in Alphanumeric mode, false means it is masked in Password
        // mode.
        IsPassword1 = !IsPassword1;
        if (IsPassword1)
        {
            Image_Password1.sprite = MonoSingleton<LoginRegisterManager>.Instance.ShowCodeSprite;
            InputField_Password1.contentType = InputField.ContentType.Alphanumeric;
        }
        else
        {
            Image_Password1.sprite = MonoSingleton<LoginRegisterManager>.Instance.HidCodeSprite;
            InputField_Password1.contentType = InputField.ContentType.Password;
        }
        //解决输入框内文字变成小黑点的BUG
        InputField_Password1.enabled = false;
        // Same disable and enable step as for the first field, so the new content type applies to
        // text already typed.
        InputField_Password1.enabled = true;
    }

    /// <summary>
    /// 查看密码按钮2
    /// </summary>
    private void Button_Password2OnClick()
    {
        Debug.Log("再次确认按钮");
        MonoSingleton<LoginRegisterManager>.Instance.PlaySMAudio("ButtonClick");

        IsPassword2 = !IsPassword2;
        if (IsPassword2)
        {
            Image_Password2.sprite = MonoSingleton<LoginRegisterManager>.Instance.ShowCodeSprite;
            InputField_Password2.contentType = InputField.ContentType.Alphanumeric;
        }
        else
        {
            Image_Password2.sprite = MonoSingleton<LoginRegisterManager>.Instance.HidCodeSprite;
            InputField_Password2.contentType = InputField.ContentType.Password;
        }
        //解决输入框内文字变成小黑点的BUG
        InputField_Password2.enabled = false;
        // Both fields get the same refresh; each toggle affects only its own field and flag.
        InputField_Password2.enabled = true;
    }
    /// <summary>
    /// 确定重置密码按钮
    /// </summary>
    private void Button_LogOnClick()
    {
        // The flags start false, so any check that is empty or rejected ends at its return; checks
        // run in the fixed order account, code, first password, second password, and later ones
        // are not reached.
        MonoSingleton<LoginRegisterManager>.Instance.PlaySMAudio("ButtonClick");

        //预留变量
        bool isAccount = false, isCode = false, isPassword1 = false, isPassword2 = false;

        //判断账户
        if (InputField_Account.text == null || InputField_Account.text == "")
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("手机号不能为空");
        }
        else
        {
            isAccount = PC_Tool.IsPhoneNumber(InputField_Account.text);
        }

        //判断布尔变量
        if (isAccount == false)
        {
            return;
        }

        //判断验证码
        if (InputField_Code.text == null || InputField_Code.text == "")
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("验证码不能为空");
        }
        else
        {
            // PC_Tool.IsCode alone decides whether a non-empty code is accepted.
            isCode = PC_Tool.IsCode(InputField_Code.text);
        }

        //判断布尔变量
        if (isCode == false)
        {
            return;
        }

        //判断第一个密码
        if (InputField_Password1.text == null || InputField_Password1.text == "")
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("密码不能为空");
        }
        else
        {
            // The first password must pass PC_Tool.IsPassword before the second one is looked at.
            isPassword1 = PC_Tool.IsPassword(InputField_Password1.text);
        }

        //判断布尔变量
        if (isPassword1 == false)
        {
            return;
        }

        //判断第二个密码
        if (InputField_Password2.text == null || InputField_Password2.text == "")
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("密码不能为空");
        }
        else
        {
            isPassword2 = PC_Tool.IsPassword(InputField_Password2.text);
            // A mismatch overrides the format result: "abc123" against "abc124" shows the mismatch
            // tip and forces isPassword2 to false, even if IsPassword accepted it.
            if (InputField_Password2.text != InputField_Password1.text)
            {
                MonoSingleton<TipPerfabManager>.Instance.TipError("两次密码不正确");
                isPassword2 = false;
            }
        }
        //判断布尔变量
        if (isPassword2 == false)
        {
            return;
        }
        // The second password is sent; by this point it equals the first. The form holds account,
        // code and password, and the reply goes to a PasswordConfig.LogInCallBack.
        WWWForm wWW = PasswordConfig.CallWWWForm(InputField_Account.text, InputField_Code.text, InputField_Password2.text);
        StartCoroutine(UnityWebRequest_Tool.HttpPost(PasswordConfig.URL, wWW, new PasswordConfig.LogInCallBack()));

    }
}

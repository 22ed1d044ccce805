/*
 * Runs the registration screen: it resolves its widgets by hierarchy path, requests a verification
 * code for a phone number, toggles visibility on two password fields, opens and closes a
 * user-agreement overlay, and posts a registration form once every check passes. Init resets the
 * fields, title colors, password masking, agreement toggle and the manager's code state. It runs
 * at Start and whenever the panel is disabled, so returning to login leaves a fresh form.
 * IsPassword1 and IsPassword2 must stay in step with the sprite and content type of their fields,
 * and Init and the two toggle handlers keep them together.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Networking;
using UnityEngine.EventSystems;

public class RegisterPanel : MonoBehaviour
{

    private Transform Register;
    private Transform Introduce;
    private Transform InputFieldManager;

    private Transform Image_Code;

    private Transform UserAgreement;

    private Button Button_Code;
    private Button Button_Label;
    private Button Button_Log;
    private Button Button_Know;
    private Button Button_Password1;
    private Button Button_Password2;
    private Button Button_Return;
    private Button Button_UserReturn;

    private InputField InputField_Account;
    private InputField InputField_Code;
    private InputField InputField_Password1;
    private InputField InputField_Password2;

    private Image Image_Password1;
    private Image Image_Password2;

    private Text Text_Account;
    private Text Text_Password1;
    private Text Text_Code;
    private Text Text_Password2;

    private Text Txt_BtuCode;

    private Toggle Toggle;

    private RawImage Image_QRCode1;
    private RawImage Image_QRCode2;
    private RawImage Image_QRCode3;
    private RawImage Image_QRCode4;


    /// <summary>
    /// True while the matching password field shows plain text; its eye button flips it and Init
    /// resets it to false.
    /// </summary>
    private bool IsPassword1;
    private bool IsPassword2;
    private bool IsImageCode;


    /// <summary>
    /// Find calls run so that each parent is resolved before its children; a path that no longer
    /// matches the hierarchy makes Find return null and the next member access throw.
    /// </summary>
    private void Awake()
    {
        Register = transform.Find("Register");
        Introduce = transform.Find("Introduce");
        UserAgreement = transform.Find("UserAgreement");

        Image_Code = Introduce.Find("Image_Code");

        InputFieldManager = Register.Find("InputFieldManager");
        Button_Code = InputFieldManager.Find("InputField_Code/Button_Code").GetComponent<Button>();
        Button_Label = Register.Find("Toggle/Button_Label").GetComponent<Button>();
        Button_Password1 = InputFieldManager.Find("InputField_Password1/Button_Password1").GetComponent<Button>();
        Button_Password2 = InputFieldManager.Find("InputField_Password2/Button_Password2").GetComponent<Button>();
        Button_Log = Register.Find("Button_Log").GetComponent<Button>();
        Button_Know = Introduce.Find("Button_Know").GetComponent<Button>();
        Button_Return = transform.Find("Button_Return").GetComponent<Button>();
        Button_UserReturn = UserAgreement.Find("Button_UserReturn").GetComponent<Button>();

        InputField_Account = InputFieldManager.Find("InputField_Account").GetComponent<InputField>();
        // The code input sits one level below a container of the same name that also holds
        // Button_Code, so both paths share the InputField_Code prefix.
        InputField_Code = InputFieldManager.Find("InputField_Code/InputField_Code").GetComponent<InputField>();
        InputField_Password1 = InputFieldManager.Find("InputField_Password1").GetComponent<InputField>();
        InputField_Password2 = InputFieldManager.Find("InputField_Password2").GetComponent<InputField>();


        // The eye icons are the Image components on the toggle buttons themselves, so swapping
        // their sprite changes the button's look.
        Image_Password1 = Button_Password1.GetComponent<Image>();
        Image_Password2 = Button_Password2.GetComponent<Image>();


        Text_Account = InputFieldManager.Find("InputField_Account/Title").GetComponent<Text>();
        Text_Code = InputFieldManager.Find("InputField_Code/InputField_Code/Title").GetComponent<Text>();
        Text_Password1 = InputFieldManager.Find("InputField_Password1/Title").GetComponent<Text>();
        Text_Password2 = InputFieldManager.Find("InputField_Password2/Title").GetComponent<Text>();


        Txt_BtuCode = InputFieldManager.Find("InputField_Code/Button_Code/Text").GetComponent<Text>();
        Toggle = Register.Find("Toggle").GetComponent<Toggle>();



        Image_QRCode1 = Image_Code.Find("QRCodeManager/Image_Bg1/Image_QRCode").GetComponent<RawImage>();
        Image_QRCode2 = Image_Code.Find("QRCodeManager/Image_Bg2/Image_QRCode").GetComponent<RawImage>();
        Image_QRCode3 = Image_Code.Find("QRCodeManager/Image_Bg3/Image_QRCode").GetComponent<RawImage>();
        Image_QRCode4 = Image_Code.Find("QRCodeManager/Image_Bg4/Image_QRCode").GetComponent<RawImage>();



        // Every listener here is removed with the same method reference in OnDestroy, so an added
        // handler needs a matching removal there.
        Button_Code.onClick.AddListener(Button_CodeOnClick);
        Button_Label.onClick.AddListener(Button_LabelOnClick);
        Button_Password1.onClick.AddListener(Button_Password1OnClick);
        Button_Password2.onClick.AddListener(Button_Password2OnClick);
        Button_Log.onClick.AddListener(Button_LogOnClick);
        Button_Know.onClick.AddListener(Button_KnowOnClick);
        Button_Return.onClick.AddListener(Button_ReturnOnClick);
        Button_UserReturn.onClick.AddListener(Button_UserReturnOnClick);

        InputField_Account.onValueChanged.AddListener(OnValueChangedInputField_Account);
        InputField_Account.onEndEdit.AddListener(OnEndEditInputField_Account);
        InputField_Code.onValueChanged.AddListener(OnValueChangedInputField_Code);
        InputField_Code.onEndEdit.AddListener(OnEndEditInputField_Code);
        InputField_Password1.onValueChanged.AddListener(OnValueChangedInputField_Password1);
        InputField_Password1.onEndEdit.AddListener(OnEndEditInputField_Password1);
        InputField_Password2.onValueChanged.AddListener(OnValueChangedInputField_Password2);
        InputField_Password2.onEndEdit.AddListener(OnEndEditInputField_Password2);

    }


    private void OnDestroy()
    {
        Button_Code.onClick.RemoveListener(Button_CodeOnClick);
        Button_Label.onClick.RemoveListener(Button_LabelOnClick);
        Button_Password1.onClick.RemoveListener(Button_Password1OnClick);
        Button_Password2.onClick.RemoveListener(Button_Password2OnClick);
        Button_Log.onClick.RemoveListener(Button_LogOnClick);
        Button_Know.onClick.RemoveListener(Button_KnowOnClick);
        Button_Return.onClick.RemoveListener(Button_ReturnOnClick);
        Button_UserReturn.onClick.RemoveListener(Button_UserReturnOnClick);

        InputField_Account.onValueChanged.RemoveListener(OnValueChangedInputField_Account);
        InputField_Account.onEndEdit.RemoveListener(OnEndEditInputField_Account);
        InputField_Code.onValueChanged.RemoveListener(OnValueChangedInputField_Code);
        InputField_Code.onEndEdit.RemoveListener(OnEndEditInputField_Code);
        InputField_Password1.onValueChanged.RemoveListener(OnValueChangedInputField_Password1);
        InputField_Password1.onEndEdit.RemoveListener(OnEndEditInputField_Password1);
        InputField_Password2.onValueChanged.RemoveListener(OnValueChangedInputField_Password2);
        InputField_Password2.onEndEdit.RemoveListener(OnEndEditInputField_Password2);


    }


    private void Start()
    {
        Init();
    }

    /// <summary>
    /// Hiding the panel, as Button_ReturnOnClick does, runs Init, so entered text and an unmasked
    /// password do not carry over to the next showing.
    /// </summary>
    private void OnDisable()
    {
        Init();
    }

    private void Init()
    {
        // Resets the manager's code state on every Start and disable; Button_CodeOnClick passes
        // this panel's code button and its label to the manager through RestCode.
        MonoSingleton<LoginRegisterManager>.Instance.InitCode();


        Image_Code.gameObject.SetActive(false);

        InputField_Account.text = null;
        InputField_Code.text  = null;
        InputField_Password1.text = null;
        InputField_Password2.text = null;

        // Colors are set after the fields are cleared so that any value-changed callback raised by
        // clearing cannot leave a title highlighted.
        Text_Account.color = MonoSingleton<LoginRegisterManager>.Instance.OldColor;
        Text_Password1.color = MonoSingleton<LoginRegisterManager>.Instance.OldColor;
        Text_Password2.color = MonoSingleton<LoginRegisterManager>.Instance.OldColor;
        Text_Code.color = MonoSingleton<LoginRegisterManager>.Instance.OldColor;


        // Sprite, content type and flag are reset together so the next eye click starts from a
        // consistent masked state; the agreement toggle starts checked.
        Image_Password1.sprite = MonoSingleton<LoginRegisterManager>.Instance.HidCodeSprite;
        Image_Password2.sprite = MonoSingleton<LoginRegisterManager>.Instance.HidCodeSprite;
        InputField_Password1.contentType = InputField.ContentType.Password;
        InputField_Password2.contentType = InputField.ContentType.Password;

        Toggle.isOn = true;

        IsPassword1 = false;
        IsPassword2 = false;
    }


    /// <summary>
    /// Each value-changed handler highlights its own title, and the matching end-edit handler below
    /// restores the normal color.
    /// </summary>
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


    private void Button_KnowOnClick()
    {
        MonoSingleton<LoginRegisterManager>.Instance.PlaySMAudio("ButtonClick");

        MonoSingleton<TipPerfabManager>.Instance.TipError("此功能暂未开放，敬请期待！");
    }

    /// <summary>
    /// This object is deactivated first, which runs OnDisable and so Init, before the login panel
    /// opens.
    /// </summary>
    private void Button_ReturnOnClick()
    {
        MonoSingleton<LoginRegisterManager>.Instance.PlaySMAudio("ButtonClick");
        
        gameObject.SetActive(false);

        MonoSingleton<LoginRegisterManager>.Instance.OpenLoginPanel();

        
    }

    /// <summary>
    /// Only the phone number is checked here. An empty field shows a tip and returns; a number that
    /// IsPhoneNumber rejects returns without a tip from this method. In both cases neither RestCode
    /// nor the request runs.
    /// </summary>
    private void Button_CodeOnClick()
    {
        MonoSingleton<LoginRegisterManager>.Instance.PlaySMAudio("ButtonClick");

        //执行的操作：
        //发送获取验证码的请求
        //开始计时

        bool textAccount = false;
        if (InputField_Account.text == null || InputField_Account.text == "")
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("手机号不能为空");
        }
        else
        {
            textAccount = PC_Tool.IsPhoneNumber(InputField_Account.text);
        }

        if (textAccount == false)
        {
            return;
        }
        

        // RestCode receives the button and its label before the request starts, so it runs
        // whatever the request's outcome.
        MonoSingleton<LoginRegisterManager>.Instance.RestCode(Button_Code, Txt_BtuCode);


        // The form carries the raw account text and a fixed "0" argument. The coroutine runs on
        // this component and stops if the panel is deactivated first, and CodeConfig.LogInCallBack
        // handles the reply.
        WWWForm form1 = CodeConfig.CallWWWForm(InputField_Account.text, "0");
        StartCoroutine(UnityWebRequest_Tool.HttpPost(CodeConfig.URL, form1, new CodeConfig.LogInCallBack()));
    }

    /// <summary>
    /// Each click flips IsPassword1 and applies the matching sprite and content type. While the
    /// text is shown, Alphanumeric also limits new input to letters and digits.
    /// </summary>
    private void Button_Password1OnClick()
    {
        MonoSingleton<LoginRegisterManager>.Instance.PlaySMAudio("ButtonClick");

        IsPassword1 = !IsPassword1;

        if (IsPassword1)
        {
            Image_Password1.sprite = MonoSingleton <LoginRegisterManager>.Instance.ShowCodeSprite;
            InputField_Password1.contentType = InputField.ContentType.Alphanumeric;
        }
        else
        {
            Image_Password1.sprite = MonoSingleton<LoginRegisterManager>.Instance.HidCodeSprite;
            InputField_Password1.contentType = InputField.ContentType.Password;
        }

        // Disabling and re-enabling the field runs its enable path again, which redraws the
        // existing text under the new content type instead of waiting for the next edit.
        InputField_Password1.enabled = false;
        InputField_Password1.enabled = true;
    }


    /// <summary>
    /// Same flip as Button_Password1OnClick, for the confirmation field; each field keeps its own
    /// flag, so one can be shown while the other stays masked.
    /// </summary>
    private void Button_Password2OnClick()
    {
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

        InputField_Password2.enabled = false;
        InputField_Password2.enabled = true;
    }


    /// <summary>
    /// Only shows the UserAgreement overlay; Toggle.isOn is not changed here.
    /// </summary>
    private void Button_LabelOnClick()
    {
        Debug.Log("打开协议界面");

        MonoSingleton<LoginRegisterManager>.Instance.PlaySMAudio("ButtonClick");
        
        UserAgreement.gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides the overlay opened by Button_LabelOnClick; no agreement state changes.
    /// </summary>
    private void Button_UserReturnOnClick()
    {
        Debug.Log("关闭协议界面");

        MonoSingleton<LoginRegisterManager>.Instance.PlaySMAudio("ButtonClick");

        UserAgreement.gameObject.SetActive(false);
    }


    /// <summary>
    /// Checks run in a fixed order (account, code, password, confirmation, agreement) and the first
    /// failure returns. An empty field shows its own tip, while a value rejected by a PC_Tool check
    /// returns without a tip from this method.
    /// </summary>
    private void Button_LogOnClick()
    {
        Debug.Log("点击注册按钮");

        MonoSingleton<LoginRegisterManager>.Instance.PlaySMAudio("ButtonClick");



        
        bool textAccount = false;
        bool textCode = false;
        bool textPassword1 = false;
        bool textPassword2 = false;
        //判断账户，四个判断方法：不为空，是手机号，验证码，密码


        if (InputField_Account.text == null || InputField_Account.text == "")
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("手机号不能为空");
        }
        else
        {
            textAccount = PC_Tool.IsPhoneNumber(InputField_Account.text);
        }

        if (textAccount == false)
        {
            return;
        }

        if (InputField_Code.text == null || InputField_Code.text == "")
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("验证码不能为空");
        }
        else
        {
            textCode = PC_Tool.IsCode(InputField_Code.text);
        }

        if (textCode == false)
        {
            return;
        }

        if (InputField_Password1.text == null || InputField_Password1.text == "")
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("密码不能为空");
        }
        else
        {
            textPassword1 = PC_Tool.IsPassword(InputField_Password1.text);
        }

        if (textPassword1 == false)
        {
            return;
        }

        // The confirmation is format-checked and then compared with the first password, and a
        // mismatch overrides a passing format check. If both abc123 and abc124 pass the format
        // check, entering them still shows the mismatch tip and returns. An empty confirmation
        // reuses the first field's empty-password message.
        if (InputField_Password2.text == null || InputField_Password2.text == "")
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("密码不能为空");
        }
        else
        {
            textPassword2 = PC_Tool.IsPassword(InputField_Password2.text);

            if (InputField_Password2.text != InputField_Password1.text)
            {
                MonoSingleton<TipPerfabManager>.Instance.TipError("两次密码不正确");
                textPassword2 = false;
            }
        }

        if (textPassword2 == false)
        {
            return;
        }


        // The agreement is checked only after every field passes; Init turns the toggle on, so
        // this fails only when the user has cleared it.
        if (Toggle.isOn == false)
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("未同意思明堂用户协议");
            return;
        }


        // The second password is sent, and it equals the first here because any mismatch returned
        // above. The request runs as a coroutine on this component, and
        // RegisterConfig.LogInCallBack handles the reply.
        WWWForm form1 = RegisterConfig.CallWWWForm(InputField_Account.text, InputField_Code.text, InputField_Password2.text);
        StartCoroutine(UnityWebRequest_Tool.HttpPost(RegisterConfig.URL, form1, new RegisterConfig.LogInCallBack()
        ));
    }

}

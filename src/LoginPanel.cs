/*
 * Drives the login screen: it looks up its child widgets by hierarchy path, wires button and input
 * callbacks, checks the phone number and password, and posts a login form. A field's title takes
 * the manager's highlight color while its text changes and returns to the normal color when
 * editing ends. Init clears both fields and resets the colors at Start and whenever the panel is
 * disabled, so leaving for the register or reset panel brings back a blank form. Colors, sounds,
 * tips and panel switches all come from shared singletons.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Networking;
using UnityEngine.EventSystems;

public class LoginPanel: MonoBehaviour {

    private Transform Login;
    private Transform Introduce;

    private Transform Image_Code; 

    private Button Text_NoAccout;
    private Button Text_NoPassword;
    private Button Button_Log;
    private Button Button_Know;

    private InputField InputField_Account;
    private InputField InputField_Password;

    private Text Text_Account;
    private Text Text_Password;

    private RawImage Image_QRCode1;
    private RawImage Image_QRCode2;
    private RawImage Image_QRCode3;
    private RawImage Image_QRCode4;

    private bool IsImageCode;


    /// <summary>
    /// Lookups go from parent to child, because Image_Code and the QR images are found under
    /// Introduce. If a path no longer matches the hierarchy, Find returns null and the next member
    /// access on that line throws.
    /// </summary>
    private void Awake()
    {
        Login = transform.Find("Login");
        Introduce = transform.Find("Introduce");
        Image_Code = Introduce.Find("Image_Code");


        Text_NoAccout = Login.Find("Text_NoAccout").GetComponent<Button>();
        Text_NoPassword = Login.Find("Text_NoPassword").GetComponent<Button>();
        Button_Log = Login.Find("Button_Log").GetComponent<Button>();

        Button_Know = Introduce.Find("Button_Know").GetComponent<Button>();
        

        InputField_Account = Login.Find("InputField_Account").GetComponent<InputField>();
        InputField_Password = Login.Find("InputField_Password").GetComponent<InputField>();

        Text_Account = Login.Find("InputField_Account/Title").GetComponent<Text>();
        Text_Password = Login.Find("InputField_Password/Title").GetComponent<Text>();

        Image_QRCode1 = Image_Code.Find("QRCodeManager/Image_Bg1/Image_QRCode").GetComponent<RawImage>();
        Image_QRCode2 = Image_Code.Find("QRCodeManager/Image_Bg2/Image_QRCode").GetComponent<RawImage>();
        Image_QRCode3 = Image_Code.Find("QRCodeManager/Image_Bg3/Image_QRCode").GetComponent<RawImage>();
        Image_QRCode4 = Image_Code.Find("QRCodeManager/Image_Bg4/Image_QRCode").GetComponent<RawImage>();



        // Every listener added here is removed with the same method reference in OnDestroy, so a
        // new handler needs an entry in both places.
        Text_NoAccout.onClick.AddListener(Text_NoAccoutOnClick);
        Text_NoPassword.onClick.AddListener(Text_NoPasswordOnClick);
        Button_Log.onClick.AddListener(Button_LogOnClick);
        Button_Know.onClick.AddListener(Button_KnowOnClick);

        InputField_Account.onValueChanged.AddListener(OnValueChangedInputField_Account);
        InputField_Account.onEndEdit.AddListener(OnEndEditInputField_Account);
        InputField_Password.onValueChanged.AddListener(OnValueChangedInputField_Password);
        InputField_Password.onEndEdit.AddListener(OnEndEditInputField_Password);
    }


    private void OnDestroy()
    {
        
        Text_NoAccout.onClick.RemoveListener(Text_NoAccoutOnClick);
        Text_NoPassword.onClick.RemoveListener(Text_NoPasswordOnClick);
        Button_Log.onClick.RemoveListener(Button_LogOnClick);
        Button_Know.onClick.RemoveListener(Button_KnowOnClick);

        InputField_Account.onValueChanged.RemoveListener(OnValueChangedInputField_Account);
        InputField_Account.onEndEdit.RemoveListener(OnEndEditInputField_Account);
        InputField_Password.onValueChanged.RemoveListener(OnValueChangedInputField_Password);
        InputField_Password.onEndEdit.RemoveListener(OnEndEditInputField_Password);

    }


    private void Start()
    {
        Init();
    }


    /// <summary>
    /// Runs Init when the panel is hidden, including when the click handlers below deactivate this
    /// object, so the next showing starts with empty fields.
    /// </summary>
    private void OnDisable()
    {
        Init();
    }

    private void Init()
    {
        Image_Code.gameObject.SetActive(false); 

        InputField_Account.text = null;
        InputField_Password.text = null;

        // Colors are reset after the fields are cleared, so a value-changed callback raised by
        // clearing cannot leave a title highlighted.
        Text_Account.color = MonoSingleton<LoginRegisterManager>.Instance.OldColor;
        Text_Password.color = MonoSingleton<LoginRegisterManager>.Instance.OldColor;
    }


    /// <summary>
    /// Any edit, including deleting the last character, marks the title as active; the matching
    /// end-edit handler below restores the normal color.
    /// </summary>
    private void OnValueChangedInputField_Password(string arg0)
    {
        Text_Password.color = MonoSingleton<LoginRegisterManager>.Instance.NowColor;
    }

    private void OnValueChangedInputField_Account(string arg0)
    {
        Text_Account.color = MonoSingleton<LoginRegisterManager>.Instance.NowColor;
    }


    private void OnEndEditInputField_Password(string arg0)
    {
        Text_Password.color = MonoSingleton<LoginRegisterManager>.Instance.OldColor;
    }

    private void OnEndEditInputField_Account(string arg0)
    {
        Text_Account.color = MonoSingleton<LoginRegisterManager>.Instance.OldColor;
    }


    /// <summary>
    /// Only plays the click sound and shows a not-yet-available tip; no state changes.
    /// </summary>
    private void Button_KnowOnClick()
    {
        MonoSingleton<LoginRegisterManager>.Instance.PlaySMAudio("ButtonClick");

        MonoSingleton<TipPerfabManager>.Instance.TipError("此功能暂未开放，敬请期待！");
    }


    

    /// <summary>
    /// The register panel opens before this object is deactivated, and that deactivation runs
    /// OnDisable and so Init, which clears this form.
    /// </summary>
    private void Text_NoAccoutOnClick()
    {
        MonoSingleton<LoginRegisterManager>.Instance.PlaySMAudio("ButtonClick");

        MonoSingleton<LoginRegisterManager>.Instance.OpenRegisterPanel();

        gameObject.SetActive(false);
    }


    private void Text_NoPasswordOnClick()
    {
        MonoSingleton<LoginRegisterManager>.Instance.PlaySMAudio("ButtonClick");

        MonoSingleton<LoginRegisterManager>.Instance.OpenResetPanel();

        gameObject.SetActive(false);
    }


    /// <summary>
    /// Checking stops at the first failure. An empty account shows a tip and returns before the
    /// password is read. An account that PC_Tool.IsPhoneNumber rejects returns without any tip from
    /// this method.
    /// </summary>
    private void Button_LogOnClick()
    {
        MonoSingleton<LoginRegisterManager>.Instance.PlaySMAudio("ButtonClick");


        bool textAccount = false;
        bool textPassword1 = false;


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

        // Reached only with an accepted account; the password goes through the same
        // empty-then-format check.
        if (InputField_Password.text == null || InputField_Password.text == "")
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("密码不能为空");
        }
        else
        {
            textPassword1 = PC_Tool.IsPassword(InputField_Password.text);
        }

        if (textPassword1 == false)
        {
            return;
        }


        // The form carries the raw text of both fields and a fixed "3" argument. The request runs
        // as a coroutine on this component, so it stops if this object is deactivated first, and a
        // new LoginConfig.LogInCallBack handles the reply.
        WWWForm form = LoginConfig.CallWWWForm(InputField_Account.text, InputField_Password.text, "3");
        StartCoroutine(UnityWebRequest_Tool.HttpPost(LoginConfig.URL, form, new LoginConfig.LogInCallBack()
        ));
    }


}

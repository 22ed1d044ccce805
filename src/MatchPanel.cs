/*
 * Drives a form for a case record: name, gender, age, an examination date picked in an embedded
 * browser page, toggled categories and remarks, and photos. Awake binds every widget by hierarchy
 * path. Toggle handlers keep the chosen codes in string fields and in RemarksList. Each loaded
 * photo is shown as a clone of the upload tile, and its bytes are kept in ImageByte in the same
 * order as the clones. Submitting validates the form and hands each photo to HomePageManager for
 * upload, and CommonDate then posts the record. init clears the inputs and photos on start, on
 * disable and when the user returns.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ZenFulcrum.EmbeddedBrowser;

public class MatchPanel : MonoBehaviour
{
    private Button Button_calendar;
    private Button Button_SubmittedMatch;
    private Button Button_UserReturn;
    private Button Button_Upload;
    private Button Button_EnlargeImage;
    private InputField InputField_name;
    private Dropdown Dropdown_gender;
    private Dropdown Dropdown_age;
    private Toggle AmblyopiaType1;
    private Toggle AmblyopiaType2;
    private Toggle AmblyopiaType3;
    private Toggle AmblyopiaType4;
    private Toggle Eye0;
    private Toggle Eye1;
    private Toggle LookAwry0;
    private Toggle LookAwry1;
    private Toggle Remarks1;
    private Toggle Remarks2;
    private Toggle Remarks3;
    private Toggle Remarks4;
    private Toggle Remarks5;
    private Toggle Remarks6;
    private Text Text_calendar;
    private RawImage Image_Upload;
    private RawImage EnlargeImage;
    private Transform LeftCanval;
    private Transform RightCanval;
    private Transform ImageUploadManager;
    private Browser Calendar;
    /// <summary>
    /// Each field holds the single code of the toggle last turned on in its group and is sent by
    /// CommonDate; it becomes null after a toggle in that group is turned off.
    /// </summary>
    private string AmblyopiaTypeStr = "";
    private string Eye = "";
    private string LookAwry = "";
    private string Remark = "";//备注


    /// <summary>
    /// Remark labels are kept in the order they were checked and joined by GetRemarksDate.
    /// </summary>
    private List<string> RemarksList = new List<string>();//需要传字符串列表过去
    /// <summary>
    /// Holds the raw file bytes of each loaded photo, with index 0 the newest, kept aligned with
    /// the sibling order of the photo clones under ImageUploadManager.
    /// </summary>
    private List<byte[]> ImageByte = new List<byte[]>();

    /// <summary>
    /// Counter that gives each photo clone a unique name; delete and enlarge find a clone by this
    /// name, not by its position. init resets it to 0.
    /// </summary>
    private int ImageIndex;
    private Texture Image_add;
    /// <summary>
    /// Template upload tile, which stays the last child of ImageUploadManager and is cloned for
    /// each photo.
    /// </summary>
    private GameObject ImageUpload;

    /// <summary>
    /// All lookups are fixed paths in the prefab hierarchy, so renaming any object there makes Find
    /// return null and the chained GetComponent throw.
    /// </summary>
    void Awake()
    {
        RightCanval = transform.Find("RightCanval");
        LeftCanval = transform.Find("LeftCanval");
        ImageUploadManager = LeftCanval.Find("ImageUploadManager");
        Calendar = LeftCanval.Find("Button_calendar/Calendar").GetComponent<Browser>();
        ImageUpload = ImageUploadManager.Find("ImageUpload").gameObject;
        Button_UserReturn = transform.Find("Button_UserReturn").GetComponent<Button>();
        Button_SubmittedMatch = transform.Find("Button_SubmittedMatch").GetComponent<Button>();
        Button_calendar = LeftCanval.Find("Button_calendar").GetComponent<Button>();
        Button_Upload = ImageUpload.GetComponent<Button>();
        Button_EnlargeImage = transform.Find("EnlargeImage").GetComponent<Button>();
        Image_Upload = ImageUpload.GetComponent<RawImage>();
        EnlargeImage = transform.Find("EnlargeImage").GetComponent<RawImage>();
        Text_calendar = LeftCanval.Find("Button_calendar/Text_calendar").GetComponent<Text>();
        InputField_name = LeftCanval.Find("Text_name/InputField_name").GetComponent<InputField>();
        Dropdown_gender = LeftCanval.Find("Text_gender/Dropdown_gender").GetComponent<Dropdown>();
        Dropdown_age = LeftCanval.Find("Text_age/Dropdown_age").GetComponent<Dropdown>();
        AmblyopiaType1 = RightCanval.Find("Text_AmblyopiaType/Toggle1").GetComponent<Toggle>();
        AmblyopiaType2 = RightCanval.Find("Text_AmblyopiaType/Toggle2").GetComponent<Toggle>();
        AmblyopiaType3 = RightCanval.Find("Text_AmblyopiaType/Toggle3").GetComponent<Toggle>();
        AmblyopiaType4 = RightCanval.Find("Text_AmblyopiaType/Toggle4").GetComponent<Toggle>();
        Eye0 = RightCanval.Find("Text_Eye/Toggle0").GetComponent<Toggle>();
        Eye1 = RightCanval.Find("Text_Eye/Toggle1").GetComponent<Toggle>();
        LookAwry0 = RightCanval.Find("Text_LookAwry/Toggle0").GetComponent<Toggle>();
        LookAwry1 = RightCanval.Find("Text_LookAwry/Toggle1").GetComponent<Toggle>();
        Remarks1 = RightCanval.Find("Text_Remarks/Toggle1").GetComponent<Toggle>();
        Remarks2 = RightCanval.Find("Text_Remarks/Toggle2").GetComponent<Toggle>();
        Remarks3 = RightCanval.Find("Text_Remarks/Toggle3").GetComponent<Toggle>();
        Remarks4 = RightCanval.Find("Text_Remarks/Toggle4").GetComponent<Toggle>();
        Remarks5 = RightCanval.Find("Text_Remarks/Toggle5").GetComponent<Toggle>();
        Remarks6 = RightCanval.Find("Text_Remarks/Toggle6").GetComponent<Toggle>();
        Button_UserReturn.onClick.AddListener(Button_UserReturnOnClick);
        Button_SubmittedMatch.onClick.AddListener(Button_SubmittedMatchOnClick);
        Button_calendar.onClick.AddListener(Button_calendarOnClick);
        Button_Upload.onClick.AddListener(ImageUpload1OnClick);
        Button_EnlargeImage.onClick.AddListener(Button_EnlargeImageOnClick);
        // Each toggle passes its own code or label through a lambda, so one handler serves a whole
        // group.
        AmblyopiaType1.onValueChanged.AddListener(delegate(bool value) { AmblyopiaTypeToggle("1", value); });
        AmblyopiaType2.onValueChanged.AddListener(delegate(bool value) { AmblyopiaTypeToggle("2", value); });
        AmblyopiaType3.onValueChanged.AddListener(delegate(bool value) { AmblyopiaTypeToggle("3", value); });
        AmblyopiaType4.onValueChanged.AddListener(delegate(bool value) { AmblyopiaTypeToggle("4", value); });
        Eye0.onValueChanged.AddListener(delegate(bool value) { EyeToggle("0", value); });
        Eye1.onValueChanged.AddListener(delegate(bool value) { EyeToggle("1", value); });
        LookAwry0.onValueChanged.AddListener(delegate(bool value) { LookAwryToggle("0", value); });
        LookAwry1.onValueChanged.AddListener(delegate(bool value) { LookAwryToggle("1", value); });
        Remarks1.onValueChanged.AddListener(delegate(bool value) { RemarksToggle("色弱", value); });
        Remarks2.onValueChanged.AddListener(delegate(bool value) { RemarksToggle("远视型", value); });
        Remarks3.onValueChanged.AddListener(delegate(bool value) { RemarksToggle("眼颤", value); });
        Remarks4.onValueChanged.AddListener(delegate(bool value) { RemarksToggle("色盲", value); });
        Remarks5.onValueChanged.AddListener(delegate(bool value) { RemarksToggle("旁中心注视", value); });
        Remarks6.onValueChanged.AddListener(delegate(bool value) { RemarksToggle("眼底病变", value); });
    }

    private void OnDestroy()
    {
        Button_UserReturn.onClick.RemoveListener(Button_UserReturnOnClick);
        Button_SubmittedMatch.onClick.RemoveListener(Button_SubmittedMatchOnClick);
        Button_calendar.onClick.RemoveListener(Button_calendarOnClick);
        Button_Upload.onClick.RemoveListener(ImageUpload1OnClick);
        Button_EnlargeImage.onClick.RemoveListener(Button_EnlargeImageOnClick); 
        AmblyopiaType1.onValueChanged.RemoveListener(delegate(bool value) { AmblyopiaTypeToggle("1", value); });
        AmblyopiaType2.onValueChanged.RemoveListener(delegate(bool value) { AmblyopiaTypeToggle("2", value); });
        AmblyopiaType3.onValueChanged.RemoveListener(delegate(bool value) { AmblyopiaTypeToggle("3", value); });
        AmblyopiaType4.onValueChanged.RemoveListener(delegate(bool value) { AmblyopiaTypeToggle("4", value); });
        Eye0.onValueChanged.RemoveListener(delegate(bool value) { EyeToggle("0", value); });
        Eye1.onValueChanged.RemoveListener(delegate(bool value) { EyeToggle("1", value); });
        LookAwry0.onValueChanged.RemoveListener(delegate(bool value) { LookAwryToggle("0", value); });
        LookAwry1.onValueChanged.RemoveListener(delegate(bool value) { LookAwryToggle("1", value); });
        Remarks1.onValueChanged.RemoveListener(delegate(bool value) { RemarksToggle("色弱", value); });
        Remarks2.onValueChanged.RemoveListener(delegate(bool value) { RemarksToggle("远视型", value); });
        Remarks3.onValueChanged.RemoveListener(delegate(bool value) { RemarksToggle("眼颤", value); });
        Remarks4.onValueChanged.RemoveListener(delegate(bool value) { RemarksToggle("色盲", value); });
        Remarks5.onValueChanged.RemoveListener(delegate(bool value) { RemarksToggle("旁中心注视", value); });
        Remarks6.onValueChanged.RemoveListener(delegate(bool value) { RemarksToggle("眼底病变", value); });
    }

    /// <summary>
    /// Clearing on disable means a reopened panel starts empty.
    /// </summary>
    void OnDisable()
    {
        init();
    }
    void Start()
    {
        Image_add = Image_Upload.texture;
        init();
        // The calendar page calls sendDateTime with the picked date as its first argument; the
        // date becomes the button text and the browser is hidden.
        Calendar.RegisterFunction("sendDateTime", (args) =>
        {
            SetCalendarText($"{args[0].Value}");
            Calendar.gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// Opens the native Windows file dialog through DllTest.GetOpenFileName and, on success, loads
    /// the chosen file as a texture.
    /// </summary>
    private void ImageUpload1OnClick()
    {
        OpenFileName ofn = new OpenFileName();

        ofn.structSize = Marshal.SizeOf(ofn);

        // Win32 filters are description and pattern pairs separated by null characters.
        ofn.filter = "图片文件(*.jpg*.png)\0*.jpg;*.png";

        // The dialog writes the chosen path into this preallocated buffer, and maxFile gives its
        // capacity of 256 characters.
        ofn.file = new string(new char[256]);
        ofn.maxFile = ofn.file.Length;

        ofn.fileTitle = new string(new char[64]);
        ofn.maxFileTitle = ofn.fileTitle.Length;

        ofn.initialDir = "C:\\Files";

        Debug.Log("打开的文档地址为**********" + ofn.initialDir);

        ofn.title = "Open Project";

        ofn.defExt = "JPG";
        //OFN_EXPLORER | OFN_FILEMUSTEXIST | OFN_PATHMUSTEXIST | OFN_ALLOWMULTISELECT | OFN_NOCHANGEDIR
        ofn.flags = 0x00080000 | 0x00001000 | 0x00000800 | 0x00000200 | 0x00000008;

        // A false result covers both a cancelled and a failed dialog, and both show the same error
        // tip.
        if (DllTest.GetOpenFileName(ofn))
        {
            Debug.Log("Selected file with full path: {0}" + ofn.file);
            StartCoroutine(GetTexture("file://" + ofn.file));
        }
        else
        {
            TipPerfabManager.Instance.TipError("图片文件格式错误或取消选择！");
        }
    }
    /// <summary>
    /// Loads a local image through UnityWebRequestTexture, then adds a photo tile for it in front
    /// of the others.
    /// </summary>
    private IEnumerator GetTexture(string url)
    {
        // Each coroutine run has its own index, so the lambdas below capture this photo's number,
        // not a later value of ImageIndex.
        int index;
        UnityWebRequest www = UnityWebRequestTexture.GetTexture(url);
        yield return www.SendWebRequest();
        if (www.isNetworkError || www.isHttpError)
        {
            TipPerfabManager.Instance.TipError("图片加载出错:" + www.error);
        }
        else
        {
            // The raw bytes are kept for upload, while the decoded texture is used only for
            // display.
            byte[] mybyte = www.downloadHandler.data;
            ImageIndex++;
            GameObject Image_copy = Instantiate(ImageUpload, ImageUploadManager);
            Image_copy.name = ImageIndex.ToString();
            Image_copy.GetComponent<RawImage>().texture = DownloadHandlerTexture.GetContent(www);
            // The clone's first child is its delete button, which is hidden on the template and
            // shown on photo tiles.
            GameObject BtnDelete = Image_copy.transform.GetChild(0).gameObject;
            BtnDelete.SetActive(true);
            index = ImageIndex;
            BtnDelete.GetComponent<Button>().onClick.AddListener(()=> { DeleteImage(index); });

            Image_copy.GetComponent<Button>().onClick.AddListener(() => { Button_EnlargeImageOnClick(index); });
            // New photos go to the front so the template stays last. Example: after loading A then
            // B, the children are B, A, template.
            Image_copy.transform.SetAsFirstSibling();
            // Four children means three photos plus the template, so further uploads are blocked
            // by hiding the template.
            if (ImageUploadManager.childCount >= 4)
            {
                ImageUpload.gameObject.SetActive(false);
            }

            //与子物体顺序一致（新图片在最前）
            ImageByte.Insert(0, mybyte);
        }
    }

    /// <summary>
    /// Closes the enlarged view by tweening its scale to 0 over half a second.
    /// </summary>
    private void Button_EnlargeImageOnClick()
    {
        EnlargeImage.transform.DOScale(0, 0.5f);
    }

    /// <summary>
    /// Finds the clicked tile by its name, shows its texture in the enlarged view and tweens the
    /// view to full size.
    /// </summary>
    private void Button_EnlargeImageOnClick(int index)
    {
        for (int i = 0; i < ImageUploadManager.childCount; i++)
        {
            GameObject Image_gameObject = ImageUploadManager.GetChild(i).gameObject;
            if (Image_gameObject.name == index.ToString())
            {
                EnlargeImage.texture = Image_gameObject.GetComponent<RawImage>().texture;
                EnlargeImage.transform.DOScale(1, 0.5f);
                return;
            }
        }
        TipPerfabManager.Instance.TipError("未找到图片，放大失败！");
    }

    private void DeleteImage(int index)
    {
        for (int i = 0; i < ImageUploadManager.childCount; i++)
        {
            GameObject Image_gameObject = ImageUploadManager.GetChild(i).gameObject;
            if (Image_gameObject.name == index.ToString())
            {
                // Sibling position i equals the list index because tiles and bytes are both
                // prepended, so RemoveAt(i) drops the matching bytes.
                ImageByte.RemoveAt(i);
                Destroy(Image_gameObject);
                // Destroy takes effect at the end of the frame, so childCount still counts this
                // tile; with three photos it reads 4 and the template reappears.
                if (ImageUploadManager.childCount <= 4)
                {
                    ImageUpload.gameObject.SetActive(true);
                }
                return;
            }
        }
        TipPerfabManager.Instance.TipError("未找到图片，删除失败！");
    }

    /// <summary>
    /// Clears the form before asking HomePageManager to close the panel.
    /// </summary>
    private void Button_UserReturnOnClick()
    {
        init();
        HomePageManager.Instance.OpenOrCloseMatchPanel(false);
    }

    //發送個案数据
    private void Button_SubmittedMatchOnClick()
    {
        if (InputField_name.text == "" || InputField_name.text == null)
        {
            TipPerfabManager.Instance.TipError("姓名不能为空！");
            return;
        }
        // The placeholder text set by init means no date has been chosen yet.
        if (Text_calendar.text == "请选择检查日期")
        {
            TipPerfabManager.Instance.TipError("检查日期不能为空！");
            return;
        }
        // One child is always the template, so a photo exists only when there are at least two
        // children.
        if (ImageUploadManager.childCount <= 1)
        {
            TipPerfabManager.Instance.TipError("图片为空，不能提交！");
            return;
        }
        // Resets the shared counters in Img_urlConfig and records how many photos are being sent,
        // then starts one upload per photo in list order.
        Img_urlConfig.imgUrlCount = 0;
        Img_urlConfig.CurImageByteCount = ImageByte.Count;
        Img_urlConfig.imgUrlstr = null;
        for (int i = 0; i < ImageByte.Count; i++)
        {
            HomePageManager.Instance.SetAliYunImageUploadConfig(ImageByte[i]);
        }
    }

    //图片发送完成后
    public void CommonDate()
    {
        // Dropdown indices are shifted into the codes that are sent: gender index 0 becomes "1"
        // and age index 0 becomes "3". Img_urlConfig.imgUrlstr goes as the image field.
        WWWForm form = Artificial_matchingConfig.CallWWWForm(LoginConfig.userInfo.uid, InputField_name.text, (Dropdown_gender.value+1).ToString(), (Dropdown_age.value+3).ToString(), Text_calendar.text, Img_urlConfig.imgUrlstr, AmblyopiaTypeStr, Eye, LookAwry, GetRemarksDate(), LoginConfig.userInfo.token);
        // The post runs as a coroutine on this panel, so it stops if the panel's object is
        // disabled or destroyed.
        StartCoroutine(UnityWebRequest_Tool.HttpPost(Artificial_matchingConfig.URL, form, new Artificial_matchingConfig.CallBack()));
    }

    //Calendar按钮事件
    private void Button_calendarOnClick()
    {
        // Shows the browser and asks its page to open the date selector.
        Calendar.gameObject.SetActive(true);
        Calendar.CallFunction("showDateSelect");
    }

    //弱视类型
    public void AmblyopiaTypeToggle(string str, bool value)
    {
        // Keeps the code of the toggle last turned on; turning any toggle of the group off sets
        // the value to null, which CommonDate sends as it is.
        if (value)
        {
            AmblyopiaTypeStr = str;
        }
        else
        {
            AmblyopiaTypeStr = null;
        }
    }

    //主要特点 选中的检查部位
    public void EyeToggle(string str, bool value)
    {
        // Same rule as AmblyopiaTypeToggle: the last code turned on, or null after a toggle is
        // turned off.
        if (value)
        {
            Eye = str;
        }
        else
        {
            Eye = null;
        }
    }

    //斜那只眼
    public void LookAwryToggle(string str, bool value)
    {
        // Same rule as AmblyopiaTypeToggle, applied to the LookAwry group.
        if (value)
        {
            LookAwry = str;
        }
        else
        {
            LookAwry = null;
        }
    }

    //选中的备注
    public void RemarksToggle(string str, bool value)
    {
        // Adding and removing by label keeps RemarksList equal to the set of checked remark
        // toggles, in the order they were checked.
        if (value)
        {
            RemarksList.Add(str);
        }
        else
        {
            RemarksList.Remove(str);
        }
    }
    /// <summary>
    /// Joins the remarks with commas. For example, checking 色弱 then 眼颤 yields "色弱,眼颤", and checking
    /// none yields an empty string.
    /// </summary>
    private string GetRemarksDate()
    {
        string str = "";

        if (RemarksList.Count == 0 || RemarksList == null)
        {
            return str;
        }
        for (int i = 0; i < RemarksList.Count; i++)
        {
            if (str == null || str == "")
            {
                str = RemarksList[i];
            }
            else
            {
                str = str + "," + RemarksList[i];
            }
        }
        return str;
    }

    //设置时间
    public void SetCalendarText(string webDate)
    {
        // An empty date from the page clears the button text and shows an error instead of storing
        // the date.
        if (webDate == null || webDate == "")
        {
            TipPerfabManager.Instance.TipError("日期选择参数为空");
            Text_calendar.text = null;
            return;
        }
        Text_calendar.text = webDate;
    }

    //初始化
    private void init()
    {
        // Setting isOn to false fires a toggle's handler only if the toggle was on, which also
        // updates its selection field.
        InputField_name.text = null;
        AmblyopiaType1.isOn = false;
        AmblyopiaType2.isOn = false;
        AmblyopiaType3.isOn = false;
        AmblyopiaType4.isOn = false;
        Eye0.isOn = false;
        Eye1.isOn = false;
        LookAwry0.isOn = false;
        LookAwry1.isOn = false;
        Remarks1.isOn = false;
        Remarks2.isOn = false;
        Remarks3.isOn = false;
        Remarks4.isOn = false;
        Remarks5.isOn = false;
        Remarks6.isOn = false;
        RemarksList.Clear();
        Calendar.gameObject.SetActive(false);
        Text_calendar.text = "请选择检查日期";
        Dropdown_gender.value = 0;
        Dropdown_age.value = 0;
        ImageByte.Clear();
        ImageIndex = 0;
        // The loop stops before the last child, the template; because Destroy is deferred,
        // childCount stays fixed while looping.
        if (ImageUploadManager.childCount > 1)
        {
            for (int i = 0; i < ImageUploadManager.childCount - 1; i++)
            {
                Destroy(ImageUploadManager.GetChild(i).gameObject);
            }
            ImageUpload.gameObject.SetActive(true);
        }
    }
}

/*
 * Drives a panel for entering one vision record: an exam date picked in an embedded browser
 * calendar, up to three images loaded from disk, refraction and acuity values chosen from
 * generated option grids, and tick-box remarks. OnEnable and the refresh button call init to clear
 * everything. SetVisionFileCardType picks which field is being edited and fills the scroll grid
 * with matching options. ButtonItem or SetStrabismusLeftView then writes the chosen value into the
 * ButtonManager child named after that field. Submitting validates the form, resets the static
 * counters in OssEyesightImgUrlConfug, and starts one upload per image; CommonDate posts the
 * record using the image URL string that OssEyesightImgUrlConfug holds.
 */
using DG.Tweening;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.UI;
using ZenFulcrum.EmbeddedBrowser;

/// <summary>
/// Sits on the panel root; every lookup in Awake is a path relative to this transform.
/// </summary>
public class AddVisionFileCardPanel : MonoBehaviour
{
    /// <summary>
    /// Remark labels in the order they were ticked; GetRemarksDate joins them in this order, and
    /// unticking removes the first matching entry.
    /// </summary>
    List<string> RemarksList = new List<string>();

    #region
    private Transform StrabismusLeftView;
    private Transform LeftCanval;
    private Transform RightCanval;
    private Transform ScrollView;
    private Transform ButtonManager;
    private Transform ImageUploadManager;

    private RectTransform Viewport;
    private RectTransform Content;
    private Text Text_calendar;
    private Toggle Toggle1;
    private Toggle Toggle2;
    private Toggle StraToggle1;
    private Toggle StraToggle2;
    private RawImage Image_Upload;
    private RawImage EnlargeImage;
    private Toggle Remarks1;
    private Toggle Remarks2;
    private Toggle Remarks3;
    private Toggle Remarks4;
    private Toggle Remarks5;
    private Toggle Remarks6;
    private Button Button_UserRefresh;
    private Button Button_AddUser;
    private Button Button_UserReturn;
    private Button Button_Upload;
    private Button Button_EnlargeImage;
    private Button Button_calendar;
    /// <summary>
    /// Hidden template cell that the grid builders clone into Content once for every option.
    /// </summary>
    private GameObject item;
    /// <summary>
    /// The add-image tile, which is also the template cloned for each loaded image; it stays the
    /// last child of ImageUploadManager, so child counts below are always one more than the image
    /// count.
    /// </summary>
    private GameObject ImageUpload;
    private Browser Calendar;
    /// <summary>
    /// Raw file bytes of the loaded images, oldest first, while their tiles sit newest first;
    /// DeleteImage relies on this reversed order.
    /// </summary>
    List<byte[]> ImageByte = new List<byte[]>();
    /// <summary>
    /// Grows with every loaded image and is reset only by init, so tile names stay unique even
    /// after deletions.
    /// </summary>
    private int ImageIndex =0;

    /// <summary>
    /// Field currently being edited; its enum name must equal the name of a ButtonManager child for
    /// a value to be written anywhere.
    /// </summary>
    private VisionFileCardType type;
    #endregion

    #region 事件
    /// <summary>
    /// Resolves child objects by fixed hierarchy paths, so renaming or moving one in the scene
    /// makes Find return null and the chained GetComponent call throw here.
    /// </summary>
    private void Awake()
    {
        LeftCanval = transform.Find("LeftCanval");
        RightCanval = transform.Find("RightCanval");
        ScrollView = transform.Find("RightCanval/ScrollView");
        ButtonManager = transform.Find("RightCanval/ButtonManager");
        ImageUploadManager = transform.Find("LeftCanval/ImageUploadManager");
        StrabismusLeftView = transform.Find("RightCanval/StrabismusLeftView");

        Calendar = LeftCanval.Find("Button_calendar/Calendar").GetComponent<Browser>();
        ImageUpload = ImageUploadManager.Find("ImageUpload").gameObject;
        Viewport = ScrollView.Find("Viewport").GetComponent<RectTransform>();
        Content = ScrollView.Find("Viewport/Content").GetComponent<RectTransform>();
        Text_calendar = LeftCanval.Find("Button_calendar/Text_calendar").GetComponent<Text>();
        Toggle1 = ScrollView.Find("Toggle1").GetComponent<Toggle>();
        Toggle2 = ScrollView.Find("Toggle2").GetComponent<Toggle>();
        Remarks1 = LeftCanval.Find("Text_Remarks/Toggle1").GetComponent<Toggle>();
        Remarks2 = LeftCanval.Find("Text_Remarks/Toggle2").GetComponent<Toggle>();
        Remarks3 = LeftCanval.Find("Text_Remarks/Toggle3").GetComponent<Toggle>();
        Remarks4 = LeftCanval.Find("Text_Remarks/Toggle4").GetComponent<Toggle>();
        Remarks5 = LeftCanval.Find("Text_Remarks/Toggle5").GetComponent<Toggle>();
        Remarks6 = LeftCanval.Find("Text_Remarks/Toggle6").GetComponent<Toggle>();
        StraToggle1 = RightCanval.Find("StrabismusLeftView/StraToggle1").GetComponent<Toggle>();
        StraToggle2 = RightCanval.Find("StrabismusLeftView/StraToggle2").GetComponent<Toggle>();
        Image_Upload = ImageUpload.GetComponent<RawImage>();
        EnlargeImage = transform.Find("EnlargeImage").GetComponent<RawImage>();

        Button_UserReturn = transform.Find("Button_UserReturn").GetComponent<Button>();
        Button_AddUser = transform.Find("Button_AddUser").GetComponent<Button>();
        Button_UserRefresh = transform.Find("Button_UserRefresh").GetComponent<Button>();
        Button_calendar = LeftCanval.Find("Button_calendar").GetComponent<Button>();
        Button_Upload = ImageUpload.GetComponent<Button>();
        Button_EnlargeImage = transform.Find("EnlargeImage").GetComponent<Button>();

        Button_Upload.onClick.AddListener(ImageUpload1OnClick);
        Button_EnlargeImage.onClick.AddListener(Button_EnlargeImageOnClick);
        Button_calendar.onClick.AddListener(Button_calendarOnClick);
        Button_UserReturn.onClick.AddListener(Button_UserReturnOnClick);
        Button_AddUser.onClick.AddListener(Button_AddUserhOnClick);
        Button_UserRefresh.onClick.AddListener(Button_UserRefreshOnClick);
        // Each remark toggle adds or removes its own fixed label, and these label strings are what
        // ends up in the submitted remarks.
        Remarks1.onValueChanged.AddListener((bool value) => { RemarksToggle("色弱",value); });
        Remarks2.onValueChanged.AddListener((bool value) => { RemarksToggle("远视型", value); });
        Remarks3.onValueChanged.AddListener((bool value) => { RemarksToggle("眼颤", value); });
        Remarks4.onValueChanged.AddListener((bool value) => { RemarksToggle("色盲", value); });
        Remarks5.onValueChanged.AddListener((bool value) => { RemarksToggle("旁中心注视", value); });
        Remarks6.onValueChanged.AddListener((bool value) => { RemarksToggle("眼底病变", value); });
        // Both strabismus toggles write a fixed answer for the current field and close the choice
        // view.
        StraToggle1.onValueChanged.AddListener((bool value) => { SetStrabismusLeftView("是"); });
        StraToggle2.onValueChanged.AddListener((bool value) => { SetStrabismusLeftView("否"); });
        item = ScrollView.Find("Viewport/Item").gameObject;
    }

    private void OnDestroy()
    {
        // Detaches the named-method listeners that Awake attached to the buttons.
        Button_Upload.onClick.RemoveListener(ImageUpload1OnClick);
        Button_EnlargeImage.onClick.RemoveListener(Button_EnlargeImageOnClick);
        Button_calendar.onClick.RemoveListener(Button_calendarOnClick);
        Button_UserReturn.onClick.RemoveListener(Button_UserReturnOnClick);
        Button_AddUser.onClick.RemoveListener(Button_AddUserhOnClick);
        Button_UserRefresh.onClick.RemoveListener(Button_UserRefreshOnClick);
        Remarks1.onValueChanged.RemoveListener((bool value) => { RemarksToggle("色弱", value); });
        Remarks2.onValueChanged.RemoveListener((bool value) => { RemarksToggle("远视型", value); });
        Remarks3.onValueChanged.RemoveListener((bool value) => { RemarksToggle("眼颤", value); });
        Remarks4.onValueChanged.RemoveListener((bool value) => { RemarksToggle("色盲", value); });
        Remarks5.onValueChanged.RemoveListener((bool value) => { RemarksToggle("旁中心注视", value); });
        Remarks6.onValueChanged.RemoveListener((bool value) => { RemarksToggle("眼底病变", value); });
        StraToggle1.onValueChanged.RemoveListener((bool value) => { SetStrabismusLeftView("是"); });
        StraToggle2.onValueChanged.RemoveListener((bool value) => { SetStrabismusLeftView("否"); });
    }

    /// <summary>
    /// Runs after the first OnEnable, so the placeholder is set a second time here. Registers the
    /// callback the calendar page invokes with the picked date as its first argument; it fills the
    /// date label and hides the browser.
    /// </summary>
    void Start()
    {
        Text_calendar.text = "请选择检查日期";
        Calendar.RegisterFunction("sendDateTime", (args) =>
        {

            SetCalendarText(args[0].Value.ToString());
            Calendar.gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// Each time the panel is shown, the form goes back to its empty state.
    /// </summary>
    private void OnEnable()
    {
        init();
    }
    #endregion

    #region 刷新页面
    private void Button_UserRefreshOnClick()
    {
        Debug.Log("刷新页面");

        init();
    }
    #endregion

    #region 退出样式
    private void Button_UserReturnOnClick()
    {
        MonoSingleton<VisionArchivesManager>.Instance.CloseAddVisionFileCardPanel();
    }
    #endregion

    #region 添加样式以及接口
    private void Button_AddUserhOnClick()
    {
        // The placeholder text doubles as the marker for no date chosen, so this literal must
        // match the one set in Start and init.
        if (Text_calendar.text == "请选择检查日期")
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("检查日期不能为空！");
            return;
        }

        // The add tile always counts as one child, so two or more children means at least one
        // image.
        if (ImageUploadManager.childCount <= 1)
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("图片为空，不能提交！");
            return;
        }

        // Children are checked in hierarchy order, so the first empty one is reported. Only the
        // first eight are mandatory: an empty field at index 8 or later falls into default and
        // does not block submission.
        for (int i = 0; i < ButtonManager.childCount; i++)
        {
            if (ButtonManager.GetChild(i).GetComponent<Text>().text == null || ButtonManager.GetChild(i).GetComponent<Text>().text == "")
            {
                switch (i)
                {
                    case 0:
                        MonoSingleton<TipPerfabManager>.Instance.TipError("球镜(DS) 右眼为空，不能提交！");
                        return;
                    case 1:
                        MonoSingleton<TipPerfabManager>.Instance.TipError("球镜(DS) 左眼为空，不能提交！");
                        return;
                    case 2:
                        MonoSingleton<TipPerfabManager>.Instance.TipError("柱镜(DC) 右眼为空，不能提交！");
                        return;
                    case 3:
                        MonoSingleton<TipPerfabManager>.Instance.TipError("柱镜(DC) 左眼为空，不能提交！");
                        return;
                    case 4:
                        MonoSingleton<TipPerfabManager>.Instance.TipError("轴位(DA) 右眼为空，不能提交！");
                        return;
                    case 5:
                        MonoSingleton<TipPerfabManager>.Instance.TipError("轴位(DA) 左眼为空，不能提交！");
                        return;
                    case 6:
                        MonoSingleton<TipPerfabManager>.Instance.TipError("矫正视力 右眼为空，不能提交！");
                        return;
                    case 7:
                        MonoSingleton<TipPerfabManager>.Instance.TipError("矫正视力 左眼为空，不能提交！");
                        return;
                    default:
                        break;
                }
            }
        }
        // Shared static state is reset before the batch: no URLs counted yet, the expected upload
        // count set to the image count, and no URL string.
        OssEyesightImgUrlConfug.imgUrlCount = 0;
        OssEyesightImgUrlConfug.CurImageByteCount = ImageByte.Count;
        OssEyesightImgUrlConfug.imgUrlstr = null;

        // One form built from the user's uid and token is reused for every image, and the uploads
        // run as parallel coroutines, so they can finish in any order.
        WWWForm form = OssEyesightImgUrlConfug.CallWWWForm(LoginConfig.userInfo.uid, LoginConfig.userInfo.token);
        for (int i = 0; i < ImageByte.Count; i++)
        {
            StartCoroutine(UnityWebRequest_Tool.AliYnuHttpPost(OssEyesightImgUrlConfug.URL, form, ImageByte[i], new OssEyesightImgUrlConfug.CallBack()));
        }
    }

    /// <summary>
    /// Posts the full record: the date, the image URL string held by OssEyesightImgUrlConfug,
    /// twelve field texts in ButtonManager child order, and the comma-joined remarks. It reads
    /// texts up to index 11, so ButtonManager needs at least twelve children, and it depends on
    /// imgUrlstr having been filled by the uploads.
    /// </summary>
    public void CommonDate()
    {
        List<Text> texts = new List<Text>();
        for (int i = 0; i < ButtonManager.childCount; i++)
        {
            texts.Add(ButtonManager.GetChild(i).GetComponent<Text>());
        }
        WWWForm form = AddArchivesConfig.CallWWWForm(LoginConfig.userInfo.uid, Text_calendar.text, OssEyesightImgUrlConfug.imgUrlstr,
            texts[0].text, texts[1].text,
            texts[2].text, texts[3].text,
            texts[4].text, texts[5].text,
            texts[6].text, texts[7].text,
            texts[8].text, texts[9].text,
            texts[10].text, texts[11].text, GetRemarksDate(), LoginConfig.userInfo.token);
        StartCoroutine(UnityWebRequest_Tool.HttpPost(AddArchivesConfig.URL, form, new AddArchivesConfig.CallBack()));
    }
    #endregion

    #region 方法
    /// <summary>
    /// Clears remarks, images, date and field values, and shrinks the enlarged view. Turning each
    /// remark toggle off fires its listener, which removes the label, and the list is also cleared
    /// directly afterwards.
    /// </summary>
    private void init()
    {
        Remarks1.isOn = false;
        Remarks2.isOn = false;
        Remarks3.isOn = false;
        Remarks4.isOn = false;
        Remarks5.isOn = false;
        Remarks6.isOn = false;
        RemarksList.Clear();
        Calendar.gameObject.SetActive(false);
        ImageByte.Clear();
        ImageIndex = 0;
        Text_calendar.text = "请选择检查日期";
        EnlargeImage.transform.DOScale(0.0f, 0.5f);

        // Destroy is deferred to the end of the frame, so childCount stays constant in this loop;
        // every child but the last, the add tile, is removed, and the tile is shown again.
        if (ImageUploadManager.childCount > 1)
        {
            for (int i = 0; i < ImageUploadManager.childCount - 1; i++)
            {
                Destroy(ImageUploadManager.GetChild(i).gameObject);
            }
            ImageUpload.gameObject.SetActive(true);
        }

        // Null text counts as empty in the submit check, so every field must be chosen again.
        for (int i = 0; i < ButtonManager.childCount; i++)
        {
            ButtonManager.GetChild(i).GetComponent<Text>().text = null;
        }

    }
    #endregion

    #region 日期插件
    /// <summary>
    /// Shows the browser and calls the page's showDateSelect function; the page answers through the
    /// sendDateTime callback registered in Start.
    /// </summary>
    private void Button_calendarOnClick()
    {
        Calendar.gameObject.SetActive(true);
        Calendar.CallFunction("showDateSelect");
    }

    /// <summary>
    /// Empty input shows an error and clears the label instead of storing the value.
    /// </summary>
    public void SetCalendarText(string webDate)
    {
        if (webDate == null || webDate == "")
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("日期选择参数为空");
            Text_calendar.text = null;
            return;
        }
        Text_calendar.text = webDate;
    }
    #endregion

    #region 图片上传
    /// <summary>
    /// Opens the native Windows file dialog through GetOpenFileName and, on success, loads the
    /// chosen file as a texture.
    /// </summary>
    private void ImageUpload1OnClick()
    {
        var filePath = new OpenFileName();
        // The dialog needs the struct's own marshalled size in this field to accept the struct.
        filePath.structSize = Marshal.SizeOf(filePath);
        // The filter pairs a description with a pattern, separated by null characters as the Win32
        // dialog expects.
        filePath.filter = "图片文件(*.jpg*.png)\0*.jpg;*.png";
        // Preallocated buffers of 256 and 64 characters; the max fields tell the dialog how much
        // it may write back into them.
        filePath.file = new string(new char[256]);
        filePath.maxFile = filePath.file.Length;
        filePath.fileTitle = new string(new char[64]);
        filePath.maxFileTitle = filePath.fileTitle.Length;
        filePath.initialDir = @"C:\Files";                         //默认路径
        Debug.Log("打开的文档地址为**********" + filePath.initialDir);
        filePath.title = "Open Project";
        filePath.defExt = "JPG";//显示文件的类型
        filePath.flags = 0x00080000 | 0x00001000 | 0x00000800 | 0x00000200 | 0x00000008;    //OFN_EXPLORER|OFN_FILEMUSTEXIST|OFN_PATHMUSTEXIST| OFN_ALLOWMULTISELECT|OFN_NOCHANGEDIR

        // Returns false both when the user cancels and when the dialog fails, so one message
        // covers both.
        if (DllTest.GetOpenFileName(filePath))
        {
            Debug.Log("Selected file with full path: {0}" + filePath.file);
            StartCoroutine(GetTexture("file://" + filePath.file));
        }
        else
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("图片文件格式错误或取消选择！");
        }
    }

    IEnumerator GetTexture(string url)
    {
        UnityWebRequest www = UnityWebRequestTexture.GetTexture(url);
        yield return www.SendWebRequest();

        if (www.isNetworkError || www.isHttpError)
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("图片加载出错:" + www.error);
        }
        else {
            // These undecoded file bytes are what gets uploaded, not the texture.
            byte[] data = www.downloadHandler.data;
            ImageIndex++;
            GameObject obj = Instantiate(ImageUpload, ImageUploadManager);
            obj.name = ImageIndex.ToString();
            obj.GetComponent<RawImage>().texture = DownloadHandlerTexture.GetContent(www);
            // The tile's first child is its delete button, which is turned on for each clone.
            GameObject button = obj.transform.GetChild(0).gameObject;
            button.SetActive(true);
            // The lambdas capture this local copy, so each tile keeps its own number instead of
            // reading ImageIndex at click time.
            int index = ImageIndex;
            button.GetComponent<Button>().onClick.AddListener(() => { DeleteImage(index); });
            obj.GetComponent<Button>().onClick.AddListener(() => { Button_EnlargeImageOnClick(index); });
            // New tiles go to the front, which keeps the add tile last and puts tiles in
            // newest-first order.
            obj.transform.SetAsFirstSibling();
            // Four children means three images plus the add tile, so adding stops at three images.
            if (ImageUploadManager.childCount >= 4)
            {
                ImageUpload.gameObject.SetActive(false);
            }

            ImageByte.Add(data);
        }
    }
    #endregion

    #region 放大图片
    /// <summary>
    /// Clicking the enlarged image shrinks it away again.
    /// </summary>
    private void Button_EnlargeImageOnClick()
    {
        EnlargeImage.transform.DOScale(0.0f, 0.5f);
    }

    /// <summary>
    /// Finds a tile by name rather than position, since positions shift as tiles are added and
    /// deleted.
    /// </summary>
    private void Button_EnlargeImageOnClick(int index)
    {
        for (int i = 0; i < ImageUploadManager.childCount; i++)
        {
            GameObject obj = ImageUploadManager.GetChild(i).gameObject;
            if (obj.name == index.ToString())
            {
                EnlargeImage.texture = obj.GetComponent<RawImage>().texture;
                EnlargeImage.transform.DOScale(1.0f, 0.5f);
                return;
            }
        }
        MonoSingleton<TipPerfabManager>.Instance.TipError("未找到图片，放大失败！");
    }
    #endregion

    #region 删除图片
    void DeleteImage(int index)
    {
        for (int i = 0; i < ImageUploadManager.childCount; i++)
        {
            GameObject obj = ImageUploadManager.GetChild(i).gameObject;
            if (obj.name == index.ToString())
            {
                // Tiles are newest first and ImageByte is oldest first, so tile i maps to the
                // mirrored index. Example: images A, B, C give tiles C, B, A, add and bytes A, B,
                // C; deleting B at i = 1 gives 3 - 1 - 1 = 1, which is B.
                int byteIndex = ImageByte.Count - 1 - i;
                if (byteIndex >= 0)
                {
                    ImageByte.RemoveAt(byteIndex);
                }
                Destroy(obj);
                // Destroy is deferred, so childCount still includes the deleted tile; starting
                // from three images it is four, so the add tile comes back once fewer than three
                // remain.
                if (ImageUploadManager.childCount <= 4)
                {
                    ImageUpload.gameObject.SetActive(true);
                }
                return;
            }
        }
        MonoSingleton<TipPerfabManager>.Instance.TipError("未找到图片，删除失败！");
    }
    #endregion

    #region 检查数据样式控制
    /// <summary>
    /// Casts the raw number to the field enum and fills the grid for it, then shows the option grid
    /// for values below 11 or the yes/no strabismus view for the rest. Toggle1 is turned on each
    /// time the grid opens, so the sign starts as plus.
    /// </summary>
    public void SetVisionFileCardType(int type)
    {
        this.type = (VisionFileCardType)type;
        ShowScrollView(this.type);
        if (type < 11)
        { 
            Toggle1.isOn = true;
            ScrollView.DOScale(1.0f, 0.25f);
        }
        else
        {
            StrabismusLeftView.DOScale(1.0f, 0.5f);
        }
    }

    /// <summary>
    /// Writes the yes/no answer into the ButtonManager child named after the current field, then
    /// hides the choice view.
    /// </summary>
    private void SetStrabismusLeftView(string str)
    {
        string name = type.ToString();
        for (int i = 0; i < ButtonManager.childCount; i++)
        {
            if (ButtonManager.GetChild(i).gameObject.name == name)
            {
                ButtonManager.GetChild(i).GetComponent<Text>().text = str;
            }
        }
        StrabismusLeftView.DOScale(0.0f, 0.5f);
    }

    /// <summary>
    /// Spherical and cylinder fields share one grid, axis fields get another, and the before and
    /// naked-eye fields get the acuity list; none and the strabismus fields build no grid.
    /// </summary>
    private void ShowScrollView(VisionFileCardType type)
    {
        switch (type)
        {
            case VisionFileCardType.dsRight:
                DSDCItem();
                break;
            case VisionFileCardType.dsLeft:
                DSDCItem();
                break;
            case VisionFileCardType.dcRight:
                DSDCItem();
                break;
            case VisionFileCardType.dcLeft:
                DSDCItem();
                break;
            case VisionFileCardType.daRight:
                DADCItem();
                break;
            case VisionFileCardType.daLeft:
                DADCItem();
                break;
            case VisionFileCardType.beforLeft:
                BENADCItem();
                break;
            case VisionFileCardType.beforRight:
                BENADCItem();
                break;
            case VisionFileCardType.nakedEyeLeft:
                BENADCItem();
                break;
            case VisionFileCardType.nakedEyeRight:
                BENADCItem();
                break;
            case VisionFileCardType.none:
                break;
            case VisionFileCardType.strabismusLeft:
                break;
            case VisionFileCardType.strabismusRight:
                break;
            default:
                MonoSingleton<TipPerfabManager>.Instance.TipError("视力数据参数出错，请检查！");
                break;
        }
    }
    #endregion

    #region DSDC 样式
    /// <summary>
    /// True shows the two sign toggles and lowers the viewport top by 60 units to make room for
    /// them; false hides them and leaves a 10-unit margin.
    /// </summary>
    private void ViewportHid(bool IsActive)
    {
        if (IsActive)
        {
            Viewport.offsetMax = new Vector2(0, -60);
            Toggle1.gameObject.SetActive(true);
            Toggle2.gameObject.SetActive(true);
        }
        else
        {
            Viewport.offsetMax = new Vector2(0, -10);
            Toggle1.gameObject.SetActive(false);
            Toggle2.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Builds 41 options: a first entry for none, 39 values from 0.50 to 10.00 in 0.25 steps, and a
    /// last entry for values above 10.00.
    /// </summary>
    private void DSDCItem()
    {
        ViewportHid(true);
        float v = 0;
        int count = 41;
        // Old cells are destroyed only at the end of the frame, so the indices stay valid while
        // this loop runs.
        for (int i = 0; i < Content.transform.childCount; i++)
        {
            Destroy(Content.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < count; i++)
        {
            string str = null;
            if (i == 0)
            {
                str = "无";
            }
            if (i > 0 && i < (count - 1))
            {
                // For i = 1 this gives 0.50, for i = 3 it gives 1.00, and for i = 39 it gives 0.5
                // + 38 * 0.25 = 10.00.
                v = 0.5f + (i - 1) * 0.25f;
                str = v.ToString("0.00");
            }
            if (i == (count - 1))
            {
                str = "10.00以上";
            }
            GameObject gameObject = GameObject.Instantiate(item, Content.transform);
            gameObject.SetActive(true);
            gameObject.transform.GetComponent<AddVisionItem>().init(this, str);
        }
        // Height follows the option count: 41 / 4 = 10.25, times 50 plus 50 gives 562.5 units.
        // Setting y back to 0 returns the list to its start.
        Content.sizeDelta = new Vector2(370, 50f * ((float)count / 4f) + 50);
        Content.localPosition =new Vector3(Content.localPosition.x, 0, 1);
    }
    #endregion

    #region DA 样式
    /// <summary>
    /// Builds 37 options without sign toggles: an entry for none, then axis values from 5 to 180 in
    /// steps of 5 (i = 36 gives 5 + 35 * 5 = 180). Height is 50 * 9.25 + 50 = 512.5.
    /// </summary>
    private void DADCItem()
    {
        ViewportHid(false);
        float v = 0;
        int count = 37;
        for (int i = 0; i < Content.transform.childCount; i++)
        {
            Destroy(Content.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < count; i++)
        {
            string str = null;
            if (i == 0)
            {
                str = "无";
            }
            else
            {
                v = 5 + (i - 1) * 5;
                str = v.ToString();
            }
            GameObject gameObject = GameObject.Instantiate(item, Content.transform);
            gameObject.SetActive(true);
            gameObject.transform.GetComponent<AddVisionItem>().init(this, str);
        }
        Content.sizeDelta = new Vector2(370, 50f * ((float)count / 4f) + 50);
        Content.localPosition = new Vector3(Content.localPosition.x, 0, 1);
    }
    #endregion

    #region BEN NakedEye 样式

    /// <summary>
    /// Uses a fixed list of 19 acuity labels, each giving a decimal value with a second value in
    /// parentheses, shown without sign toggles; height is 50 * 4.75 + 50 = 287.5.
    /// </summary>
    private void BENADCItem()
    {
        ViewportHid(false);
        List<string> stringList = new List<string> {
            "0.03(3.5)", "0.04(3.6)", "0.05(3.7)", "0.06(3.8)",
            "0.08(3.9)", "0.1(4.0)", "0.12(4.1)", "0.15(4.2)",
            "0.2(4.3)", "0.25(4.4)", "0.3(4.5)", "0.4(4.6)",
            "0.5(4.7)", "0.6(4.8)", "0.8(4.9)", "1.0(5.0)",
            "1.2(5.1)", "1.5(5.2)", "2.0(5.3)"
        };
        for (int i = 0; i < Content.transform.childCount; i++)
        {
            Destroy(Content.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < stringList.Count; i++)
        {
            string str = stringList[i];
            GameObject gameObject = GameObject.Instantiate(item, Content.transform);
            gameObject.SetActive(true);
            gameObject.transform.GetComponent<AddVisionItem>().init(this, str);
        }
        Content.sizeDelta = new Vector2(370, 50f * ((float)stringList.Count / 4f) + 50);
        Content.localPosition = new Vector3(Content.localPosition.x, 0, 1);
    }
    #endregion

    #region 备注Toggle
    /// <summary>
    /// Ticking appends even if the label is already in the list; unticking removes one occurrence.
    /// </summary>
    public void RemarksToggle(string str ,bool value)
    {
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
    /// Joins the ticked labels with commas in tick order, so ticking the third and then the first
    /// remark gives the third label, a comma, then the first; with nothing ticked it returns an
    /// empty string.
    /// </summary>
    private string GetRemarksDate()
    {
        string remarks = "";

        if (RemarksList.Count == 0 || RemarksList == null)
        {
            return remarks;
        }

        for (int i = 0;i< RemarksList.Count;i++)
        {
            
            if (remarks == null || remarks == "")
            {
                remarks = RemarksList[i];
            }
            else
            {
                remarks = remarks + "," + RemarksList[i];
            }
        }

        return remarks;
    }

    #endregion



    /// <summary>
    /// Takes an option picked from the grid, hides the grid, and writes the value into the
    /// ButtonManager child named after the current field. The first four children get a sign
    /// prefix: picking 1.25 stores +1.25 with Toggle1 on and -1.25 otherwise. The none and
    /// above-10.00 entries are prefixed the same way.
    /// </summary>
    public void ButtonItem(string str)
    {
        ScrollView.DOScale(0.0f, 0.25f);
        string name = type.ToString();
        for (int i = 0; i < ButtonManager.childCount; i++)
        {
            if (ButtonManager.GetChild(i).gameObject.name == name)
            {
                if (i < 4)
                {
                    if (Toggle1.isOn)
                    {
                        str = "+" + str;
                    }
                    else
                    {
                        str = "-" + str;
                    }
                    
                }

                ButtonManager.GetChild(i).GetComponent<Text>().text = str;
            }
        }
    }
}

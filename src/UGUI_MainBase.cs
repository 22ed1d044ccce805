/*
 * Drives the main menu panel. Awake finds the title, the start button and three dropdowns under
 * "MainPanelSet" and hooks their listeners, and Start fills the dropdowns from GameConfigSaveData
 * and starts an async load of the title sprite. Each dropdown's choice is stored in PlayerPrefs
 * under PlayerPrefsName plus the dropdown's name. OnButtonStartGame reads those keys to record the
 * skin, difficulty and level in PlayerDatManager, hides the panel, then calls MyDelegate and
 * UGUICommonControl. OnDestroy removes the listeners that Awake added.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using UnityEngine.SceneManagement;

/// <summary>
/// Main界面生成 基类
/// </summary>
public class UGUI_MainBase : MonoBehaviour
{
    //回调函数
    public MyContinueGameDelegate MyDelegate = null;
    //托管
    public delegate void MyContinueGameDelegate();

    //开始游戏按钮按钮
    private Button btu_StartGame;

    private Image Image_Title;

    private Text Text_Title;

    protected Dropdown LevelDropdown;
    protected Dropdown SkinsDropdown;
    protected Dropdown DifficultyDropdown;

    //游戏配置数据
    private GameConfigSaveData gameConfigDate;

    void Awake()
    {
        Transform Panel = transform.Find("MainPanelSet");
        // The title image and text are optional, and later code checks them for null. The button
        // and the dropdowns must exist, or GetComponent fails on a missing child.
        Image_Title = Panel.Find("Image_Title")?.GetComponent<Image>();
        Text_Title = Panel.Find("Text_Title")?.GetComponent<Text>();
        btu_StartGame = Panel.Find("Button_StartGame").GetComponent<Button>();
        btu_StartGame.onClick.AddListener(OnButtonStartGame);
        Transform DropdownGameObj = Panel.Find("ChooseManager");
        LevelDropdown = DropdownGameObj.Find("LevelDropdown").GetComponent<Dropdown>();
        LevelDropdown.onValueChanged.AddListener(LevelDropdownClick);
        SkinsDropdown = DropdownGameObj.Find("SkinsDropdown").GetComponent<Dropdown>();
        SkinsDropdown.onValueChanged.AddListener(SkinsDropdownClick);
        DifficultyDropdown = DropdownGameObj.Find("DifficultyDropdown").GetComponent<Dropdown>();
        DifficultyDropdown.onValueChanged.AddListener(DifficultyDropdownClick);
    }
    void Start()
    {
        // Setting dropdown.value in SetDropdown can fire the listeners added in Awake; they then
        // write back the same saved index.
        gameConfigDate = UGUICommonControl.GetGameConfigSaveData();
        SetDropdown(LevelDropdown, gameConfigDate.LevelNameList, "LevelDropdown");
        SetDropdown(SkinsDropdown, gameConfigDate.ShowSkinNameList, "SkinsDropdown");
        SetDropdown(DifficultyDropdown, gameConfigDate.DifficultyList, "DifficultyDropdown");
        SetImageTitle();
    }

    void OnDestroy()
    {
        btu_StartGame.onClick.RemoveListener(OnButtonStartGame);
        SkinsDropdown.onValueChanged.RemoveListener(SkinsDropdownClick);
        DifficultyDropdown.onValueChanged.RemoveListener(DifficultyDropdownClick);
        LevelDropdown.onValueChanged.RemoveListener(LevelDropdownClick);
    }

    //设置Image_Title
    void SetImageTitle()
    {
        string path = ResourceConst.StreamingAssetsPath.GameTitle + SceneManager.GetActiveScene().name;
        // The path is the title folder plus the active scene name, so each scene has its own title
        // image. The sprite arrives through GameTitleCallBack, not as a return value.
        StartCoroutine(StreamingAssets_Tool.LoadSprite(path, new GameTitleCallBack()));
    }
    //设置游戏标题背景图片 这个如果是空的话就用 GameConfigSaveData的Text_Title
    public void ImageitleSprite(Sprite ob)
    {
        // When there is no sprite, the title text shows PlayerPrefsName instead, if the text
        // exists.
        if (ob == null)
        {
            if (Text_Title != null)
                Text_Title.text = gameConfigDate.PlayerPrefsName;
            return;
        }
        if (Image_Title == null)
            return;
        Image_Title.sprite = ob;
        // The image is resized to the pixel size of the sprite.
        Image_Title.SetNativeSize();
    }
    /// <summary>
    /// 设置下拉列表数据
    /// </summary>
    /// <param name="dropdown"></param>
    /// <param name="vs"></param>
    /// <param name="name"></param>
    private void SetDropdown(Dropdown dropdown, List<string> vs, string name)
    {
        // An empty list hides the dropdown entirely.
        if (vs.Count == 0 || vs == null)
        {
            //设置下拉列表初始化数值
            dropdown.gameObject.SetActive(false);
            return;
        }
        // The saved index must be inside the list: with 3 options, a stored 3 makes vs[3] throw.
        int dropdownValue = PlayerPrefs.GetInt(gameConfigDate.PlayerPrefsName + name, 0);
        dropdown.options.Clear();
        for (int i = 0; i < vs.Count; i++)
        {
            Dropdown.OptionData Data = new Dropdown.OptionData();
            Data.text = vs[i];
            dropdown.options.Add(Data);
        }
        dropdown.captionText.text = vs[dropdownValue];
        dropdown.value = dropdownValue;
    }

    /// <summary>
    /// 开始游戏回调函数
    /// </summary>
    public void OnButtonStartGame()
    {
        // Hiding the panel does not stop this method, so everything below still runs.
        gameObject.SetActive(false);
        Singleton<PlayerDatManager>.GetInstance().AddStartGameTimeList();
        //添加皮肤信息
        if(gameConfigDate.ShowSkinNameList.Count>0){
            // This is the same index the dropdown saved, and it defaults to 0 when the player
            // never changed it.
            Singleton<PlayerDatManager>.GetInstance().AddSkinNameList(gameConfigDate.ShowSkinNameList[PlayerPrefs.GetInt(gameConfigDate.PlayerPrefsName+"SkinsDropdown",0)]);
        }
        //添加难度选项
        if (gameConfigDate.DifficultyList.Count > 0)
        {
            Singleton<PlayerDatManager>.GetInstance().AddDifficultyList(gameConfigDate.DifficultyList[PlayerPrefs.GetInt(gameConfigDate.PlayerPrefsName+ "DifficultyDropdown",0)]);
        }
        //添加关卡选项
        if(gameConfigDate.LevelNameList.Count>0){
            Singleton<PlayerDatManager>.GetInstance().AddLevelNameList(gameConfigDate.LevelNameList[PlayerPrefs.GetInt(gameConfigDate.PlayerPrefsName+ "LevelDropdown",0)]);
        }
        //委托调用
        if (MyDelegate != null)
        {
            MyDelegate();
        }
        //基础界面图的回调函数 无论存不存在 刷新这个界面数据
        if (MonoSingleton<UGUICommonControl>.Instance != null)
        {
            MonoSingleton<UGUICommonControl>.Instance.OnButtonStartGame();
        }
    }
    //皮肤选择
    void SkinsDropdownClick(int arg0)
    {
        // These handlers save under PlayerPrefsName, the same prefix SetDropdown and
        // OnButtonStartGame read under.
        PlayerPrefs.SetInt(gameConfigDate.PlayerPrefsName + "SkinsDropdown", arg0);
    }
    //难度选择
    void DifficultyDropdownClick(int arg0)
    {
        PlayerPrefs.SetInt(gameConfigDate.PlayerPrefsName + "DifficultyDropdown", arg0);
    }
    //关卡切换
    void LevelDropdownClick(int arg0)
    {
        PlayerPrefs.SetInt(gameConfigDate.PlayerPrefsName + "LevelDropdown", arg0);
    }
}

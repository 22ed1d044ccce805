/*
 * Base for a main menu panel with a start button and skin, difficulty and level dropdowns. Awake
 * wires the controls, and a subclass calls UpdateDropDownItem with option names and a key prefix,
 * which loads each saved index from PlayerPrefs, fills the dropdowns and hands the indices back
 * through ref. Later dropdown changes write the new index under the same keys, while
 * OnButtonStartGame and Start are empty virtual hooks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 界面主控基类
/// </summary>
public class UIMainBase : MonoBehaviour
{
    private Transform MainPanelSet;
    private Button btu_StartGame;
    /// <summary>
    /// 等级列表
    /// </summary>
    protected Dropdown LevelDropdown;
    /// <summary>
    /// 皮肤列表
    /// </summary>
    protected Dropdown SkinsDropdown;
    /// <summary>
    /// 难度列表
    /// </summary>
    protected Dropdown DifficultyDropdown;

    /// <summary>
    /// 存储皮肤的本地信息
    /// </summary>
    private string skinPlayerPrefs = "Skin";
    /// <summary>
    /// 存储难度的本地信息
    /// </summary>
    private string difficultyPlayerPrefs = "Difficulty";
    /// <summary>
    /// 存储等级的本地信息
    /// </summary>
    private string levelPlayerPrefs = "Level";

    public virtual void Awake()
    {
        MainPanelSet = transform.Find("MainPanelSet");

        btu_StartGame = MainPanelSet.Find("Button_StartGame").GetComponent<Button>();
        // The listener binds the virtual method, so a subclass override runs on click.
        btu_StartGame.onClick.AddListener(OnButtonStartGame);

        Transform chooseManager = MainPanelSet.Find("ChooseManager");

        LevelDropdown = chooseManager.Find("LevelDropdown").GetComponent<Dropdown>();
        LevelDropdown.onValueChanged.AddListener(LevelDropdownClick);

        SkinsDropdown = chooseManager.Find("SkinsDropdown").GetComponent<Dropdown>();
        SkinsDropdown.onValueChanged.AddListener(SkinsDropdownClick);

        DifficultyDropdown = chooseManager.Find("DifficultyDropdown").GetComponent<Dropdown>();
        DifficultyDropdown.onValueChanged.AddListener(DifficultyDropdownClick);

    }
    /// <summary>
    /// 更新下拉菜单
    /// </summary>
    /// <param name="showNames">皮肤列表</param>
    /// <param name="difficultyNames">难度列表</param>
    /// <param name="levelNames">等级列表</param>
    /// <param name="PlayerPrefs"></param>
    /// <param name="skinsindex">本地存储的皮肤数据</param>
    /// <param name="difficultyIndex">本地存储的难度数据</param>
    /// <param name="levelIndex">本地存储的等级数据</param>
    public virtual void UpdateDropDownItem(List<string> showNames, List<string> difficultyNames, List<string> levelNames, string PlayerPrefs, ref int skinsindex, ref int difficultyIndex, ref int levelIndex)
    {
        // The string parameter PlayerPrefs hides the Unity PlayerPrefs class in this method, so
        // these lines build keys such as prefix_Skin; before this call the handlers write to the
        // bare names Skin, Difficulty and Level.
        skinPlayerPrefs = PlayerPrefs + "_Skin";
        difficultyPlayerPrefs = PlayerPrefs + "_Difficulty";
        levelPlayerPrefs = PlayerPrefs + "_Level";

        // Each index is read before its dropdown is filled and must be below that list's option
        // count.
        skinsindex = GetDateIndex(skinPlayerPrefs);
        SetDropdown(SkinsDropdown, showNames, skinsindex);

        difficultyIndex = GetDateIndex(difficultyPlayerPrefs);
        SetDropdown(DifficultyDropdown, difficultyNames, difficultyIndex);

        levelIndex = GetDateIndex(levelPlayerPrefs);
        SetDropdown(LevelDropdown, levelNames, levelIndex);
    }
    /// <summary>
    /// 从本地获取类型的序号
    /// </summary>
    /// <param name="name">本地存储信息名字</param>
    /// <returns></returns>
    private int GetDateIndex(string name)
    {
        int index = 0;
        // A missing key is created with 0, so a first visit stores and shows the first option.
        if (!PlayerPrefs.HasKey(name))
        {
            PlayerPrefs.SetInt(name, index);
        }
        else
        {
            index = PlayerPrefs.GetInt(name);
        }
        return index;
    }

    private void SetDropdown(Dropdown dropdown, List<string> vs, int index)
    {
        // Options are rebuilt from scratch, so repeated calls don't accumulate entries.
        dropdown.options.Clear();
        for (int i = 0; i < vs.Count; i++)
        {
            Dropdown.OptionData optionData = new Dropdown.OptionData();
            optionData.text = vs[i];
            dropdown.options.Add(optionData);
        }
        // The caption is set directly because Dropdown ignores assigning a value equal to the
        // current one and would keep the old caption. When the value does change, onValueChanged
        // fires and writes the same index back to PlayerPrefs.
        dropdown.captionText.text = vs[index];
        dropdown.value = index;
    }

    /// <summary>
    /// 皮肤下拉菜单的点击方法
    /// </summary>
    /// <param name="arg0">皮肤下拉菜单的选择序号</param>
    public virtual void SkinsDropdownClick(int arg0)
    {
        // Stores the chosen index under the key built in UpdateDropDownItem.
        PlayerPrefs.SetInt(skinPlayerPrefs, arg0);
    }
    /// <summary>
    /// 难度下拉菜单的点击方法
    /// </summary>
    /// <param name="arg0">难度下拉菜单的选择序号</param>
    public virtual void DifficultyDropdownClick(int arg0)
    {
        PlayerPrefs.SetInt(difficultyPlayerPrefs, arg0);
    }
    /// <summary>
    /// 等级下拉菜单的点击方法
    /// </summary>
    /// <param name="arg0">等级下拉菜单的选择序号</param>
    public virtual void LevelDropdownClick(int arg0)
    {
        PlayerPrefs.SetInt(levelPlayerPrefs, arg0);
    }

    /// <summary>
    /// 开始游戏按钮的点击方法
    /// </summary>
    public virtual void OnButtonStartGame()
    {
    }
    public virtual void Start()
    {
    }

    public virtual void OnDestroy()
    {
        // Removes the listeners added in Awake; a subclass overriding OnDestroy has to call this
        // base version to keep that.
        btu_StartGame.onClick.RemoveListener(OnButtonStartGame);
        SkinsDropdown.onValueChanged.RemoveListener(SkinsDropdownClick);
        DifficultyDropdown.onValueChanged.RemoveListener(DifficultyDropdownClick);
        LevelDropdown.onValueChanged.RemoveListener(LevelDropdownClick);
    }

}

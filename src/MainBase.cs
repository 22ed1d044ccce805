/*
 * Base for a main menu with a start button and skin, difficulty and level dropdowns.
 * UpdateDropDownItem builds three storage keys from a prefix and reads each stored index through
 * TextDateManager, not Unity PlayerPrefs. It fills the dropdowns and hands the indices back
 * through ref parameters, and every later dropdown change writes the new index under the same key.
 * Handlers are hooked in Awake and removed in OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainBase : MonoBehaviour
{
    Button btu_StartGame;

    protected Dropdown LevelDropdown;
    protected Dropdown SkinsDropdown;
    protected Dropdown DifficultyDropdown;

    /// <summary>
    /// PlayerPrefs
    /// </summary>
    string skinPlayerPrefs= "Skin";
    /// <summary>
    /// Default keys, used by the change handlers until UpdateDropDownItem replaces them with
    /// prefixed ones.
    /// </summary>
    string difficultyPlayerPrefs = "Difficulty";
    string levelPlayerPrefs = "Level";

    public virtual void Awake()
    {
        btu_StartGame = transform.Find("Button_StartGame").GetComponent<Button>();
        btu_StartGame.onClick.AddListener(OnButtonStartGame);

        Transform ChooseManager = transform.Find("ChooseManager");

        LevelDropdown = ChooseManager.Find("LevelDropdown").GetComponent<Dropdown>();
        LevelDropdown.onValueChanged.AddListener(LevelDropdownClick);
        
        SkinsDropdown = ChooseManager.Find("SkinsDropdown").GetComponent<Dropdown>();
        SkinsDropdown.onValueChanged.AddListener(SkinsDropdownClick);

        DifficultyDropdown = ChooseManager.Find("DifficultyDropdown").GetComponent<Dropdown>();
        DifficultyDropdown.onValueChanged.AddListener(DifficultyDropdownClick);
    }

    /// <summary>
    /// 更新下拉框数据
    /// </summary>
    public virtual void UpdateDropDownItem(List<string> showNames,List<string> difficultyNames,List<string> levelNames,  string  PlayerPrefs,  ref int skinsindex, ref int difficultyIndex,ref int  levelIndex)
    {
        // The PlayerPrefs parameter is a plain string prefix here: "Snake" gives "Snake_Skin",
        // "Snake_Difficulty" and "Snake_Level".
        skinPlayerPrefs = PlayerPrefs + "_Skin"; ;

        difficultyPlayerPrefs = PlayerPrefs + "_Difficulty";

        levelPlayerPrefs = PlayerPrefs + "_Level";
        #region  Skins
        skinsindex = GetDateIndex(skinPlayerPrefs);

        // Options are appended to whatever the dropdown already lists, so each call adds the names
        // again.
        SetDropdown(SkinsDropdown, showNames, skinsindex);  
        #endregion

        #region 难度
        difficultyIndex = GetDateIndex(difficultyPlayerPrefs);

        SetDropdown(DifficultyDropdown, difficultyNames, difficultyIndex);
        #endregion

        #region 关卡
        levelIndex = GetDateIndex(levelPlayerPrefs);

        SetDropdown(LevelDropdown, levelNames, levelIndex);//LevelDropdown
        #endregion



    }

    /// <summary>
    /// Returns the stored index for a key. When GetText gives null it stores "0" and returns 0, and
    /// a non-numeric entry makes int.Parse throw a FormatException.
    /// </summary>
    int GetDateIndex(string name)
    {
        int index = 0;
        if (TextDateManager.GetText(name)==null)
        {
            TextDateManager.ReWriteMyTxtByFileStreamTxt(name, "0");
        }
        else
        {
            index = int.Parse(TextDateManager.GetText(name));
        }

        return index;
    }

    private void SetDropdown(Dropdown dropdown, List<string> vs, int index)
    {
        for (int i = 0; i < vs.Count; i++)
        {
            Dropdown.OptionData option = new Dropdown.OptionData();
            option.text = vs[i];
            dropdown.options.Add(option);
        }

        // index must be below vs.Count; for example, a stored 3 with three names throws
        // ArgumentOutOfRangeException. Setting value fires onValueChanged when it differs from the
        // current value, which writes the same index back.
        dropdown.captionText.text = vs[index];
        dropdown.value = index;
    }

    /// <summary>
    /// Saves the chosen option position as text, which GetDateIndex reads back later.
    /// </summary>
    public virtual void SkinsDropdownClick(int arg0)
    {
        TextDateManager.ReWriteMyTxtByFileStreamTxt(skinPlayerPrefs, arg0.ToString());
    }

    public virtual void DifficultyDropdownClick(int arg0)
    {
        TextDateManager.ReWriteMyTxtByFileStreamTxt(difficultyPlayerPrefs, arg0.ToString());
    }

    public virtual void LevelDropdownClick(int arg0)
    {
        TextDateManager.ReWriteMyTxtByFileStreamTxt(levelPlayerPrefs, arg0.ToString());
    }



    public virtual void OnButtonStartGame()
    {
       
    }

    public virtual void Start()
    {


    }

    public virtual void OnDestroy()
    {
        btu_StartGame.onClick.RemoveListener(OnButtonStartGame);
        SkinsDropdown.onValueChanged.RemoveListener(SkinsDropdownClick);
        DifficultyDropdown.onValueChanged.RemoveListener(DifficultyDropdownClick);
        LevelDropdown.onValueChanged.RemoveListener(LevelDropdownClick);
    }
}

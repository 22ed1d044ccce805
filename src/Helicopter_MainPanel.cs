/*
 * Connects a settings panel's skin and level dropdowns to the helicopter game and starts that
 * game. The base class fills the dropdowns and hands back the chosen indices. This class turns
 * those indices into a skin path, a difficulty id and one-based map levels. OnButtonStartGame then
 * sets up sound, player, touch and UI before hiding the panel.
 */
using UnityEngine;
using System.Collections.Generic;
public class Helicopter_MainPanel: UIMainBase
{
    new List<string> difficultyNames = new List<string>() { "简单模式", "一般模式", "困难模式" };
    new List<string> showNames = new List<string>() { "男孩", "女孩" };
    /// <summary>
    /// These paths are matched by index to showNames, so the two lists need the same length and
    /// order.
    /// </summary>
    new List<string> skinNames = new List<string>() { "boys", "grils" };
    new List<string> levelNames = new List<string>() { "第一关", "第二关", "第三关", "第四关", "第五关", "第六关" };
    string PlayerPrefs = "Helicopter";
    int skinsindex;
    int difficultyIndex;
    int levelIndex;
    public static bool IsRestLoad;
    public override void Start()
    {
        base.Start();
        // skinsindex, difficultyIndex and levelIndex are passed by ref, so the base can set them
        // before the override reads them.
        UpdateDropDownItem(showNames, difficultyNames, levelNames, PlayerPrefs, ref skinsindex, ref difficultyIndex, ref levelIndex);
        DifficultyDropdown.gameObject.SetActive(false);
        // When the static IsRestLoad is set, the panel does not wait for a click and starts the
        // game at once.
        if (IsRestLoad)
        {
            OnButtonStartGame();
        }
    }
    public override void UpdateDropDownItem(List<string> showNames, List<string> difficultyNames, List<string> levelNames, string PlayerPrefs, ref int skinsindex, ref int difficultyIndex, ref int levelIndex)
    {
        base.UpdateDropDownItem(showNames, difficultyNames, levelNames, PlayerPrefs, ref skinsindex, ref difficultyIndex, ref levelIndex);
        GameConst.ReceiveConfig.SkinFilePath = skinNames[skinsindex];
        GameConst.ReceiveConfig.DifficultyID = difficultyIndex;
        // The dropdown index is zero-based, so index 0 gives map level 1, with level 2 as the next
        // one.
        Helicopter_HGameController.Instance.mapLevel = levelIndex + 1;
        Helicopter_HGameController.Instance.mapLevelNext = levelIndex + 2;
    }
    public override void SkinsDropdownClick(int skinsindex)
    {
        base.SkinsDropdownClick(skinsindex);
        GameConst.ReceiveConfig.SkinFilePath = skinNames[skinsindex];
        this.skinsindex = skinsindex;
    }
    public override void DifficultyDropdownClick(int difficultyIndex)
    {
        base.DifficultyDropdownClick(difficultyIndex);
        GameConst.ReceiveConfig.DifficultyID = difficultyIndex;
    }
    public override void LevelDropdownClick(int levelIndex)
    {
        base.LevelDropdownClick(levelIndex);
        this.levelIndex = levelIndex;
        Helicopter_HGameController.Instance.mapLevel = levelIndex + 1;
        Helicopter_HGameController.Instance.mapLevelNext = levelIndex + 2;
    }
    public override void OnButtonStartGame()
    {
        Helicopter_SoundManager.Instance.readygo.Play();
        Helicopter_PlayerController.Instance.SetUp();
        Helicopter_HGameController.Instance.helicopteCanTouch = true;
        // The UI receives the one-based level, the same value as mapLevel.
        Helicopter_UIManager.Instance.Init(skinsindex, levelIndex + 1);
        this.gameObject.SetActive(false);
    }
}

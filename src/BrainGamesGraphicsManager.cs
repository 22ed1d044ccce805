/*
 * Holds references set in the Unity inspector: one icon sprite per game type, a level icon element
 * and the game screen's top bar. It has no logic, so other scripts read these public fields
 * directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class BrainGamesGraphicsManager : MonoBehaviour
{
    public GameObject element_icon_Level;

    /// <summary>
    /// Each sprite is meant to pair with one game type, but any mapping from a game type to its
    /// sprite has to happen in code that reads these fields.
    /// </summary>
    public Sprite icon_Calculation;
    public Sprite icon_ChooseASymbol;
    public Sprite icon_ChooseANumber;
    public Sprite icon_CountingPictures;
    public Sprite icon_MovingNumbers;
    public Sprite icon_FlashingNumbers;
    public Sprite icon_ColorfulNumbers;
    public Sprite icon_ShiningNumbers;
    public Sprite icon_MinAndMax;
    public Sprite icon_GroupCounting;
    public Sprite icon_ThreeNumbers;
    public Sprite icon_Equation;
    public Sprite icon_Choose2Symbols;

    public GameObject gameScreen_TopBar;

}

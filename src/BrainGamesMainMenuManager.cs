/*
 * Switches between the main menu screen and the game-type selection screen by toggling which of
 * the two objects is active. Each switch also plays the click sound through the
 * BrainGamesSoundManager component on the referenced sound object.
 */
using UnityEngine;

public class BrainGamesMainMenuManager : MonoBehaviour
{
    [SerializeField] private GameObject screen_mainMenu;
    [SerializeField] private GameObject screen_selectGameType;
    [SerializeField] private GameObject soundManager;

    /// <summary>
    /// Both screens are set explicitly rather than toggled, so calling this twice leaves the same
    /// result.
    /// </summary>
    public void callGameScreen()
    {
        screen_mainMenu.SetActive(false);
        screen_selectGameType.SetActive(true);
        // The sound component is looked up twice, once to call PlaySound and once to read its
        // click clip.
        soundManager.GetComponent<BrainGamesSoundManager>().PlaySound(soundManager.GetComponent<BrainGamesSoundManager>().sound_clickButton);
    }

    public void backToMainScreen()
    {
        screen_mainMenu.SetActive(true);
        screen_selectGameType.SetActive(false);
        soundManager.GetComponent<BrainGamesSoundManager>().PlaySound(soundManager.GetComponent<BrainGamesSoundManager>().sound_clickButton);
    }
}

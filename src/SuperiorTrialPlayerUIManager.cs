/*
 * Runs the main menu by showing and hiding panels, firing Animator triggers for their transitions
 * and sliding the difficulty buttons in Update. StartGame sends a first-time player to the
 * Tutorial scene and, in the Menu level, hides the leaving and difficulty panels. The other public
 * methods are UI callbacks, several of which delay hiding a panel with Invoke while its exit
 * trigger plays.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using SuperiorTrialPlayerMenuSettings = SuperiorTrialPlayer.MenuSettings;
using SuperiorTrialPlayerLoadingManager = SuperiorTrialPlayer.LoadingManager;

public class SuperiorTrialPlayerUIManager : MonoBehaviour, SuperiorTrialPlayerIStartable
{
	[Header("Difficulty Panel")]
	[SerializeField] private GameObject gamemodesPanel;
	[SerializeField] private Transform[] difficultyButtonsPositions;
	private float difficultyButtonsExpandSpeed = 5f, difficultyButtonsShrinkSpeed = 8f;
	[SerializeField] private GameObject chooseDifficultyPanel;
	private bool difficultyMenuOpen;

	[Header("Main Menu")]
	[SerializeField] private GameObject mainPanel;
	[SerializeField] private GameObject buttons;
	[SerializeField] private GameObject leavingPanel;
	[SerializeField] private GameObject comingSoonPanel;

	[Header("Character Select")]
	[SerializeField] private GameObject questionMark;
	[SerializeField] private GameObject statsExplainWindow;

	[Header("Other Systems")]
	[SerializeField] Animator animator;
	private SuperiorTrialPlayerLoadingManager loadingManager;


	public void StartGame()
    {
		loadingManager = FindObjectOfType<SuperiorTrialPlayerLoadingManager>();
		// The HasPlayed key is written before loading, so the Tutorial is loaded automatically
		// only on a run where the key is missing.
		if (!PlayerPrefs.HasKey("HasPlayed"))
		{
			PlayerPrefs.SetInt("HasPlayed", 1);
			LoadLevel("Tutorial");
		}
        
        if(SuperiorTrialPlayerMenuSettings.instance.levelName == "Menu")
		{
			leavingPanel.SetActive(false);
			chooseDifficultyPanel.SetActive(false);
			// In the Menu level the Animator on this object replaces the serialized reference.
			animator = GetComponent<Animator>();
		}
    }

	/// <summary>
	/// Lerp with speed times deltaTime moves a button a fraction of its remaining distance each
	/// frame. At 60 fps and speed 5 that fraction is about 0.083, so x eases toward -5, 5 or 0.
	/// Only entries 0 and 2 move, z is reset to 0, and nothing moves unless an object named Menu
	/// exists.
	/// </summary>
	private void Update()
	{
		// This is for the animation of the difficulty buttons
		if (difficultyMenuOpen && GameObject.Find("Menu") != null)
		{
			// Expanding sideways
			difficultyButtonsPositions[0].position = Vector3.Lerp(difficultyButtonsPositions[0].position, new Vector3(-5, difficultyButtonsPositions[0].position.y), difficultyButtonsExpandSpeed * Time.deltaTime);
			difficultyButtonsPositions[2].position = Vector3.Lerp(difficultyButtonsPositions[2].position, new Vector3(5, difficultyButtonsPositions[2].position.y), difficultyButtonsExpandSpeed * Time.deltaTime);
		}

		if (!difficultyMenuOpen && GameObject.Find("Menu") != null)
		{
			// Shrinking back to the middle
			difficultyButtonsPositions[0].position = Vector3.Lerp(difficultyButtonsPositions[0].position, new Vector3(0, difficultyButtonsPositions[0].position.y), difficultyButtonsShrinkSpeed * Time.deltaTime);
			difficultyButtonsPositions[2].position = Vector3.Lerp(difficultyButtonsPositions[2].position, new Vector3(0, difficultyButtonsPositions[2].position.y), difficultyButtonsShrinkSpeed * Time.deltaTime);
		}
	}

	public void LoadLevel(string levelName)
	{
		// Relies on StartGame having already set loadingManager.
		loadingManager.Load(levelName);
	}

	#region LeavingPanel
	public void LoadLeavingPanel()
    {
		animator.SetTrigger("LeavEnter");
		leavingPanel.SetActive(true);
		// The menu buttons are hidden 0.17 s after the LeavEnter trigger, so they stay visible at
		// the start of the transition.
		Invoke("DeactivateMenuButtons", 0.17f);
	}
	public void FromLeavingToMenu()
    {
		animator.SetTrigger("LeavExit");
		buttons.SetActive(true);
		// The leaving panel stays active for 0.2 s while the LeavExit trigger plays, then it is
		// hidden.
		Invoke("DeactivateLeavingPanel", 0.2f);
	}
	private void DeactivateLeavingPanel()
    {
		leavingPanel.SetActive(false);
	}
	#endregion
	public void SetGamemodesPanelActive(bool active)
	{
		gamemodesPanel.SetActive(active);
	}

	#region ExplanationOnCharacterStats
	public void ExplainStatsWindow()
    {
		// The local flag stops the second check from reopening the window in the same call, so
		// each call swaps between the window and the question mark.
		bool explaining = false;
		
		if(statsExplainWindow.activeInHierarchy && !explaining)
        {
			statsExplainWindow.SetActive(false);
			questionMark.SetActive(true);
			explaining = true;
        }		
		if(!statsExplainWindow.activeInHierarchy && !explaining)
        {
			statsExplainWindow.SetActive(true);
			questionMark.SetActive(false);
        }
		
	}
	#endregion

    #region DifficultyButtons
	public void LoadDifficultyMenu()
	{
		if (chooseDifficultyPanel != null)
		{
			chooseDifficultyPanel.SetActive(true);
		}
		animator.SetTrigger("DifEnter");
		DeactivateMenuButtons();
        // Update reads this flag to spread buttons 0 and 2 outward.
        difficultyMenuOpen = true;
	}
	public void DeactivateMenuButtons()
	{
		buttons.SetActive(false);
	}
	public void ComingSoonActiveFalse()
    {
		comingSoonPanel.SetActive(false);
	}
	public void DifficultyButtonsActiveFalse()
	{
		chooseDifficultyPanel.SetActive(false);
	}

	public void ComingSoonActiveTrue()
	{
		comingSoonPanel.SetActive(true);

		animator.SetTrigger("ComingEnter");

		// ComingExit fires 1 s after ComingEnter; the panel itself stays active until
		// ComingSoonActiveFalse is called.
		Invoke("ExitComingSoon", 1f);
	}

	private void ExitComingSoon()
	{
		animator.SetTrigger("ComingExit");
	}
	public void BackFromDifficulty()
	{
		if (buttons != null)
		{
			buttons.SetActive(true);
		}
		// Clearing the flag lets Update pull the buttons back to x 0, while the panel is hidden
		// 0.2 s later.
		difficultyMenuOpen = false;
		Invoke("DifficultyButtonsActiveFalse", 0.2f);
		animator.SetTrigger("DifExit");
	}
    public void ChangeDifficulty(string difficulty)
    {
        // Stores the difficulty string on the shared MenuSettings instance rather than on this
        // object.
        SuperiorTrialPlayerMenuSettings.instance.difficulty = difficulty;
    }
    #endregion

    #region Others
	public void BackToMain()
	{
		mainPanel.SetActive(true);
	}
	public void Exit()
	{
		Application.Quit();
	}
	#endregion
}

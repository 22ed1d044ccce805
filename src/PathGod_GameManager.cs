/*
 * A singleton tracks one run. Awake subscribes three events, resets counters and caches the Canvas
 * and UI controller, and OnDestroy unsubscribes the same handlers. Init starts the game, fills the
 * UI slots and applies the chosen skin. Score and diamond events count up only while the game is
 * started, not over and not paused. Each new score lets IsScoreLevel shorten FallTime and relabel
 * the stage texts.
 */
using UnityEngine;

public class PathGod_GameManager : MonoSingleton<PathGod_GameManager>
{
	public bool IsGameStarted
{
	get;
	set;
}

	public bool IsGameOver
{
	get;
	set;
}

	public bool IsPause
{
	get;
	set;
}

	public bool IsPlayMove
{
	get;
	set;
}

	/// <summary>
	/// Awake sets 7, but the first scored point drops it to 6.
	/// </summary>
	public float FallTime
{
	get;
	set;
}

	public int GameScore
{
	get;
	set;
}

	public int GameDiamond
{
	get;
	set;
}

	public UGUICommonControl FGUI
{
	get;
	set;
}

	private Canvas canvas;

	protected override void Awake()
	{
		base.Awake ();
		EventCenter.AddListener (EventDefine.Show_PathGod_AddScore, AddGameScore);
		EventCenter.AddListener (EventDefine.Show_PathGod_AddDiamond, AddGameDiamond);
		EventCenter.AddListener (EventDefine.Show_PathGod_PlayerMove, PlayerMove);
		GameScore = 0;
		GameDiamond = 0;
		FallTime = 7f;
		// A GameObject named Canvas must exist when Awake runs.
		canvas = GameObject.Find ("Canvas").GetComponent<Canvas> ();
		FGUI = MonoSingleton<UGUICommonControl>.Instance;
	}

	private void OnDestroy()
	{
		EventCenter.RemoveListener (EventDefine.Show_PathGod_AddScore, AddGameScore);
		EventCenter.RemoveListener (EventDefine.Show_PathGod_AddDiamond, AddGameDiamond);
		EventCenter.RemoveListener (EventDefine.Show_PathGod_PlayerMove, PlayerMove);
	}

	/// <summary>
	/// Skin indexes skinBGSpriteList. Slot 0 shows the score and slot 1 the diamonds, while slots 2
	/// to 4 take the target and stage labels later rewritten by IsScoreLevel.
	/// </summary>
	public void Init(int Skin)
	{
		MonoSingleton<PathGod_SoundManager>.Instance.ButtonClickPlay ("ButtonClick");
		IsGameStarted = true;
		SetCanvasLayer ("Default");
		FGUI.SetGameValue (0, "0", false);
		FGUI.SetGameValue (1, "0", false);
		FGUI.SetGameValue (2, "500", false);
		FGUI.SetGameValue (3, "第一关", false);
		FGUI.SetGameValue (4, "第二关", false);
		GameObject.FindWithTag ("Player").GetComponent<SpriteRenderer> ().sprite = MonoSingleton<PathGod_ManagerVars>.Instance.skinBGSpriteList [Skin];
	}

	private void PlayerMove()
	{
		IsPlayMove = true;
	}

	private void AddGameScore()
	{
		if (!IsGameStarted || IsGameOver || IsPause) {
			return;
		}
		// The score increases by exactly one per event, so it passes through every band in order.
		GameScore++;
		FGUI.SetGameValue (0, GameScore.ToString (), true);
		IsScoreLevel (GameScore);
	}

	/// <summary>
	/// Each branch checks FallTime first so labels are rewritten once per band: 501 sets 5 and
	/// relabels, while 502 sees 5 and skips. Bounds are strict, so at exactly 500 nothing changes.
	/// </summary>
	private void IsScoreLevel(int score)
	{
		if (score < 500) {
			if (FallTime != 6f) {
				FallTime = 6f;
			}
		}
		else if (score > 500 && score < 1000) {
			if (FallTime != 5f) {
				FallTime = 5f;
				FGUI.SetGameValue (2, "1000", false);
				FGUI.SetGameValue (3, "第二关", false);
				FGUI.SetGameValue (4, "第三关", false);
			}
		}
		else if (score > 1000 && score < 2000) {
			if (FallTime != 4f) {
				FallTime = 4f;
				FGUI.SetGameValue (2, "2000", false);
				FGUI.SetGameValue (3, "第三关", false);
				FGUI.SetGameValue (4, "第四关", false);
			}
		}
		else if (score > 2000 && score < 3000) {
			if (FallTime != 3f) {
				FallTime = 3f;
				FGUI.SetGameValue (2, "3000", false);
				FGUI.SetGameValue (3, "第四关", false);
				FGUI.SetGameValue (4, "第五关", false);
			}
		}
		else if (score > 3000 && score < 4000) {
			if (FallTime != 2f) {
				FallTime = 2f;
				FGUI.SetGameValue (2, "4000", false);
				FGUI.SetGameValue (3, "第五关", false);
				FGUI.SetGameValue (4, "第六关", false);
			}
		}
		else if (score > 4000 && score < 5000) {
			if (FallTime != 1f) {
				FallTime = 1f;
				FGUI.SetGameValue (2, "5000", false);
				FGUI.SetGameValue (3, "第六关", false);
				FGUI.SetGameValue (4, "极限挑战", false);
			}
		}
		else if (score > 5000 && FallTime != 0.5f) {
			FallTime = 0.5f;
			FGUI.SetGameValue (2, "超越自我", false);
			FGUI.SetGameValue (3, "极限挑战", false);
			FGUI.SetGameValue (4, "无", false);
		}
	}

	private void AddGameDiamond()
	{
		if (!IsGameStarted || IsGameOver || IsPause) {
			return;
		}
		GameDiamond++;
		FGUI.SetGameValue (1, GameDiamond.ToString (), false);
	}

	/// <summary>
	/// Passes the final score and diamond count to the UI controller's end screen.
	/// </summary>
	public void DealyShowGameOverPanel()
	{
		FGUI.GameEnd (3, GameScore, GameDiamond);
	}

	public void SetCanvasLayer(string name)
	{
		canvas.sortingLayerName = name;
	}
}

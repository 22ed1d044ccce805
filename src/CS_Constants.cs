/*
 * Shared constants for the game: display texts, some with a {0} placeholder for a count, key and
 * scene-name strings, character pricing and a level-length value.
 */
using UnityEngine;

public class CS_Constants
{
    public const string MISSION_TEXT = "MISSION";
    public const string SKIP_MISSION_FOR_TEXT = "SKIP FOR";
    public const string SKIP_MISSION_TEXT = "SKIP MISSION";
    /// <summary>
    /// {0} is a composite-format placeholder, so formatting this text with 5 through string.Format
    /// gives "COLLECT 5 STARS".
    /// </summary>
    public const string COLLECT_STAR_TEXT = "COLLECT {0} STARS";
    public const string COLLECT_SCORE_TEXT = "COLLECT {0} SCORES";
    public const string PLAYED_TIME_TEXT = "PLAYED {0} SECONDS";

	/// <summary>
	/// CS_GameInfo prices character i (zero-based) at FIRST + DELTA * i, so the first three
	/// characters cost 20, 25 and 30.
	/// </summary>
	public const int FIRST_CHARACTER_PRICE = 20;
	public const int DELTA_CHARACTER_PRICE = 5;

    public const string ACTIVE_LEVEL = "ActiveLevel";
    public const string CURRENT_LEVEL = "CurrentLevel";
    public const string FINISHED_TEXT = "FINISHED";
    public const string FAILED_TEXT = "当前关卡";
	public const string SPLIT_TEXT = "Split";
	public const string SPLIT_SCENE_NAME = "CS_GameSplit";
	public const string SAVED_GAME_NAME = "ColorSwitch";
	public const string LEVEL_IDS = "LevelIDs";
	public const string LEVEL_LOCKEDS = "LevelLocked";
	public const string CHARACTER_ID = "CharacterID";
	public const string CHARACTER_UNLOCKED = "CharacterUnlocked";
	public const string CURRENT_CHAR_ID = "CurrentCharId";
	public const string SPLIT_TITLE = "难度关卡";
	public const string CURRENT_VERSION = "CurrentVersion";
	public const int SPIT_LEVEL_LENGTH = 100;
    public const string IS_RATE = "IsRate";
    public const string CANVAS_MENU_TAG = "CanvasMenu";
    public const string CANVAS_ABOUT_TAG = "CanvasAbout";
}

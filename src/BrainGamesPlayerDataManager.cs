/*
 * Keeps each mini-game's per-level progress in Unity PlayerPrefs. Each level has an unlock flag
 * stored as the string "yes" or "no" under "Key_<Game>.Level_<n>_Availability" and a best score
 * stored as an int under "Key_<Game>.Level_<n>_TotalPoints". InitPlayerData seeds these keys with
 * level 1 open and later levels locked. SetLevelOpening flips one flag to "yes", SetPointsPerLevel
 * raises a stored score only when the new one is higher, and GetGamesData reads both back as a
 * two-int array. The three keyed methods turn a display name such as "Choose a symbol" plus a
 * level number into keys through nested switches, and they log an error and do nothing for any
 * pair they do not list. Progress lives in PlayerPrefs rather than in fields, so separate
 * instances share it, and DeleteAllPlayerData wipes it until InitPlayerData runs again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// A plain class rather than a MonoBehaviour, so callers create it with new instead of attaching it
/// to a GameObject. Every progress read and write goes straight to PlayerPrefs. What a caller sees
/// therefore depends on the order of calls across the whole application, not on which instance it
/// holds.
/// </summary>
public class BrainGamesPlayerDataManager {
	internal int numberCorrectAnswersForWholeLevel;
	internal int numberWrongAnswersForWholeLevel;

	/// <summary>
	/// DeleteAllPlayerData.
	/// </summary>
	internal void DeleteAllPlayerData()
	{		
		// Removes every PlayerPrefs key the application has stored, not only the progress keys, so
		// "fxEnable", "musicEnable" and "PrimaryInitializationCompleted" are gone as well.
		// Afterwards GetGamesData falls back to "no" and 0 and reports even level 1 of each game
		// as locked. InitPlayerData must be called again to reopen the first levels.
		PlayerPrefs.DeleteAll();
	}

	/// <summary>
	/// Gets the games data.
	/// </summary>
	/// <returns>The games data.</returns>
	/// <param name="gameName">Game name.</param>
	/// <param name="levelNumber">Level number.</param>
	internal int[] GetGamesData(string gameName, int levelNumber)
	{
		// Slot 0 receives the unlock flag as 1 or 0 and slot 1 the stored best score. A fresh
		// array is built on each call, so a caller may keep or change it without affecting later
		// results.
		int[] gameData = new int[2];
		// Stays empty when the game name or level number matches no case. The check after the
		// switch turns that into status 0, so an unknown pair reads the same as a locked level.
		string levelStatus = "";
		int status = 0;
		// Left at 0 for an unmatched pair. For a matched pair, the GetInt fallback of 0 covers a
		// key that was never written, for example after DeleteAllPlayerData.
		int pointForLevel = 0;

		// Matching uses the exact display names and is ordinal and case-sensitive, so
		// "calculation" or a name with a trailing space lands in the default branch. A null
		// gameName also reaches default rather than throwing, because a C# string switch matches
		// null against no case label.
		switch(gameName)
		{
		// Calculation lists levels 1 to 10 under the key fragment "Key_Calculation". Only this
		// game and "Equation" use a key fragment identical to the display name; the others join
		// and capitalise the words.
		case "Calculation":
			// The inner switch picks the level. Each arm reads two keys and falls back to "no" and
			// 0 when a key is absent, so a missing key never throws.
			switch (levelNumber) {
			case 1:
				// Example: after InitPlayerData this returns "yes" and 0, so the call yields {1,
				// 0}. Once SetPointsPerLevel("Calculation", 1, 30) has run, the same call yields
				// {1, 30}.
				levelStatus = PlayerPrefs.GetString("Key_Calculation.Level_1_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt("Key_Calculation.Level_1_TotalPoints", 0);
				break;

			case 2:
				levelStatus = PlayerPrefs.GetString ("Key_Calculation.Level_2_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Calculation.Level_2_TotalPoints", 0);
				break;

			case 3:
				levelStatus = PlayerPrefs.GetString ("Key_Calculation.Level_3_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Calculation.Level_3_TotalPoints", 0);
				break;

			case 4:
				levelStatus = PlayerPrefs.GetString ("Key_Calculation.Level_4_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Calculation.Level_4_TotalPoints", 0);
				break;

			case 5:
				levelStatus = PlayerPrefs.GetString ("Key_Calculation.Level_5_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Calculation.Level_5_TotalPoints", 0);
				break;

			case 6:
				// Level 6 reads "no" until SetLevelOpening("Calculation", 6) has run. The
				// TotalPoints read below it does not depend on that flag, so a score can be
				// returned for a level still marked locked.
				levelStatus = PlayerPrefs.GetString ("Key_Calculation.Level_6_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Calculation.Level_6_TotalPoints", 0);
				break;

			case 7:
				levelStatus = PlayerPrefs.GetString ("Key_Calculation.Level_7_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Calculation.Level_7_TotalPoints", 0);
				break;

			case 8:
				levelStatus = PlayerPrefs.GetString ("Key_Calculation.Level_8_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Calculation.Level_8_TotalPoints", 0);
				break;

			case 9:
				levelStatus = PlayerPrefs.GetString ("Key_Calculation.Level_9_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Calculation.Level_9_TotalPoints", 0);
				break;

			case 10:
				levelStatus = PlayerPrefs.GetString ("Key_Calculation.Level_10_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Calculation.Level_10_TotalPoints", 0);
				break;

			default:
				// A level of 0, a negative number, or 11 and above ends here. Nothing is read, the
				// error is logged, and the result is {0, 0}, which looks the same as a real locked
				// level with no score.
				Debug.LogError ("Incorrect Calculation level number");
				break;
			}
			break;

		// The display name "Choose a symbol" maps to the key fragment "Key_ChooseASymbol". The
		// same keys are spelled by hand again in SetPointsPerLevel, SetLevelOpening and
		// InitPlayerData, so a rename must be repeated in all four places or reads and writes stop
		// meeting.
		case "Choose a symbol":
			switch (levelNumber) {
			case 1:
				levelStatus = PlayerPrefs.GetString ("Key_ChooseASymbol.Level_1_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ChooseASymbol.Level_1_TotalPoints", 0);
				break;
				
			case 2:
				levelStatus = PlayerPrefs.GetString ("Key_ChooseASymbol.Level_2_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ChooseASymbol.Level_2_TotalPoints", 0);
				break;
				
			case 3:
				levelStatus = PlayerPrefs.GetString ("Key_ChooseASymbol.Level_3_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ChooseASymbol.Level_3_TotalPoints", 0);
				break;
				
			case 4:
				levelStatus = PlayerPrefs.GetString ("Key_ChooseASymbol.Level_4_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ChooseASymbol.Level_4_TotalPoints", 0);
				break;
				
			case 5:
				levelStatus = PlayerPrefs.GetString ("Key_ChooseASymbol.Level_5_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ChooseASymbol.Level_5_TotalPoints", 0);
				break;
				
			case 6:
				levelStatus = PlayerPrefs.GetString ("Key_ChooseASymbol.Level_6_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ChooseASymbol.Level_6_TotalPoints", 0);
				break;
				
			case 7:
				levelStatus = PlayerPrefs.GetString ("Key_ChooseASymbol.Level_7_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ChooseASymbol.Level_7_TotalPoints", 0);
				break;
				
			case 8:
				levelStatus = PlayerPrefs.GetString ("Key_ChooseASymbol.Level_8_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ChooseASymbol.Level_8_TotalPoints", 0);
				break;
				
			case 9:
				levelStatus = PlayerPrefs.GetString ("Key_ChooseASymbol.Level_9_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ChooseASymbol.Level_9_TotalPoints", 0);
				break;
				
			case 10:
				levelStatus = PlayerPrefs.GetString ("Key_ChooseASymbol.Level_10_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ChooseASymbol.Level_10_TotalPoints", 0);
				break;
				
			default:
				// This game lists ten levels, so any levelNumber outside 1 to 10 reaches this log.
				// The message names the key fragment, not the display name the caller passed.
				Debug.LogError ("Incorrect ChooseASymbol level number");
				break;
			}
			break;

		// "Choose a number" maps to "Key_ChooseANumber" with ten levels. Its keys differ from the
		// symbol game's only in the middle word, so any copied arm must have both its Availability
		// key and its TotalPoints key edited.
		case "Choose a number":
			switch (levelNumber) {
			case 1:
				levelStatus = PlayerPrefs.GetString ("Key_ChooseANumber.Level_1_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ChooseANumber.Level_1_TotalPoints", 0);
				break;
				
			case 2:
				levelStatus = PlayerPrefs.GetString ("Key_ChooseANumber.Level_2_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ChooseANumber.Level_2_TotalPoints", 0);
				break;
				
			case 3:
				levelStatus = PlayerPrefs.GetString ("Key_ChooseANumber.Level_3_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ChooseANumber.Level_3_TotalPoints", 0);
				break;
				
			case 4:
				levelStatus = PlayerPrefs.GetString ("Key_ChooseANumber.Level_4_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ChooseANumber.Level_4_TotalPoints", 0);
				break;
				
			case 5:
				levelStatus = PlayerPrefs.GetString ("Key_ChooseANumber.Level_5_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ChooseANumber.Level_5_TotalPoints", 0);
				break;
				
			case 6:
				levelStatus = PlayerPrefs.GetString ("Key_ChooseANumber.Level_6_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ChooseANumber.Level_6_TotalPoints", 0);
				break;
				
			case 7:
				levelStatus = PlayerPrefs.GetString ("Key_ChooseANumber.Level_7_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ChooseANumber.Level_7_TotalPoints", 0);
				break;
				
			case 8:
				levelStatus = PlayerPrefs.GetString ("Key_ChooseANumber.Level_8_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ChooseANumber.Level_8_TotalPoints", 0);
				break;
				
			case 9:
				levelStatus = PlayerPrefs.GetString ("Key_ChooseANumber.Level_9_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ChooseANumber.Level_9_TotalPoints", 0);
				break;
				
			case 10:
				levelStatus = PlayerPrefs.GetString ("Key_ChooseANumber.Level_10_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ChooseANumber.Level_10_TotalPoints", 0);
				break;
				
			default:
				Debug.LogError ("Incorrect ChooseANumber level number");
				break;
			}
			break;

		// "Counting pictures" lists only eight levels. A levelNumber of 9 or 10 is valid for
		// several other games but falls to the default branch here and yields {0, 0}.
		case "Counting pictures":
			switch (levelNumber) {
			case 1:
				levelStatus = PlayerPrefs.GetString ("Key_CountingPictures.Level_1_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_CountingPictures.Level_1_TotalPoints", 0);
				break;
				
			case 2:
				levelStatus = PlayerPrefs.GetString ("Key_CountingPictures.Level_2_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_CountingPictures.Level_2_TotalPoints", 0);
				break;
				
			case 3:
				levelStatus = PlayerPrefs.GetString ("Key_CountingPictures.Level_3_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_CountingPictures.Level_3_TotalPoints", 0);
				break;
				
			case 4:
				levelStatus = PlayerPrefs.GetString ("Key_CountingPictures.Level_4_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_CountingPictures.Level_4_TotalPoints", 0);
				break;
				
			case 5:
				levelStatus = PlayerPrefs.GetString ("Key_CountingPictures.Level_5_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_CountingPictures.Level_5_TotalPoints", 0);
				break;
				
			case 6:
				levelStatus = PlayerPrefs.GetString ("Key_CountingPictures.Level_6_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_CountingPictures.Level_6_TotalPoints", 0);
				break;
				
			case 7:
				levelStatus = PlayerPrefs.GetString ("Key_CountingPictures.Level_7_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_CountingPictures.Level_7_TotalPoints", 0);
				break;
				
			case 8:
				levelStatus = PlayerPrefs.GetString ("Key_CountingPictures.Level_8_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_CountingPictures.Level_8_TotalPoints", 0);
				break;
				
			default:
				Debug.LogError ("Incorrect CountingPictures level number");
				break;
			}
			break;

		// "Moving numbers" lists nine levels, so level 10 is reported through the error log. Its
		// keys use the fragment "Key_MovingNumbers".
		case "Moving numbers":
			switch (levelNumber) {
			case 1:
				levelStatus = PlayerPrefs.GetString ("Key_MovingNumbers.Level_1_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_MovingNumbers.Level_1_TotalPoints", 0);
				break;
				
			case 2:
				levelStatus = PlayerPrefs.GetString ("Key_MovingNumbers.Level_2_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_MovingNumbers.Level_2_TotalPoints", 0);
				break;
				
			case 3:
				levelStatus = PlayerPrefs.GetString ("Key_MovingNumbers.Level_3_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_MovingNumbers.Level_3_TotalPoints", 0);
				break;
				
			case 4:
				levelStatus = PlayerPrefs.GetString ("Key_MovingNumbers.Level_4_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_MovingNumbers.Level_4_TotalPoints", 0);
				break;
				
			case 5:
				levelStatus = PlayerPrefs.GetString ("Key_MovingNumbers.Level_5_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_MovingNumbers.Level_5_TotalPoints", 0);
				break;
				
			case 6:
				levelStatus = PlayerPrefs.GetString ("Key_MovingNumbers.Level_6_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_MovingNumbers.Level_6_TotalPoints", 0);
				break;
				
			case 7:
				levelStatus = PlayerPrefs.GetString ("Key_MovingNumbers.Level_7_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_MovingNumbers.Level_7_TotalPoints", 0);
				break;
				
			case 8:
				levelStatus = PlayerPrefs.GetString ("Key_MovingNumbers.Level_8_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_MovingNumbers.Level_8_TotalPoints", 0);
				break;
				
			case 9:
				levelStatus = PlayerPrefs.GetString ("Key_MovingNumbers.Level_9_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_MovingNumbers.Level_9_TotalPoints", 0);
				break;
				
			default:
				Debug.LogError ("Incorrect MovingNumbers level number");
				break;
			}
			break;

		// "Flashing numbers" also lists nine levels, under "Key_FlashingNumbers". The level number
		// in the key equals the one passed in, starting at 1 with no zero-based shift.
		case "Flashing numbers":
			switch (levelNumber) {
			case 1:
				levelStatus = PlayerPrefs.GetString ("Key_FlashingNumbers.Level_1_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_FlashingNumbers.Level_1_TotalPoints", 0);
				break;
				
			case 2:
				levelStatus = PlayerPrefs.GetString ("Key_FlashingNumbers.Level_2_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_FlashingNumbers.Level_2_TotalPoints", 0);
				break;
				
			case 3:
				levelStatus = PlayerPrefs.GetString ("Key_FlashingNumbers.Level_3_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_FlashingNumbers.Level_3_TotalPoints", 0);
				break;
				
			case 4:
				levelStatus = PlayerPrefs.GetString ("Key_FlashingNumbers.Level_4_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_FlashingNumbers.Level_4_TotalPoints", 0);
				break;
				
			case 5:
				levelStatus = PlayerPrefs.GetString ("Key_FlashingNumbers.Level_5_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_FlashingNumbers.Level_5_TotalPoints", 0);
				break;
				
			case 6:
				levelStatus = PlayerPrefs.GetString ("Key_FlashingNumbers.Level_6_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_FlashingNumbers.Level_6_TotalPoints", 0);
				break;
				
			case 7:
				levelStatus = PlayerPrefs.GetString ("Key_FlashingNumbers.Level_7_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_FlashingNumbers.Level_7_TotalPoints", 0);
				break;
				
			case 8:
				levelStatus = PlayerPrefs.GetString ("Key_FlashingNumbers.Level_8_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_FlashingNumbers.Level_8_TotalPoints", 0);
				break;
				
			case 9:
				levelStatus = PlayerPrefs.GetString ("Key_FlashingNumbers.Level_9_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_FlashingNumbers.Level_9_TotalPoints", 0);
				break;
				
			default:
				Debug.LogError ("Incorrect FlashingNumbers level number");
				break;
			}
			break;

		// "Colorful numbers" lists eight levels under "Key_ColorfulNumbers". The spelling
		// "Colorful" must match exactly; "Colourful" would fall to the outer default.
		case "Colorful numbers":
			switch (levelNumber) {
			case 1:
				levelStatus = PlayerPrefs.GetString ("Key_ColorfulNumbers.Level_1_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ColorfulNumbers.Level_1_TotalPoints", 0);
				break;
				
			case 2:
				levelStatus = PlayerPrefs.GetString ("Key_ColorfulNumbers.Level_2_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ColorfulNumbers.Level_2_TotalPoints", 0);
				break;
				
			case 3:
				levelStatus = PlayerPrefs.GetString ("Key_ColorfulNumbers.Level_3_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ColorfulNumbers.Level_3_TotalPoints", 0);
				break;
				
			case 4:
				levelStatus = PlayerPrefs.GetString ("Key_ColorfulNumbers.Level_4_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ColorfulNumbers.Level_4_TotalPoints", 0);
				break;
				
			case 5:
				levelStatus = PlayerPrefs.GetString ("Key_ColorfulNumbers.Level_5_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ColorfulNumbers.Level_5_TotalPoints", 0);
				break;
				
			case 6:
				levelStatus = PlayerPrefs.GetString ("Key_ColorfulNumbers.Level_6_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ColorfulNumbers.Level_6_TotalPoints", 0);
				break;
				
			case 7:
				levelStatus = PlayerPrefs.GetString ("Key_ColorfulNumbers.Level_7_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ColorfulNumbers.Level_7_TotalPoints", 0);
				break;
				
			case 8:
				levelStatus = PlayerPrefs.GetString ("Key_ColorfulNumbers.Level_8_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ColorfulNumbers.Level_8_TotalPoints", 0);
				break;
				
			default:
				Debug.LogError ("Incorrect ColorfulNumbers level number");
				break;
			}
			break;

		// "Shining numbers" has the fewest levels of all the games, five. Levels 6 to 10 give {0,
		// 0} and a logged error.
		case "Shining numbers":
			switch (levelNumber) {
			case 1:
				levelStatus = PlayerPrefs.GetString ("Key_ShiningNumbers.Level_1_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ShiningNumbers.Level_1_TotalPoints", 0);
				break;
				
			case 2:
				levelStatus = PlayerPrefs.GetString ("Key_ShiningNumbers.Level_2_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ShiningNumbers.Level_2_TotalPoints", 0);
				break;
				
			case 3:
				levelStatus = PlayerPrefs.GetString ("Key_ShiningNumbers.Level_3_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ShiningNumbers.Level_3_TotalPoints", 0);
				break;
				
			case 4:
				levelStatus = PlayerPrefs.GetString ("Key_ShiningNumbers.Level_4_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ShiningNumbers.Level_4_TotalPoints", 0);
				break;
				
			case 5:
				levelStatus = PlayerPrefs.GetString ("Key_ShiningNumbers.Level_5_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ShiningNumbers.Level_5_TotalPoints", 0);
				break;
				
			default:
				Debug.LogError ("Incorrect ShiningNumbers level number");
				break;
			}
			break;

		// "Min and Max" needs the capital M in "Max"; "Min and max" does not match. Its six levels
		// use the fragment "Key_MinAndMax".
		case "Min and Max":
			switch (levelNumber) {
			case 1:
				levelStatus = PlayerPrefs.GetString ("Key_MinAndMax.Level_1_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_MinAndMax.Level_1_TotalPoints", 0);
				break;
				
			case 2:
				levelStatus = PlayerPrefs.GetString ("Key_MinAndMax.Level_2_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_MinAndMax.Level_2_TotalPoints", 0);
				break;
				
			case 3:
				levelStatus = PlayerPrefs.GetString ("Key_MinAndMax.Level_3_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_MinAndMax.Level_3_TotalPoints", 0);
				break;
				
			case 4:
				levelStatus = PlayerPrefs.GetString ("Key_MinAndMax.Level_4_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_MinAndMax.Level_4_TotalPoints", 0);
				break;
				
			case 5:
				levelStatus = PlayerPrefs.GetString ("Key_MinAndMax.Level_5_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_MinAndMax.Level_5_TotalPoints", 0);
				break;
				
			case 6:
				levelStatus = PlayerPrefs.GetString ("Key_MinAndMax.Level_6_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_MinAndMax.Level_6_TotalPoints", 0);
				break;
				
			default:
				Debug.LogError ("Incorrect MinAndMax level number");
				break;
			}
			break;

		// "Group counting" lists ten levels under "Key_GroupCounting". Only the first word of the
		// display name is capitalised, while the key capitalises both words.
		case "Group counting":
			switch (levelNumber) {
			case 1:
				levelStatus = PlayerPrefs.GetString ("Key_GroupCounting.Level_1_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_GroupCounting.Level_1_TotalPoints", 0);
				break;
				
			case 2:
				levelStatus = PlayerPrefs.GetString ("Key_GroupCounting.Level_2_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_GroupCounting.Level_2_TotalPoints", 0);
				break;
				
			case 3:
				levelStatus = PlayerPrefs.GetString ("Key_GroupCounting.Level_3_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_GroupCounting.Level_3_TotalPoints", 0);
				break;
				
			case 4:
				levelStatus = PlayerPrefs.GetString ("Key_GroupCounting.Level_4_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_GroupCounting.Level_4_TotalPoints", 0);
				break;
				
			case 5:
				levelStatus = PlayerPrefs.GetString ("Key_GroupCounting.Level_5_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_GroupCounting.Level_5_TotalPoints", 0);
				break;
				
			case 6:
				levelStatus = PlayerPrefs.GetString ("Key_GroupCounting.Level_6_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_GroupCounting.Level_6_TotalPoints", 0);
				break;
				
			case 7:
				levelStatus = PlayerPrefs.GetString ("Key_GroupCounting.Level_7_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_GroupCounting.Level_7_TotalPoints", 0);
				break;
				
			case 8:
				levelStatus = PlayerPrefs.GetString ("Key_GroupCounting.Level_8_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_GroupCounting.Level_8_TotalPoints", 0);
				break;
				
			case 9:
				levelStatus = PlayerPrefs.GetString ("Key_GroupCounting.Level_9_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_GroupCounting.Level_9_TotalPoints", 0);
				break;
				
			case 10:
				levelStatus = PlayerPrefs.GetString ("Key_GroupCounting.Level_10_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_GroupCounting.Level_10_TotalPoints", 0);
				break;
				
			default:
				Debug.LogError ("Incorrect GroupCounting level number");
				break;
			}
			break;

		// "Three numbers" lists ten levels under "Key_ThreeNumbers". Like every arm, it fills both
		// locals before the shared status conversion after the switch.
		case "Three numbers":
			switch (levelNumber) {
			case 1:
				levelStatus = PlayerPrefs.GetString ("Key_ThreeNumbers.Level_1_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ThreeNumbers.Level_1_TotalPoints", 0);
				break;
				
			case 2:
				levelStatus = PlayerPrefs.GetString ("Key_ThreeNumbers.Level_2_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ThreeNumbers.Level_2_TotalPoints", 0);
				break;
				
			case 3:
				levelStatus = PlayerPrefs.GetString ("Key_ThreeNumbers.Level_3_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ThreeNumbers.Level_3_TotalPoints", 0);
				break;
				
			case 4:
				levelStatus = PlayerPrefs.GetString ("Key_ThreeNumbers.Level_4_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ThreeNumbers.Level_4_TotalPoints", 0);
				break;
				
			case 5:
				levelStatus = PlayerPrefs.GetString ("Key_ThreeNumbers.Level_5_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ThreeNumbers.Level_5_TotalPoints", 0);
				break;
				
			case 6:
				levelStatus = PlayerPrefs.GetString ("Key_ThreeNumbers.Level_6_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ThreeNumbers.Level_6_TotalPoints", 0);
				break;
				
			case 7:
				levelStatus = PlayerPrefs.GetString ("Key_ThreeNumbers.Level_7_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ThreeNumbers.Level_7_TotalPoints", 0);
				break;
				
			case 8:
				levelStatus = PlayerPrefs.GetString ("Key_ThreeNumbers.Level_8_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ThreeNumbers.Level_8_TotalPoints", 0);
				break;
				
			case 9:
				levelStatus = PlayerPrefs.GetString ("Key_ThreeNumbers.Level_9_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ThreeNumbers.Level_9_TotalPoints", 0);
				break;
				
			case 10:
				levelStatus = PlayerPrefs.GetString ("Key_ThreeNumbers.Level_10_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_ThreeNumbers.Level_10_TotalPoints", 0);
				break;
				
			default:
				Debug.LogError ("Incorrect ThreeNumbers level number");
				break;
			}
			break;

		// "Equation" lists ten levels, and its key fragment is the display name itself with the
		// "Key_" prefix.
		case "Equation":
			switch (levelNumber) {
			case 1:
				levelStatus = PlayerPrefs.GetString ("Key_Equation.Level_1_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Equation.Level_1_TotalPoints", 0);
				break;
				
			case 2:
				levelStatus = PlayerPrefs.GetString ("Key_Equation.Level_2_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Equation.Level_2_TotalPoints", 0);
				break;
				
			case 3:
				levelStatus = PlayerPrefs.GetString ("Key_Equation.Level_3_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Equation.Level_3_TotalPoints", 0);
				break;
				
			case 4:
				levelStatus = PlayerPrefs.GetString ("Key_Equation.Level_4_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Equation.Level_4_TotalPoints", 0);
				break;
				
			case 5:
				levelStatus = PlayerPrefs.GetString ("Key_Equation.Level_5_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Equation.Level_5_TotalPoints", 0);
				break;
				
			case 6:
				levelStatus = PlayerPrefs.GetString ("Key_Equation.Level_6_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Equation.Level_6_TotalPoints", 0);
				break;
				
			case 7:
				levelStatus = PlayerPrefs.GetString ("Key_Equation.Level_7_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Equation.Level_7_TotalPoints", 0);
				break;
				
			case 8:
				levelStatus = PlayerPrefs.GetString ("Key_Equation.Level_8_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Equation.Level_8_TotalPoints", 0);
				break;
				
			case 9:
				levelStatus = PlayerPrefs.GetString ("Key_Equation.Level_9_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Equation.Level_9_TotalPoints", 0);
				break;
				
			case 10:
				levelStatus = PlayerPrefs.GetString ("Key_Equation.Level_10_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Equation.Level_10_TotalPoints", 0);
				break;
				
			default:
				Debug.LogError ("Incorrect Equation level number");
				break;
			}
			break;

		// "Choose 2 symbols" uses the digit 2 in both the display name and "Key_Choose2Symbols",
		// so "Choose two symbols" does not match. It lists ten levels.
		case "Choose 2 symbols":
			switch (levelNumber) {
			case 1:
				levelStatus = PlayerPrefs.GetString ("Key_Choose2Symbols.Level_1_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Choose2Symbols.Level_1_TotalPoints", 0);
				break;
				
			case 2:
				levelStatus = PlayerPrefs.GetString ("Key_Choose2Symbols.Level_2_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Choose2Symbols.Level_2_TotalPoints", 0);
				break;
				
			case 3:
				levelStatus = PlayerPrefs.GetString ("Key_Choose2Symbols.Level_3_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Choose2Symbols.Level_3_TotalPoints", 0);
				break;
				
			case 4:
				levelStatus = PlayerPrefs.GetString ("Key_Choose2Symbols.Level_4_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Choose2Symbols.Level_4_TotalPoints", 0);
				break;
				
			case 5:
				levelStatus = PlayerPrefs.GetString ("Key_Choose2Symbols.Level_5_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Choose2Symbols.Level_5_TotalPoints", 0);
				break;
				
			case 6:
				levelStatus = PlayerPrefs.GetString ("Key_Choose2Symbols.Level_6_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Choose2Symbols.Level_6_TotalPoints", 0);
				break;
				
			case 7:
				levelStatus = PlayerPrefs.GetString ("Key_Choose2Symbols.Level_7_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Choose2Symbols.Level_7_TotalPoints", 0);
				break;
				
			case 8:
				levelStatus = PlayerPrefs.GetString ("Key_Choose2Symbols.Level_8_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Choose2Symbols.Level_8_TotalPoints", 0);
				break;
				
			case 9:
				levelStatus = PlayerPrefs.GetString ("Key_Choose2Symbols.Level_9_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Choose2Symbols.Level_9_TotalPoints", 0);
				break;
				
			case 10:
				levelStatus = PlayerPrefs.GetString ("Key_Choose2Symbols.Level_10_Availability", "no");
				pointForLevel = PlayerPrefs.GetInt ("Key_Choose2Symbols.Level_10_TotalPoints", 0);
				break;
				
			default:
				Debug.LogError ("Incorrect Choose2Symbols level number");
				break;
			}
			break;

		default:
			// Reached for any name that none of the thirteen game cases lists, null included. No
			// key is read, so the caller gets {0, 0} together with this log.
			Debug.LogError ("GetGamesData: Incorrect game name");
			break;
		}

		// Only the exact string "yes" counts as unlocked; "Yes", "true" and the empty string left
		// by an unmatched pair all give 0. SetLevelOpening and InitPlayerData both write exactly
		// "yes", so that spelling cannot change in one place alone.
		if (levelStatus == "yes") {
			status = 1;
		} else {
			status = 0;
		}

		// Example: Shining numbers level 2 stored as "yes" with 18 points returns {1, 18}. A level
		// still marked "no" but holding a kept score of 12 returns {0, 12}, because the two values
		// are read independently.
		gameData [0] = status;
		gameData [1] = pointForLevel;

		// Callers read the result by position, so the order status first, points second is part of
		// the contract with them.
		return gameData;
	}

	/// <summary>
	/// Sets the points per level.
	/// </summary>
	/// <param name="gameName">Game name.</param>
	/// <param name="levelNumber">Level number.</param>
	/// <param name="points">Points.</param>
	internal void SetPointsPerLevel(string gameName, int levelNumber, int points)
	{
		// Keeps the highest score passed in since the key was last reset. Each arm reads the
		// stored value, compares, and writes only when the new score is strictly greater, so an
		// equal score causes no write.
		switch(gameName)
		{
		// Example for Calculation level 1: with 40 stored, points 35 gives 40 < 35, which is
		// false, and nothing changes. Points 55 gives 40 < 55, and the key becomes 55.
		case "Calculation":
			// Level numbers are the same 1 to 10 that GetGamesData accepts for this game, so any
			// score it can store can also be read back there.
			switch (levelNumber) {
			case 1:
				// Zero or negative points never create a missing key, because the fallback 0 is
				// not less than them. A call with 0 therefore leaves the key absent, and
				// GetGamesData still reads 0 for it.
				if (PlayerPrefs.GetInt ("Key_Calculation.Level_1_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Calculation.Level_1_TotalPoints", points);
				break;
				
			case 2:
				if (PlayerPrefs.GetInt ("Key_Calculation.Level_2_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Calculation.Level_2_TotalPoints", points);
				break;
				
			case 3:
				if (PlayerPrefs.GetInt ("Key_Calculation.Level_3_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Calculation.Level_3_TotalPoints", points);
				break;
				
			case 4:
				if (PlayerPrefs.GetInt ("Key_Calculation.Level_4_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Calculation.Level_4_TotalPoints", points);
				break;
				
			case 5:
				if (PlayerPrefs.GetInt ("Key_Calculation.Level_5_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Calculation.Level_5_TotalPoints", points);
				break;
				
			case 6:
				if (PlayerPrefs.GetInt ("Key_Calculation.Level_6_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Calculation.Level_6_TotalPoints", points);
				break;
				
			case 7:
				if (PlayerPrefs.GetInt ("Key_Calculation.Level_7_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Calculation.Level_7_TotalPoints", points);
				break;
				
			case 8:
				if (PlayerPrefs.GetInt ("Key_Calculation.Level_8_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Calculation.Level_8_TotalPoints", points);
				break;
				
			case 9:
				if (PlayerPrefs.GetInt ("Key_Calculation.Level_9_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Calculation.Level_9_TotalPoints", points);
				break;
				
			case 10:
				if (PlayerPrefs.GetInt ("Key_Calculation.Level_10_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Calculation.Level_10_TotalPoints", points);
				break;
				
			default:
				// For an unlisted level the score is dropped after logging. It is not stored under
				// any key and no exception reaches the caller.
				Debug.LogError ("Incorrect Calculation level number");
				break;
			}
			break;

		// Same read, compare and write against the "Key_ChooseASymbol" TotalPoints keys. The
		// availability flag is not consulted, so a score is kept even for a level still marked
		// "no".
		case "Choose a symbol":
			switch (levelNumber) {
			case 1:
				if (PlayerPrefs.GetInt ("Key_ChooseASymbol.Level_1_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ChooseASymbol.Level_1_TotalPoints", points);
				break;
				
			case 2:
				if (PlayerPrefs.GetInt ("Key_ChooseASymbol.Level_2_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ChooseASymbol.Level_2_TotalPoints", points);
				break;
				
			case 3:
				if (PlayerPrefs.GetInt ("Key_ChooseASymbol.Level_3_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ChooseASymbol.Level_3_TotalPoints", points);
				break;
				
			case 4:
				if (PlayerPrefs.GetInt ("Key_ChooseASymbol.Level_4_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ChooseASymbol.Level_4_TotalPoints", points);
				break;
				
			case 5:
				if (PlayerPrefs.GetInt ("Key_ChooseASymbol.Level_5_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ChooseASymbol.Level_5_TotalPoints", points);
				break;
				
			case 6:
				if (PlayerPrefs.GetInt ("Key_ChooseASymbol.Level_6_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ChooseASymbol.Level_6_TotalPoints", points);
				break;
				
			case 7:
				if (PlayerPrefs.GetInt ("Key_ChooseASymbol.Level_7_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ChooseASymbol.Level_7_TotalPoints", points);
				break;
				
			case 8:
				if (PlayerPrefs.GetInt ("Key_ChooseASymbol.Level_8_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ChooseASymbol.Level_8_TotalPoints", points);
				break;
				
			case 9:
				if (PlayerPrefs.GetInt ("Key_ChooseASymbol.Level_9_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ChooseASymbol.Level_9_TotalPoints", points);
				break;
				
			case 10:
				if (PlayerPrefs.GetInt ("Key_ChooseASymbol.Level_10_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ChooseASymbol.Level_10_TotalPoints", points);
				break;
				
			default:
				Debug.LogError ("Incorrect ChooseASymbol level number");
				break;
			}
			break;

		// In each arm the GetInt and the SetInt must name the same key. If they differ, the
		// comparison is made against one level while the write lands on another.
		case "Choose a number":
			switch (levelNumber) {
			case 1:
				if (PlayerPrefs.GetInt ("Key_ChooseANumber.Level_1_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ChooseANumber.Level_1_TotalPoints", points);
				break;
				
			case 2:
				if (PlayerPrefs.GetInt ("Key_ChooseANumber.Level_2_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ChooseANumber.Level_2_TotalPoints", points);
				break;
				
			case 3:
				if (PlayerPrefs.GetInt ("Key_ChooseANumber.Level_3_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ChooseANumber.Level_3_TotalPoints", points);
				break;
				
			case 4:
				if (PlayerPrefs.GetInt ("Key_ChooseANumber.Level_4_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ChooseANumber.Level_4_TotalPoints", points);
				break;
				
			case 5:
				if (PlayerPrefs.GetInt ("Key_ChooseANumber.Level_5_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ChooseANumber.Level_5_TotalPoints", points);
				break;
				
			case 6:
				if (PlayerPrefs.GetInt ("Key_ChooseANumber.Level_6_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ChooseANumber.Level_6_TotalPoints", points);
				break;
				
			case 7:
				if (PlayerPrefs.GetInt ("Key_ChooseANumber.Level_7_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ChooseANumber.Level_7_TotalPoints", points);
				break;
				
			case 8:
				if (PlayerPrefs.GetInt ("Key_ChooseANumber.Level_8_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ChooseANumber.Level_8_TotalPoints", points);
				break;
				
			case 9:
				if (PlayerPrefs.GetInt ("Key_ChooseANumber.Level_9_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ChooseANumber.Level_9_TotalPoints", points);
				break;
				
			case 10:
				if (PlayerPrefs.GetInt ("Key_ChooseANumber.Level_10_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ChooseANumber.Level_10_TotalPoints", points);
				break;
				
			default:
				Debug.LogError ("Incorrect ChooseANumber level number");
				break;
			}
			break;

		// "Counting pictures" accepts scores for eight levels only; a score for level 9 or 10 is
		// logged and lost.
		case "Counting pictures":
			switch (levelNumber) {
			case 1:
				if (PlayerPrefs.GetInt ("Key_CountingPictures.Level_1_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_CountingPictures.Level_1_TotalPoints", points);
				break;
				
			case 2:
				if (PlayerPrefs.GetInt ("Key_CountingPictures.Level_2_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_CountingPictures.Level_2_TotalPoints", points);
				break;
				
			case 3:
				if (PlayerPrefs.GetInt ("Key_CountingPictures.Level_3_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_CountingPictures.Level_3_TotalPoints", points);
				break;
				
			case 4:
				if (PlayerPrefs.GetInt ("Key_CountingPictures.Level_4_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_CountingPictures.Level_4_TotalPoints", points);
				break;
				
			case 5:
				if (PlayerPrefs.GetInt ("Key_CountingPictures.Level_5_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_CountingPictures.Level_5_TotalPoints", points);
				break;
				
			case 6:
				if (PlayerPrefs.GetInt ("Key_CountingPictures.Level_6_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_CountingPictures.Level_6_TotalPoints", points);
				break;
				
			case 7:
				if (PlayerPrefs.GetInt ("Key_CountingPictures.Level_7_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_CountingPictures.Level_7_TotalPoints", points);
				break;
				
			case 8:
				if (PlayerPrefs.GetInt ("Key_CountingPictures.Level_8_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_CountingPictures.Level_8_TotalPoints", points);
				break;
				
			default:
				Debug.LogError ("Incorrect CountingPictures level number");
				break;
			}
			break;

		// "Moving numbers" accepts nine levels. A score for level 10 goes to the default branch,
		// and the stored values are left untouched.
		case "Moving numbers":
			switch (levelNumber) {
			case 1:
				if (PlayerPrefs.GetInt ("Key_MovingNumbers.Level_1_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_MovingNumbers.Level_1_TotalPoints", points);
				break;
				
			case 2:
				if (PlayerPrefs.GetInt ("Key_MovingNumbers.Level_2_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_MovingNumbers.Level_2_TotalPoints", points);
				break;
				
			case 3:
				if (PlayerPrefs.GetInt ("Key_MovingNumbers.Level_3_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_MovingNumbers.Level_3_TotalPoints", points);
				break;
				
			case 4:
				if (PlayerPrefs.GetInt ("Key_MovingNumbers.Level_4_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_MovingNumbers.Level_4_TotalPoints", points);
				break;
				
			case 5:
				if (PlayerPrefs.GetInt ("Key_MovingNumbers.Level_5_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_MovingNumbers.Level_5_TotalPoints", points);
				break;
				
			case 6:
				if (PlayerPrefs.GetInt ("Key_MovingNumbers.Level_6_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_MovingNumbers.Level_6_TotalPoints", points);
				break;
				
			case 7:
				if (PlayerPrefs.GetInt ("Key_MovingNumbers.Level_7_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_MovingNumbers.Level_7_TotalPoints", points);
				break;
				
			case 8:
				if (PlayerPrefs.GetInt ("Key_MovingNumbers.Level_8_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_MovingNumbers.Level_8_TotalPoints", points);
				break;
				
			case 9:
				if (PlayerPrefs.GetInt ("Key_MovingNumbers.Level_9_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_MovingNumbers.Level_9_TotalPoints", points);
				break;
				
			default:
				Debug.LogError ("Incorrect MovingNumbers level number");
				break;
			}
			break;

		// "Flashing numbers" accepts nine levels under "Key_FlashingNumbers". The comparison is
		// plain int ordering, so a stored 0 is replaced by 1 but not by -3.
		case "Flashing numbers":
			switch (levelNumber) {
			case 1:
				if (PlayerPrefs.GetInt ("Key_FlashingNumbers.Level_1_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_FlashingNumbers.Level_1_TotalPoints", points);
				break;
				
			case 2:
				if (PlayerPrefs.GetInt ("Key_FlashingNumbers.Level_2_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_FlashingNumbers.Level_2_TotalPoints", points);
				break;
				
			case 3:
				if (PlayerPrefs.GetInt ("Key_FlashingNumbers.Level_3_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_FlashingNumbers.Level_3_TotalPoints", points);
				break;
				
			case 4:
				if (PlayerPrefs.GetInt ("Key_FlashingNumbers.Level_4_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_FlashingNumbers.Level_4_TotalPoints", points);
				break;
				
			case 5:
				if (PlayerPrefs.GetInt ("Key_FlashingNumbers.Level_5_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_FlashingNumbers.Level_5_TotalPoints", points);
				break;
				
			case 6:
				if (PlayerPrefs.GetInt ("Key_FlashingNumbers.Level_6_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_FlashingNumbers.Level_6_TotalPoints", points);
				break;
				
			case 7:
				if (PlayerPrefs.GetInt ("Key_FlashingNumbers.Level_7_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_FlashingNumbers.Level_7_TotalPoints", points);
				break;
				
			case 8:
				if (PlayerPrefs.GetInt ("Key_FlashingNumbers.Level_8_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_FlashingNumbers.Level_8_TotalPoints", points);
				break;
				
			case 9:
				if (PlayerPrefs.GetInt ("Key_FlashingNumbers.Level_9_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_FlashingNumbers.Level_9_TotalPoints", points);
				break;
				
			default:
				Debug.LogError ("Incorrect FlashingNumbers level number");
				break;
			}
			break;

		// "Colorful numbers" stores best scores for eight levels, matching the eight cases
		// GetGamesData reads.
		case "Colorful numbers":
			switch (levelNumber) {
			case 1:
				if (PlayerPrefs.GetInt ("Key_ColorfulNumbers.Level_1_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ColorfulNumbers.Level_1_TotalPoints", points);
				break;
				
			case 2:
				if (PlayerPrefs.GetInt ("Key_ColorfulNumbers.Level_2_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ColorfulNumbers.Level_2_TotalPoints", points);
				break;
				
			case 3:
				if (PlayerPrefs.GetInt ("Key_ColorfulNumbers.Level_3_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ColorfulNumbers.Level_3_TotalPoints", points);
				break;
				
			case 4:
				if (PlayerPrefs.GetInt ("Key_ColorfulNumbers.Level_4_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ColorfulNumbers.Level_4_TotalPoints", points);
				break;
				
			case 5:
				if (PlayerPrefs.GetInt ("Key_ColorfulNumbers.Level_5_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ColorfulNumbers.Level_5_TotalPoints", points);
				break;
				
			case 6:
				if (PlayerPrefs.GetInt ("Key_ColorfulNumbers.Level_6_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ColorfulNumbers.Level_6_TotalPoints", points);
				break;
				
			case 7:
				if (PlayerPrefs.GetInt ("Key_ColorfulNumbers.Level_7_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ColorfulNumbers.Level_7_TotalPoints", points);
				break;
				
			case 8:
				if (PlayerPrefs.GetInt ("Key_ColorfulNumbers.Level_8_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ColorfulNumbers.Level_8_TotalPoints", points);
				break;
				
			default:
				Debug.LogError ("Incorrect ColorfulNumbers level number");
				break;
			}
			break;

		// "Shining numbers" accepts scores for levels 1 to 5. A score for level 6 or above is
		// logged and discarded.
		case "Shining numbers":
			switch (levelNumber) {
			case 1:
				if (PlayerPrefs.GetInt ("Key_ShiningNumbers.Level_1_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ShiningNumbers.Level_1_TotalPoints", points);
				break;
				
			case 2:
				if (PlayerPrefs.GetInt ("Key_ShiningNumbers.Level_2_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ShiningNumbers.Level_2_TotalPoints", points);
				break;
				
			case 3:
				if (PlayerPrefs.GetInt ("Key_ShiningNumbers.Level_3_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ShiningNumbers.Level_3_TotalPoints", points);
				break;
				
			case 4:
				if (PlayerPrefs.GetInt ("Key_ShiningNumbers.Level_4_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ShiningNumbers.Level_4_TotalPoints", points);
				break;
				
			case 5:
				if (PlayerPrefs.GetInt ("Key_ShiningNumbers.Level_5_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ShiningNumbers.Level_5_TotalPoints", points);
				break;
				
			default:
				Debug.LogError ("Incorrect ShiningNumbers level number");
				break;
			}
			break;

		// "Min and Max" accepts six levels. The name must match with a capital M in "Max", as in
		// the other two methods.
		case "Min and Max":
			switch (levelNumber) {
			case 1:
				if (PlayerPrefs.GetInt ("Key_MinAndMax.Level_1_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_MinAndMax.Level_1_TotalPoints", points);
				break;
				
			case 2:
				if (PlayerPrefs.GetInt ("Key_MinAndMax.Level_2_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_MinAndMax.Level_2_TotalPoints", points);
				break;
				
			case 3:
				if (PlayerPrefs.GetInt ("Key_MinAndMax.Level_3_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_MinAndMax.Level_3_TotalPoints", points);
				break;
				
			case 4:
				if (PlayerPrefs.GetInt ("Key_MinAndMax.Level_4_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_MinAndMax.Level_4_TotalPoints", points);
				break;
				
			case 5:
				if (PlayerPrefs.GetInt ("Key_MinAndMax.Level_5_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_MinAndMax.Level_5_TotalPoints", points);
				break;
				
			case 6:
				if (PlayerPrefs.GetInt ("Key_MinAndMax.Level_6_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_MinAndMax.Level_6_TotalPoints", points);
				break;
				
			default:
				Debug.LogError ("Incorrect MinAndMax level number");
				break;
			}
			break;

		// "Group counting" accepts ten levels. Scores written here show up in slot 1 of
		// GetGamesData for the same name and level.
		case "Group counting":
			switch (levelNumber) {
			case 1:
				if (PlayerPrefs.GetInt ("Key_GroupCounting.Level_1_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_GroupCounting.Level_1_TotalPoints", points);
				break;
				
			case 2:
				if (PlayerPrefs.GetInt ("Key_GroupCounting.Level_2_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_GroupCounting.Level_2_TotalPoints", points);
				break;
				
			case 3:
				if (PlayerPrefs.GetInt ("Key_GroupCounting.Level_3_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_GroupCounting.Level_3_TotalPoints", points);
				break;
				
			case 4:
				if (PlayerPrefs.GetInt ("Key_GroupCounting.Level_4_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_GroupCounting.Level_4_TotalPoints", points);
				break;
				
			case 5:
				if (PlayerPrefs.GetInt ("Key_GroupCounting.Level_5_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_GroupCounting.Level_5_TotalPoints", points);
				break;
				
			case 6:
				if (PlayerPrefs.GetInt ("Key_GroupCounting.Level_6_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_GroupCounting.Level_6_TotalPoints", points);
				break;
				
			case 7:
				if (PlayerPrefs.GetInt ("Key_GroupCounting.Level_7_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_GroupCounting.Level_7_TotalPoints", points);
				break;
				
			case 8:
				if (PlayerPrefs.GetInt ("Key_GroupCounting.Level_8_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_GroupCounting.Level_8_TotalPoints", points);
				break;
				
			case 9:
				if (PlayerPrefs.GetInt ("Key_GroupCounting.Level_9_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_GroupCounting.Level_9_TotalPoints", points);
				break;
				
			case 10:
				if (PlayerPrefs.GetInt ("Key_GroupCounting.Level_10_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_GroupCounting.Level_10_TotalPoints", points);
				break;
				
			default:
				Debug.LogError ("Incorrect GroupCounting level number");
				break;
			}
			break;

		// "Three numbers" accepts ten levels. Each arm performs two PlayerPrefs calls, a read and
		// then a conditional write.
		case "Three numbers":
			switch (levelNumber) {
			case 1:
				if (PlayerPrefs.GetInt ("Key_ThreeNumbers.Level_1_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ThreeNumbers.Level_1_TotalPoints", points);
				break;
				
			case 2:
				if (PlayerPrefs.GetInt ("Key_ThreeNumbers.Level_2_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ThreeNumbers.Level_2_TotalPoints", points);
				break;
				
			case 3:
				if (PlayerPrefs.GetInt ("Key_ThreeNumbers.Level_3_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ThreeNumbers.Level_3_TotalPoints", points);
				break;
				
			case 4:
				if (PlayerPrefs.GetInt ("Key_ThreeNumbers.Level_4_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ThreeNumbers.Level_4_TotalPoints", points);
				break;
				
			case 5:
				if (PlayerPrefs.GetInt ("Key_ThreeNumbers.Level_5_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ThreeNumbers.Level_5_TotalPoints", points);
				break;
				
			case 6:
				if (PlayerPrefs.GetInt ("Key_ThreeNumbers.Level_6_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ThreeNumbers.Level_6_TotalPoints", points);
				break;
				
			case 7:
				if (PlayerPrefs.GetInt ("Key_ThreeNumbers.Level_7_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ThreeNumbers.Level_7_TotalPoints", points);
				break;
				
			case 8:
				if (PlayerPrefs.GetInt ("Key_ThreeNumbers.Level_8_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ThreeNumbers.Level_8_TotalPoints", points);
				break;
				
			case 9:
				if (PlayerPrefs.GetInt ("Key_ThreeNumbers.Level_9_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ThreeNumbers.Level_9_TotalPoints", points);
				break;
				
			case 10:
				if (PlayerPrefs.GetInt ("Key_ThreeNumbers.Level_10_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_ThreeNumbers.Level_10_TotalPoints", points);
				break;
				
			default:
				Debug.LogError ("Incorrect ThreeNumbers level number");
				break;
			}
			break;

		// Example for Equation level 4: with 0 stored after InitPlayerData, points 7 writes 7. A
		// later call with 5 finds 7 < 5 false and keeps 7.
		case "Equation":
			switch (levelNumber) {
			case 1:
				if (PlayerPrefs.GetInt ("Key_Equation.Level_1_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Equation.Level_1_TotalPoints", points);
				break;
				
			case 2:
				if (PlayerPrefs.GetInt ("Key_Equation.Level_2_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Equation.Level_2_TotalPoints", points);
				break;
				
			case 3:
				if (PlayerPrefs.GetInt ("Key_Equation.Level_3_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Equation.Level_3_TotalPoints", points);
				break;
				
			case 4:
				if (PlayerPrefs.GetInt ("Key_Equation.Level_4_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Equation.Level_4_TotalPoints", points);
				break;
				
			case 5:
				if (PlayerPrefs.GetInt ("Key_Equation.Level_5_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Equation.Level_5_TotalPoints", points);
				break;
				
			case 6:
				if (PlayerPrefs.GetInt ("Key_Equation.Level_6_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Equation.Level_6_TotalPoints", points);
				break;
				
			case 7:
				if (PlayerPrefs.GetInt ("Key_Equation.Level_7_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Equation.Level_7_TotalPoints", points);
				break;
				
			case 8:
				if (PlayerPrefs.GetInt ("Key_Equation.Level_8_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Equation.Level_8_TotalPoints", points);
				break;
				
			case 9:
				if (PlayerPrefs.GetInt ("Key_Equation.Level_9_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Equation.Level_9_TotalPoints", points);
				break;
				
			case 10:
				if (PlayerPrefs.GetInt ("Key_Equation.Level_10_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Equation.Level_10_TotalPoints", points);
				break;
				
			default:
				Debug.LogError ("Incorrect Equation level number");
				break;
			}
			break;

		// "Choose 2 symbols" accepts ten levels under "Key_Choose2Symbols", using the digit 2 as
		// in the other switches.
		case "Choose 2 symbols":
			switch (levelNumber) {
			case 1:
				if (PlayerPrefs.GetInt ("Key_Choose2Symbols.Level_1_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Choose2Symbols.Level_1_TotalPoints", points);
				break;
				
			case 2:
				if (PlayerPrefs.GetInt ("Key_Choose2Symbols.Level_2_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Choose2Symbols.Level_2_TotalPoints", points);
				break;
				
			case 3:
				if (PlayerPrefs.GetInt ("Key_Choose2Symbols.Level_3_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Choose2Symbols.Level_3_TotalPoints", points);
				break;
				
			case 4:
				if (PlayerPrefs.GetInt ("Key_Choose2Symbols.Level_4_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Choose2Symbols.Level_4_TotalPoints", points);
				break;
				
			case 5:
				if (PlayerPrefs.GetInt ("Key_Choose2Symbols.Level_5_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Choose2Symbols.Level_5_TotalPoints", points);
				break;
				
			case 6:
				if (PlayerPrefs.GetInt ("Key_Choose2Symbols.Level_6_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Choose2Symbols.Level_6_TotalPoints", points);
				break;
				
			case 7:
				if (PlayerPrefs.GetInt ("Key_Choose2Symbols.Level_7_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Choose2Symbols.Level_7_TotalPoints", points);
				break;
				
			case 8:
				if (PlayerPrefs.GetInt ("Key_Choose2Symbols.Level_8_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Choose2Symbols.Level_8_TotalPoints", points);
				break;
				
			case 9:
				if (PlayerPrefs.GetInt ("Key_Choose2Symbols.Level_9_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Choose2Symbols.Level_9_TotalPoints", points);
				break;
				
			case 10:
				if (PlayerPrefs.GetInt ("Key_Choose2Symbols.Level_10_TotalPoints", 0) < points)
					PlayerPrefs.SetInt ("Key_Choose2Symbols.Level_10_TotalPoints", points);
				break;
				
			default:
				Debug.LogError ("Incorrect Choose2Symbols level number");
				break;
			}
			break;

		default:
			// An unknown or null game name stores nothing. The only trace of the call is this log
			// line.
			Debug.LogError ("SetPointsPerLevel: Incorrect game name");
			break;
		}
	}

	/// <summary>
	/// Sets the level opening.
	/// </summary>
	/// <param name="gameName">Game name.</param>
	/// <param name="levelNumber">Level number.</param>
	internal void SetLevelOpening(string gameName, int levelNumber)
	{
		// Writes "yes" without checking the previous level or any score, so the caller decides
		// when a level is earned. Repeating the call for an open level rewrites the same value. No
		// method here writes "no" afterwards, so only InitPlayerData or DeleteAllPlayerData can
		// lock a level again.
		switch(gameName)
		{
		// Example: after SetLevelOpening("Calculation", 2), GetGamesData("Calculation", 2) returns
		// 1 in slot 0, while slot 1 still holds whatever best score is stored.
		case "Calculation":
			// Levels 1 to 10 are listed, matching the Calculation cases in GetGamesData and
			// SetPointsPerLevel.
			switch (levelNumber) {
			case 1:
				// Opening level 1 has no effect on a save made by InitPlayerData, which already
				// writes "yes" there. After DeleteAllPlayerData it is the way to reopen the level.
				PlayerPrefs.SetString ("Key_Calculation.Level_1_Availability", "yes");
				break;
				
			case 2:
				PlayerPrefs.SetString ("Key_Calculation.Level_2_Availability", "yes");
				break;
				
			case 3:
				PlayerPrefs.SetString ("Key_Calculation.Level_3_Availability", "yes");
				break;
				
			case 4:
				PlayerPrefs.SetString ("Key_Calculation.Level_4_Availability", "yes");
				break;
				
			case 5:
				PlayerPrefs.SetString ("Key_Calculation.Level_5_Availability", "yes");
				break;
				
			case 6:
				PlayerPrefs.SetString ("Key_Calculation.Level_6_Availability", "yes");
				break;
				
			case 7:
				PlayerPrefs.SetString ("Key_Calculation.Level_7_Availability", "yes");
				break;
				
			case 8:
				PlayerPrefs.SetString ("Key_Calculation.Level_8_Availability", "yes");
				break;
				
			case 9:
				PlayerPrefs.SetString ("Key_Calculation.Level_9_Availability", "yes");
				break;
				
			case 10:
				PlayerPrefs.SetString ("Key_Calculation.Level_10_Availability", "yes");
				break;
				
			// Level 11, one past the last, is not listed, so a request to open it writes nothing
			// and only logs.
			default:
				Debug.LogError ("Incorrect Calculation level number");
				break;
			}
			break;

		// Opens one of the ten "Key_ChooseASymbol" levels. The written string must stay exactly
		// "yes" to satisfy the check in GetGamesData.
		case "Choose a symbol":
			switch (levelNumber) {
			case 1:
				PlayerPrefs.SetString ("Key_ChooseASymbol.Level_1_Availability", "yes");
				break;
				
			case 2:
				PlayerPrefs.SetString ("Key_ChooseASymbol.Level_2_Availability", "yes");
				break;
				
			case 3:
				PlayerPrefs.SetString ("Key_ChooseASymbol.Level_3_Availability", "yes");
				break;
				
			case 4:
				PlayerPrefs.SetString ("Key_ChooseASymbol.Level_4_Availability", "yes");
				break;
				
			case 5:
				PlayerPrefs.SetString ("Key_ChooseASymbol.Level_5_Availability", "yes");
				break;
				
			case 6:
				PlayerPrefs.SetString ("Key_ChooseASymbol.Level_6_Availability", "yes");
				break;
				
			case 7:
				PlayerPrefs.SetString ("Key_ChooseASymbol.Level_7_Availability", "yes");
				break;
				
			case 8:
				PlayerPrefs.SetString ("Key_ChooseASymbol.Level_8_Availability", "yes");
				break;
				
			case 9:
				PlayerPrefs.SetString ("Key_ChooseASymbol.Level_9_Availability", "yes");
				break;
				
			case 10:
				PlayerPrefs.SetString ("Key_ChooseASymbol.Level_10_Availability", "yes");
				break;
				
			default:
				Debug.LogError ("Incorrect ChooseASymbol level number");
				break;
			}
			break;

		// Opens one of the ten "Key_ChooseANumber" levels. An earlier level does not need to be
		// open for this write to take effect.
		case "Choose a number":
			switch (levelNumber) {
			case 1:
				PlayerPrefs.SetString ("Key_ChooseANumber.Level_1_Availability", "yes");
				break;
				
			case 2:
				PlayerPrefs.SetString ("Key_ChooseANumber.Level_2_Availability", "yes");
				break;
				
			case 3:
				PlayerPrefs.SetString ("Key_ChooseANumber.Level_3_Availability", "yes");
				break;
				
			case 4:
				PlayerPrefs.SetString ("Key_ChooseANumber.Level_4_Availability", "yes");
				break;
				
			case 5:
				PlayerPrefs.SetString ("Key_ChooseANumber.Level_5_Availability", "yes");
				break;
				
			case 6:
				PlayerPrefs.SetString ("Key_ChooseANumber.Level_6_Availability", "yes");
				break;
				
			case 7:
				PlayerPrefs.SetString ("Key_ChooseANumber.Level_7_Availability", "yes");
				break;
				
			case 8:
				PlayerPrefs.SetString ("Key_ChooseANumber.Level_8_Availability", "yes");
				break;
				
			case 9:
				PlayerPrefs.SetString ("Key_ChooseANumber.Level_9_Availability", "yes");
				break;
				
			case 10:
				PlayerPrefs.SetString ("Key_ChooseANumber.Level_10_Availability", "yes");
				break;
				
			default:
				Debug.LogError ("Incorrect ChooseANumber level number");
				break;
			}
			break;

		// "Counting pictures" lists eight levels here, so opening level 9 is rejected with a log.
		case "Counting pictures":
			switch (levelNumber) {
			case 1:
				PlayerPrefs.SetString ("Key_CountingPictures.Level_1_Availability", "yes");
				break;
				
			case 2:
				PlayerPrefs.SetString ("Key_CountingPictures.Level_2_Availability", "yes");
				break;
				
			case 3:
				PlayerPrefs.SetString ("Key_CountingPictures.Level_3_Availability", "yes");
				break;
				
			case 4:
				PlayerPrefs.SetString ("Key_CountingPictures.Level_4_Availability", "yes");
				break;
				
			case 5:
				PlayerPrefs.SetString ("Key_CountingPictures.Level_5_Availability", "yes");
				break;
				
			case 6:
				PlayerPrefs.SetString ("Key_CountingPictures.Level_6_Availability", "yes");
				break;
				
			case 7:
				PlayerPrefs.SetString ("Key_CountingPictures.Level_7_Availability", "yes");
				break;
				
			case 8:
				PlayerPrefs.SetString ("Key_CountingPictures.Level_8_Availability", "yes");
				break;
				
			default:
				Debug.LogError ("Incorrect CountingPictures level number");
				break;
			}
			break;

		// "Moving numbers" lists nine levels; a request to open level 10 writes nothing.
		case "Moving numbers":
			switch (levelNumber) {
			case 1:
				PlayerPrefs.SetString ("Key_MovingNumbers.Level_1_Availability", "yes");
				break;
				
			case 2:
				PlayerPrefs.SetString ("Key_MovingNumbers.Level_2_Availability", "yes");
				break;
				
			case 3:
				PlayerPrefs.SetString ("Key_MovingNumbers.Level_3_Availability", "yes");
				break;
				
			case 4:
				PlayerPrefs.SetString ("Key_MovingNumbers.Level_4_Availability", "yes");
				break;
				
			case 5:
				PlayerPrefs.SetString ("Key_MovingNumbers.Level_5_Availability", "yes");
				break;
				
			case 6:
				PlayerPrefs.SetString ("Key_MovingNumbers.Level_6_Availability", "yes");
				break;
				
			case 7:
				PlayerPrefs.SetString ("Key_MovingNumbers.Level_7_Availability", "yes");
				break;
				
			case 8:
				PlayerPrefs.SetString ("Key_MovingNumbers.Level_8_Availability", "yes");
				break;
				
			case 9:
				PlayerPrefs.SetString ("Key_MovingNumbers.Level_9_Availability", "yes");
				break;
				
			default:
				Debug.LogError ("Incorrect MovingNumbers level number");
				break;
			}
			break;

		// "Flashing numbers" lists nine levels, matching its nine availability keys in
		// InitPlayerData.
		case "Flashing numbers":
			switch (levelNumber) {
			case 1:
				PlayerPrefs.SetString ("Key_FlashingNumbers.Level_1_Availability", "yes");
				break;
				
			case 2:
				PlayerPrefs.SetString ("Key_FlashingNumbers.Level_2_Availability", "yes");
				break;
				
			case 3:
				PlayerPrefs.SetString ("Key_FlashingNumbers.Level_3_Availability", "yes");
				break;
				
			case 4:
				PlayerPrefs.SetString ("Key_FlashingNumbers.Level_4_Availability", "yes");
				break;
				
			case 5:
				PlayerPrefs.SetString ("Key_FlashingNumbers.Level_5_Availability", "yes");
				break;
				
			case 6:
				PlayerPrefs.SetString ("Key_FlashingNumbers.Level_6_Availability", "yes");
				break;
				
			case 7:
				PlayerPrefs.SetString ("Key_FlashingNumbers.Level_7_Availability", "yes");
				break;
				
			case 8:
				PlayerPrefs.SetString ("Key_FlashingNumbers.Level_8_Availability", "yes");
				break;
				
			case 9:
				PlayerPrefs.SetString ("Key_FlashingNumbers.Level_9_Availability", "yes");
				break;
				
			default:
				Debug.LogError ("Incorrect FlashingNumbers level number");
				break;
			}
			break;

		// "Colorful numbers" lists eight levels; level 9 and above fall to the log.
		case "Colorful numbers":
			switch (levelNumber) {
			case 1:
				PlayerPrefs.SetString ("Key_ColorfulNumbers.Level_1_Availability", "yes");
				break;
				
			case 2:
				PlayerPrefs.SetString ("Key_ColorfulNumbers.Level_2_Availability", "yes");
				break;
				
			case 3:
				PlayerPrefs.SetString ("Key_ColorfulNumbers.Level_3_Availability", "yes");
				break;
				
			case 4:
				PlayerPrefs.SetString ("Key_ColorfulNumbers.Level_4_Availability", "yes");
				break;
				
			case 5:
				PlayerPrefs.SetString ("Key_ColorfulNumbers.Level_5_Availability", "yes");
				break;
				
			case 6:
				PlayerPrefs.SetString ("Key_ColorfulNumbers.Level_6_Availability", "yes");
				break;
				
			case 7:
				PlayerPrefs.SetString ("Key_ColorfulNumbers.Level_7_Availability", "yes");
				break;
				
			case 8:
				PlayerPrefs.SetString ("Key_ColorfulNumbers.Level_8_Availability", "yes");
				break;
				
			default:
				Debug.LogError ("Incorrect ColorfulNumbers level number");
				break;
			}
			break;

		// "Shining numbers" lists five levels, so opening level 6 is rejected.
		case "Shining numbers":
			switch (levelNumber) {
			case 1:
				PlayerPrefs.SetString ("Key_ShiningNumbers.Level_1_Availability", "yes");
				break;
				
			case 2:
				PlayerPrefs.SetString ("Key_ShiningNumbers.Level_2_Availability", "yes");
				break;
				
			case 3:
				PlayerPrefs.SetString ("Key_ShiningNumbers.Level_3_Availability", "yes");
				break;
				
			case 4:
				PlayerPrefs.SetString ("Key_ShiningNumbers.Level_4_Availability", "yes");
				break;
				
			case 5:
				PlayerPrefs.SetString ("Key_ShiningNumbers.Level_5_Availability", "yes");
				break;
				
			default:
				Debug.LogError ("Incorrect ShiningNumbers level number");
				break;
			}
			break;

		// "Min and Max" lists six levels, so opening level 7 is rejected.
		case "Min and Max":
			switch (levelNumber) {
			case 1:
				PlayerPrefs.SetString ("Key_MinAndMax.Level_1_Availability", "yes");
				break;
				
			case 2:
				PlayerPrefs.SetString ("Key_MinAndMax.Level_2_Availability", "yes");
				break;
				
			case 3:
				PlayerPrefs.SetString ("Key_MinAndMax.Level_3_Availability", "yes");
				break;
				
			case 4:
				PlayerPrefs.SetString ("Key_MinAndMax.Level_4_Availability", "yes");
				break;
				
			case 5:
				PlayerPrefs.SetString ("Key_MinAndMax.Level_5_Availability", "yes");
				break;
				
			case 6:
				PlayerPrefs.SetString ("Key_MinAndMax.Level_6_Availability", "yes");
				break;
				
			default:
				Debug.LogError ("Incorrect MinAndMax level number");
				break;
			}
			break;

		// "Group counting" lists ten levels under "Key_GroupCounting".
		case "Group counting":
			switch (levelNumber) {
			case 1:
				PlayerPrefs.SetString ("Key_GroupCounting.Level_1_Availability", "yes");
				break;
				
			case 2:
				PlayerPrefs.SetString ("Key_GroupCounting.Level_2_Availability", "yes");
				break;
				
			case 3:
				PlayerPrefs.SetString ("Key_GroupCounting.Level_3_Availability", "yes");
				break;
				
			case 4:
				PlayerPrefs.SetString ("Key_GroupCounting.Level_4_Availability", "yes");
				break;
				
			case 5:
				PlayerPrefs.SetString ("Key_GroupCounting.Level_5_Availability", "yes");
				break;
				
			case 6:
				PlayerPrefs.SetString ("Key_GroupCounting.Level_6_Availability", "yes");
				break;
				
			case 7:
				PlayerPrefs.SetString ("Key_GroupCounting.Level_7_Availability", "yes");
				break;
				
			case 8:
				PlayerPrefs.SetString ("Key_GroupCounting.Level_8_Availability", "yes");
				break;
				
			case 9:
				PlayerPrefs.SetString ("Key_GroupCounting.Level_9_Availability", "yes");
				break;
				
			case 10:
				PlayerPrefs.SetString ("Key_GroupCounting.Level_10_Availability", "yes");
				break;
				
			default:
				Debug.LogError ("Incorrect GroupCounting level number");
				break;
			}
			break;

		// "Three numbers" lists ten levels under "Key_ThreeNumbers".
		case "Three numbers":
			switch (levelNumber) {
			case 1:
				PlayerPrefs.SetString ("Key_ThreeNumbers.Level_1_Availability", "yes");
				break;
				
			case 2:
				PlayerPrefs.SetString ("Key_ThreeNumbers.Level_2_Availability", "yes");
				break;
				
			case 3:
				PlayerPrefs.SetString ("Key_ThreeNumbers.Level_3_Availability", "yes");
				break;
				
			case 4:
				PlayerPrefs.SetString ("Key_ThreeNumbers.Level_4_Availability", "yes");
				break;
				
			case 5:
				PlayerPrefs.SetString ("Key_ThreeNumbers.Level_5_Availability", "yes");
				break;
				
			case 6:
				PlayerPrefs.SetString ("Key_ThreeNumbers.Level_6_Availability", "yes");
				break;
				
			case 7:
				PlayerPrefs.SetString ("Key_ThreeNumbers.Level_7_Availability", "yes");
				break;
				
			case 8:
				PlayerPrefs.SetString ("Key_ThreeNumbers.Level_8_Availability", "yes");
				break;
				
			case 9:
				PlayerPrefs.SetString ("Key_ThreeNumbers.Level_9_Availability", "yes");
				break;
				
			case 10:
				PlayerPrefs.SetString ("Key_ThreeNumbers.Level_10_Availability", "yes");
				break;
				
			default:
				Debug.LogError ("Incorrect ThreeNumbers level number");
				break;
			}
			break;

		// "Equation" lists ten levels. The written flag lasts until DeleteAllPlayerData or a later
		// InitPlayerData.
		case "Equation":
			switch (levelNumber) {
			case 1:
				PlayerPrefs.SetString ("Key_Equation.Level_1_Availability", "yes");
				break;
				
			case 2:
				PlayerPrefs.SetString ("Key_Equation.Level_2_Availability", "yes");
				break;
				
			case 3:
				PlayerPrefs.SetString ("Key_Equation.Level_3_Availability", "yes");
				break;
				
			case 4:
				PlayerPrefs.SetString ("Key_Equation.Level_4_Availability", "yes");
				break;
				
			case 5:
				PlayerPrefs.SetString ("Key_Equation.Level_5_Availability", "yes");
				break;
				
			case 6:
				PlayerPrefs.SetString ("Key_Equation.Level_6_Availability", "yes");
				break;
				
			case 7:
				PlayerPrefs.SetString ("Key_Equation.Level_7_Availability", "yes");
				break;
				
			case 8:
				PlayerPrefs.SetString ("Key_Equation.Level_8_Availability", "yes");
				break;
				
			case 9:
				PlayerPrefs.SetString ("Key_Equation.Level_9_Availability", "yes");
				break;
				
			case 10:
				PlayerPrefs.SetString ("Key_Equation.Level_10_Availability", "yes");
				break;
				
			default:
				Debug.LogError ("Incorrect Equation level number");
				break;
			}
			break;

		// "Choose 2 symbols" lists ten levels under "Key_Choose2Symbols".
		case "Choose 2 symbols":
			switch (levelNumber) {
			case 1:
				PlayerPrefs.SetString ("Key_Choose2Symbols.Level_1_Availability", "yes");
				break;
				
			case 2:
				PlayerPrefs.SetString ("Key_Choose2Symbols.Level_2_Availability", "yes");
				break;
				
			case 3:
				PlayerPrefs.SetString ("Key_Choose2Symbols.Level_3_Availability", "yes");
				break;
				
			case 4:
				PlayerPrefs.SetString ("Key_Choose2Symbols.Level_4_Availability", "yes");
				break;
				
			case 5:
				PlayerPrefs.SetString ("Key_Choose2Symbols.Level_5_Availability", "yes");
				break;
				
			case 6:
				PlayerPrefs.SetString ("Key_Choose2Symbols.Level_6_Availability", "yes");
				break;
				
			case 7:
				PlayerPrefs.SetString ("Key_Choose2Symbols.Level_7_Availability", "yes");
				break;
				
			case 8:
				PlayerPrefs.SetString ("Key_Choose2Symbols.Level_8_Availability", "yes");
				break;
				
			case 9:
				PlayerPrefs.SetString ("Key_Choose2Symbols.Level_9_Availability", "yes");
				break;
				
			case 10:
				PlayerPrefs.SetString ("Key_Choose2Symbols.Level_10_Availability", "yes");
				break;
				
			default:
				Debug.LogError ("Incorrect Choose2Symbols level number");
				break;
			}
			break;

		default:
			// Unknown or null names write no flag, so the level keeps its previous state.
			Debug.LogError ("SetLevelOpening: Incorrect game name");
			break;
		}
	}

	/// <summary>
	/// Inits the player data.
	/// </summary>
	internal void InitPlayerData()
	{
		/// ALL
		/// game properties
		PlayerPrefs.SetInt ("fxEnable", 1);
		// Together with the fxEnable write just above, sets both sound flags to 1. The method
		// writes without checking existing values, so calling it on an existing save turns sound
		// back on and also relocks and rezeroes progress.
		PlayerPrefs.SetInt ("musicEnable", 1);

		/// Calculation game - statistics + availability level
		PlayerPrefs.SetInt ("Key_Calculation.Level_1_TotalPoints", 0);
		// Writing 0 explicitly leaves each key present after the call, rather than relying on the
		// GetInt fallback that would give the same number.
		PlayerPrefs.SetInt ("Key_Calculation.Level_2_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_Calculation.Level_3_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_Calculation.Level_4_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_Calculation.Level_5_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_Calculation.Level_6_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_Calculation.Level_7_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_Calculation.Level_8_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_Calculation.Level_9_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_Calculation.Level_10_TotalPoints", 0);

		// Only level 1 of each game starts as "yes". The others are written as "no" explicitly,
		// which GetGamesData would also assume for an absent key.
		PlayerPrefs.SetString ("Key_Calculation.Level_1_Availability", "yes");
		PlayerPrefs.SetString ("Key_Calculation.Level_2_Availability", "no");
		PlayerPrefs.SetString ("Key_Calculation.Level_3_Availability", "no");
		PlayerPrefs.SetString ("Key_Calculation.Level_4_Availability", "no");
		PlayerPrefs.SetString ("Key_Calculation.Level_5_Availability", "no");
		PlayerPrefs.SetString ("Key_Calculation.Level_6_Availability", "no");
		PlayerPrefs.SetString ("Key_Calculation.Level_7_Availability", "no");
		PlayerPrefs.SetString ("Key_Calculation.Level_8_Availability", "no");
		PlayerPrefs.SetString ("Key_Calculation.Level_9_Availability", "no");
		PlayerPrefs.SetString ("Key_Calculation.Level_10_Availability", "no");

		PlayerPrefs.SetInt ("Key_Calculation.Level_1_TotalPoints", 0);

		/// ChooseASymbol game - statistics + availability level
		PlayerPrefs.SetInt ("Key_ChooseASymbol.Level_2_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ChooseASymbol.Level_3_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ChooseASymbol.Level_4_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ChooseASymbol.Level_5_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ChooseASymbol.Level_6_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ChooseASymbol.Level_7_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ChooseASymbol.Level_8_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ChooseASymbol.Level_9_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ChooseASymbol.Level_10_TotalPoints", 0);

		// Level 1 of "Key_ChooseASymbol" is opened and levels 2 to 10 are locked, the same layout
		// as Calculation.
		PlayerPrefs.SetString ("Key_ChooseASymbol.Level_1_Availability", "yes");
		PlayerPrefs.SetString ("Key_ChooseASymbol.Level_2_Availability", "no");
		PlayerPrefs.SetString ("Key_ChooseASymbol.Level_3_Availability", "no");
		PlayerPrefs.SetString ("Key_ChooseASymbol.Level_4_Availability", "no");
		PlayerPrefs.SetString ("Key_ChooseASymbol.Level_5_Availability", "no");
		PlayerPrefs.SetString ("Key_ChooseASymbol.Level_6_Availability", "no");
		PlayerPrefs.SetString ("Key_ChooseASymbol.Level_7_Availability", "no");
		PlayerPrefs.SetString ("Key_ChooseASymbol.Level_8_Availability", "no");
		PlayerPrefs.SetString ("Key_ChooseASymbol.Level_9_Availability", "no");
		PlayerPrefs.SetString ("Key_ChooseASymbol.Level_10_Availability", "no");

		/// ChooseANumber game - statistics + availability level
		PlayerPrefs.SetInt ("Key_ChooseANumber.Level_1_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ChooseANumber.Level_2_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ChooseANumber.Level_3_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ChooseANumber.Level_4_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ChooseANumber.Level_5_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ChooseANumber.Level_6_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ChooseANumber.Level_7_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ChooseANumber.Level_8_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ChooseANumber.Level_9_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ChooseANumber.Level_10_TotalPoints", 0);

		PlayerPrefs.SetString ("Key_ChooseANumber.Level_1_Availability", "yes");
		PlayerPrefs.SetString ("Key_ChooseANumber.Level_2_Availability", "no");
		PlayerPrefs.SetString ("Key_ChooseANumber.Level_3_Availability", "no");
		PlayerPrefs.SetString ("Key_ChooseANumber.Level_4_Availability", "no");
		PlayerPrefs.SetString ("Key_ChooseANumber.Level_5_Availability", "no");
		PlayerPrefs.SetString ("Key_ChooseANumber.Level_6_Availability", "no");
		PlayerPrefs.SetString ("Key_ChooseANumber.Level_7_Availability", "no");
		PlayerPrefs.SetString ("Key_ChooseANumber.Level_8_Availability", "no");
		PlayerPrefs.SetString ("Key_ChooseANumber.Level_9_Availability", "no");
		PlayerPrefs.SetString ("Key_ChooseANumber.Level_10_Availability", "no");

		/// CountingPictures game - statistics + availability level
		PlayerPrefs.SetInt ("Key_CountingPictures.Level_1_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_CountingPictures.Level_2_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_CountingPictures.Level_3_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_CountingPictures.Level_4_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_CountingPictures.Level_5_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_CountingPictures.Level_6_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_CountingPictures.Level_7_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_CountingPictures.Level_8_TotalPoints", 0);

		PlayerPrefs.SetString ("Key_CountingPictures.Level_1_Availability", "yes");
		PlayerPrefs.SetString ("Key_CountingPictures.Level_2_Availability", "no");
		PlayerPrefs.SetString ("Key_CountingPictures.Level_3_Availability", "no");
		PlayerPrefs.SetString ("Key_CountingPictures.Level_4_Availability", "no");
		PlayerPrefs.SetString ("Key_CountingPictures.Level_5_Availability", "no");
		PlayerPrefs.SetString ("Key_CountingPictures.Level_6_Availability", "no");
		PlayerPrefs.SetString ("Key_CountingPictures.Level_7_Availability", "no");
		PlayerPrefs.SetString ("Key_CountingPictures.Level_8_Availability", "no");

		/// MovingNumbers game - statistics + availability level
		PlayerPrefs.SetInt ("Key_MovingNumbers.Level_1_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_MovingNumbers.Level_2_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_MovingNumbers.Level_3_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_MovingNumbers.Level_4_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_MovingNumbers.Level_5_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_MovingNumbers.Level_6_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_MovingNumbers.Level_7_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_MovingNumbers.Level_8_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_MovingNumbers.Level_9_TotalPoints", 0);

		PlayerPrefs.SetString ("Key_MovingNumbers.Level_1_Availability", "yes");
		PlayerPrefs.SetString ("Key_MovingNumbers.Level_2_Availability", "no");
		PlayerPrefs.SetString ("Key_MovingNumbers.Level_3_Availability", "no");
		PlayerPrefs.SetString ("Key_MovingNumbers.Level_4_Availability", "no");
		PlayerPrefs.SetString ("Key_MovingNumbers.Level_5_Availability", "no");
		PlayerPrefs.SetString ("Key_MovingNumbers.Level_6_Availability", "no");
		PlayerPrefs.SetString ("Key_MovingNumbers.Level_7_Availability", "no");
		PlayerPrefs.SetString ("Key_MovingNumbers.Level_8_Availability", "no");
		PlayerPrefs.SetString ("Key_MovingNumbers.Level_9_Availability", "no");

		/// FlashingNumbers game - statistics + availability level
		PlayerPrefs.SetInt ("Key_FlashingNumbers.Level_1_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_FlashingNumbers.Level_2_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_FlashingNumbers.Level_3_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_FlashingNumbers.Level_4_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_FlashingNumbers.Level_5_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_FlashingNumbers.Level_6_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_FlashingNumbers.Level_7_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_FlashingNumbers.Level_8_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_FlashingNumbers.Level_9_TotalPoints", 0);

		PlayerPrefs.SetString ("Key_FlashingNumbers.Level_1_Availability", "yes");
		PlayerPrefs.SetString ("Key_FlashingNumbers.Level_2_Availability", "no");
		PlayerPrefs.SetString ("Key_FlashingNumbers.Level_3_Availability", "no");
		PlayerPrefs.SetString ("Key_FlashingNumbers.Level_4_Availability", "no");
		PlayerPrefs.SetString ("Key_FlashingNumbers.Level_5_Availability", "no");
		PlayerPrefs.SetString ("Key_FlashingNumbers.Level_6_Availability", "no");
		PlayerPrefs.SetString ("Key_FlashingNumbers.Level_7_Availability", "no");
		PlayerPrefs.SetString ("Key_FlashingNumbers.Level_8_Availability", "no");
		PlayerPrefs.SetString ("Key_FlashingNumbers.Level_9_Availability", "no");

		/// ColorfulNumbers game - statistics + availability level
		PlayerPrefs.SetInt ("Key_ColorfulNumbers.Level_1_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ColorfulNumbers.Level_2_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ColorfulNumbers.Level_3_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ColorfulNumbers.Level_4_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ColorfulNumbers.Level_5_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ColorfulNumbers.Level_6_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ColorfulNumbers.Level_7_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ColorfulNumbers.Level_8_TotalPoints", 0);

		PlayerPrefs.SetString ("Key_ColorfulNumbers.Level_1_Availability", "yes");
		PlayerPrefs.SetString ("Key_ColorfulNumbers.Level_2_Availability", "no");
		PlayerPrefs.SetString ("Key_ColorfulNumbers.Level_3_Availability", "no");
		PlayerPrefs.SetString ("Key_ColorfulNumbers.Level_4_Availability", "no");
		PlayerPrefs.SetString ("Key_ColorfulNumbers.Level_5_Availability", "no");
		PlayerPrefs.SetString ("Key_ColorfulNumbers.Level_6_Availability", "no");
		PlayerPrefs.SetString ("Key_ColorfulNumbers.Level_7_Availability", "no");
		PlayerPrefs.SetString ("Key_ColorfulNumbers.Level_8_Availability", "no");

		/// ShiningNumbers game - statistics + availability level
		PlayerPrefs.SetInt ("Key_ShiningNumbers.Level_1_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ShiningNumbers.Level_2_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ShiningNumbers.Level_3_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ShiningNumbers.Level_4_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ShiningNumbers.Level_5_TotalPoints", 0);

		PlayerPrefs.SetString ("Key_ShiningNumbers.Level_1_Availability", "yes");
		PlayerPrefs.SetString ("Key_ShiningNumbers.Level_2_Availability", "no");
		PlayerPrefs.SetString ("Key_ShiningNumbers.Level_3_Availability", "no");
		PlayerPrefs.SetString ("Key_ShiningNumbers.Level_4_Availability", "no");
		PlayerPrefs.SetString ("Key_ShiningNumbers.Level_5_Availability", "no");

		/// MinAndMax game - statistics + availability level
		PlayerPrefs.SetInt ("Key_MinAndMax.Level_1_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_MinAndMax.Level_2_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_MinAndMax.Level_3_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_MinAndMax.Level_4_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_MinAndMax.Level_5_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_MinAndMax.Level_6_TotalPoints", 0);

		PlayerPrefs.SetString ("Key_MinAndMax.Level_1_Availability", "yes");
		PlayerPrefs.SetString ("Key_MinAndMax.Level_2_Availability", "no");
		PlayerPrefs.SetString ("Key_MinAndMax.Level_3_Availability", "no");
		PlayerPrefs.SetString ("Key_MinAndMax.Level_4_Availability", "no");
		PlayerPrefs.SetString ("Key_MinAndMax.Level_5_Availability", "no");
		PlayerPrefs.SetString ("Key_MinAndMax.Level_6_Availability", "no");

		/// GroupCounting - statistics + availability level
		PlayerPrefs.SetInt ("Key_GroupCounting.Level_1_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_GroupCounting.Level_2_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_GroupCounting.Level_3_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_GroupCounting.Level_4_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_GroupCounting.Level_5_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_GroupCounting.Level_6_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_GroupCounting.Level_7_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_GroupCounting.Level_8_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_GroupCounting.Level_9_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_GroupCounting.Level_10_TotalPoints", 0);

		PlayerPrefs.SetString ("Key_GroupCounting.Level_1_Availability", "yes");
		PlayerPrefs.SetString ("Key_GroupCounting.Level_2_Availability", "no");
		PlayerPrefs.SetString ("Key_GroupCounting.Level_3_Availability", "no");
		PlayerPrefs.SetString ("Key_GroupCounting.Level_4_Availability", "no");
		PlayerPrefs.SetString ("Key_GroupCounting.Level_5_Availability", "no");
		PlayerPrefs.SetString ("Key_GroupCounting.Level_6_Availability", "no");
		PlayerPrefs.SetString ("Key_GroupCounting.Level_7_Availability", "no");
		PlayerPrefs.SetString ("Key_GroupCounting.Level_8_Availability", "no");
		PlayerPrefs.SetString ("Key_GroupCounting.Level_9_Availability", "no");
		PlayerPrefs.SetString ("Key_GroupCounting.Level_10_Availability", "no");

		/// ThreeNumbers - statistics + availability level
		PlayerPrefs.SetInt ("Key_ThreeNumbers.Level_1_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ThreeNumbers.Level_2_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ThreeNumbers.Level_3_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ThreeNumbers.Level_4_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ThreeNumbers.Level_5_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ThreeNumbers.Level_6_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ThreeNumbers.Level_7_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ThreeNumbers.Level_8_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ThreeNumbers.Level_9_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_ThreeNumbers.Level_10_TotalPoints", 0);

		PlayerPrefs.SetString ("Key_ThreeNumbers.Level_1_Availability", "yes");
		PlayerPrefs.SetString ("Key_ThreeNumbers.Level_2_Availability", "no");
		PlayerPrefs.SetString ("Key_ThreeNumbers.Level_3_Availability", "no");
		PlayerPrefs.SetString ("Key_ThreeNumbers.Level_4_Availability", "no");
		PlayerPrefs.SetString ("Key_ThreeNumbers.Level_5_Availability", "no");
		PlayerPrefs.SetString ("Key_ThreeNumbers.Level_6_Availability", "no");
		PlayerPrefs.SetString ("Key_ThreeNumbers.Level_7_Availability", "no");
		PlayerPrefs.SetString ("Key_ThreeNumbers.Level_8_Availability", "no");
		PlayerPrefs.SetString ("Key_ThreeNumbers.Level_9_Availability", "no");
		PlayerPrefs.SetString ("Key_ThreeNumbers.Level_10_Availability", "no");

		/// Equation - statistics + availability level
		PlayerPrefs.SetInt ("Key_Equation.Level_1_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_Equation.Level_2_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_Equation.Level_3_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_Equation.Level_4_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_Equation.Level_5_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_Equation.Level_6_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_Equation.Level_7_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_Equation.Level_8_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_Equation.Level_9_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_Equation.Level_10_TotalPoints", 0);

		PlayerPrefs.SetString ("Key_Equation.Level_1_Availability", "yes");
		PlayerPrefs.SetString ("Key_Equation.Level_2_Availability", "no");
		PlayerPrefs.SetString ("Key_Equation.Level_3_Availability", "no");
		PlayerPrefs.SetString ("Key_Equation.Level_4_Availability", "no");
		PlayerPrefs.SetString ("Key_Equation.Level_5_Availability", "no");
		PlayerPrefs.SetString ("Key_Equation.Level_6_Availability", "no");
		PlayerPrefs.SetString ("Key_Equation.Level_7_Availability", "no");
		PlayerPrefs.SetString ("Key_Equation.Level_8_Availability", "no");
		PlayerPrefs.SetString ("Key_Equation.Level_9_Availability", "no");
		PlayerPrefs.SetString ("Key_Equation.Level_10_Availability", "no");

		/// Choose2Symbols - statistics + availability level
		PlayerPrefs.SetInt ("Key_Choose2Symbols.Level_1_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_Choose2Symbols.Level_2_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_Choose2Symbols.Level_3_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_Choose2Symbols.Level_4_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_Choose2Symbols.Level_5_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_Choose2Symbols.Level_6_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_Choose2Symbols.Level_7_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_Choose2Symbols.Level_8_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_Choose2Symbols.Level_9_TotalPoints", 0);
		PlayerPrefs.SetInt ("Key_Choose2Symbols.Level_10_TotalPoints", 0);

		PlayerPrefs.SetString ("Key_Choose2Symbols.Level_1_Availability", "yes");
		PlayerPrefs.SetString ("Key_Choose2Symbols.Level_2_Availability", "no");
		PlayerPrefs.SetString ("Key_Choose2Symbols.Level_3_Availability", "no");
		PlayerPrefs.SetString ("Key_Choose2Symbols.Level_4_Availability", "no");
		PlayerPrefs.SetString ("Key_Choose2Symbols.Level_5_Availability", "no");
		PlayerPrefs.SetString ("Key_Choose2Symbols.Level_6_Availability", "no");
		PlayerPrefs.SetString ("Key_Choose2Symbols.Level_7_Availability", "no");
		PlayerPrefs.SetString ("Key_Choose2Symbols.Level_8_Availability", "no");
		PlayerPrefs.SetString ("Key_Choose2Symbols.Level_9_Availability", "no");
		// This is the last progress key. The "PrimaryInitializationCompleted" marker written right
		// after it comes only once all the game keys above are set. None of these methods calls
		// PlayerPrefs.Save, so Unity persists the values on a normal quit, and an abrupt exit
		// before then can lose them.
		PlayerPrefs.SetString ("Key_Choose2Symbols.Level_10_Availability", "no");

		/// Primary initialization completed
		PlayerPrefs.SetString ("PrimaryInitializationCompleted", "yes");
	}

	internal int currentScoreLevel = 5;
}

/*
 * Serializable save state: coins, high score, play count, characters, selected character, last
 * mode, mission index and split-mode levels. The parameterized constructor builds a fresh save,
 * and the getters flatten the character and level arrays into parallel id and flag arrays in array
 * order.
 */
using UnityEngine;
using WelroNo.Modules.ColorSwitch;

[System.Serializable]
public class CS_GameInfo
{
	public int coins;
	public int highScore;
    public int timesPlay;

    public CS_CharacterInfo[] charInfos;
	public string currentCharId;
	//for mark the last game mode player played
	public CS_GameMode lastGameMode = CS_GameMode.SplitMode;
	public int currentMission;

	public CS_LevelItem[] splitLevels;


	public CS_GameInfo ()
	{
	}
		
	/// <summary>
	/// If maxSplitLevels is null, splitLevels stays null, so the split-level getters must not be
	/// called on that instance.
	/// </summary>
	public CS_GameInfo (int characterLength, int? maxSplitLevels)
	{
		this.coins = 0;
		this.highScore = 0;
        this.timesPlay = 0;
		this.currentCharId = "1";

        //init level and characters
        if (maxSplitLevels.HasValue)
        {
            this.splitLevels = new CS_LevelItem[maxSplitLevels.Value];
            for (int i = 0; i < maxSplitLevels.Value; i++)
            {
                // Level i gets id and number i+1, so the third level is ("3", 3, true).
                this.splitLevels[i] = new CS_LevelItem((i+1).ToString(), (i+1), true);
            }
        }

        this.charInfos = new CS_CharacterInfo[characterLength];
		for (int i = 0; i < characterLength; i++) {
			// With characterLength 3 this gives prices 20, 25 and 30, and only character "1" is
			// unlocked, matching currentCharId.
			int price = CS_Constants.FIRST_CHARACTER_PRICE + CS_Constants.DELTA_CHARACTER_PRICE * i;
			this.charInfos [i] = new CS_CharacterInfo ((i + 1).ToString(), price);
			if (i == 0) {
				this.charInfos [i].isUnlocked = true;
			}
		}
	}
    public string[] getCharacterIDs()
	{
		// Index i of the result corresponds to charInfos[i], the same order getCharacterUnlock
		// uses.
		string[] charIDs = new string[charInfos.Length];
		int i = 0;
		foreach (CS_CharacterInfo charInfo in charInfos) {
			charIDs [i] = charInfo.id;
			i++;
		}
		return charIDs;
	}
	public bool[] getCharacterUnlock()
	{
		bool[] unlocks = new bool[charInfos.Length];
		int i = 0;
		foreach (CS_CharacterInfo charInfo in charInfos) {
			unlocks [i] = charInfo.isUnlocked;
			i++;
		}
		return unlocks;
	}
	//savedgame controller of split mode
	public string[] getSplitLevelIDs()
	{
		string[] ids = new string[this.splitLevels.Length];
		int i = 0;
	    foreach (CS_LevelItem item in this.splitLevels)
		{
			ids [i] = item.Id;
			i++;
		}
		return ids;
	}

	public bool[] getSplitLevellock()
	{
		bool[] unlocks = new bool[this.splitLevels.Length];
		int i = 0;
        foreach (CS_LevelItem item in this.splitLevels)
		{
			unlocks [i] = item.IsLocked;
			i++;
		}
		return unlocks;
	}
}

/*
 * Stores game progress in Unity PlayerPrefs in two forms: single values such as coins, high score,
 * death count, mission, level, character id and the rating flag each have their own key, and the
 * whole CS_GameInfo object is stored as JSON under the name "ColorSwitch". LoadSavedGame must run
 * first, because it fills the shared static savedGame, which most other methods read. If no save
 * loads, it creates and stores a default one. It then runs the version upgrade and refreshes four
 * fields from their own keys. Character and level unlock state lives both in parallel id and flag
 * arrays, kept through CS_PlayerPrefsX, and inside savedGame. The unlock methods update both
 * copies by index and then store the JSON again.
 */
using System;
using System.IO;
using System.Xml;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using WelroNo.Modules.ColorSwitch;
using UnityEngine;

public class CS_SaveLoad
{
    /// <summary>
    /// This stays null until LoadSavedGame assigns it, so SaveCoin, SaveScore, SaveCurrentCharId,
    /// GetCurrentCharSprite and the unlock methods throw NullReferenceException if they are called
    /// before that.
    /// </summary>
    public static CS_GameInfo savedGame = null;
    private static string firstInitializeId = "firstInitialize";
    public static void SaveDieTimes(int dieTimes)
    {
        PlayerPrefs.SetInt("DieTimes", dieTimes);
    }

    /// <summary>
    /// Reads the count through GetDieTimes, which gives 0 when the key is absent, then stores and
    /// returns count + 1. For example, a stored 4 becomes 5. If anything throws, it returns 0 and
    /// stores nothing.
    /// </summary>
    public static int SaveIncrDieTimes()
    {
        try
        {
            int numberOfTimes = GetDieTimes();
            PlayerPrefs.SetInt("DieTimes", numberOfTimes + 1);
            return numberOfTimes + 1;
        }
        catch (Exception e)
        {
            return 0;
        }

    }

    public static void SaveCoin()
    {
        PlayerPrefs.SetInt("Coin", savedGame.coins);
    }

    public static void SaveTimesPlay(int times)
    {
        PlayerPrefs.SetInt("TimesPlay", times);
    }

    public static void SaveLastScene(string lastSceneName)
    {
        PlayerPrefs.SetString("LastSceneName", lastSceneName);
    }

    public static void SaveScore()
    {
        // Writes only when the current score beats savedGame.highScore, rounding up first: a score
        // of 12.3 against 12 stores 13. savedGame.highScore itself is not changed here; it is
        // refreshed from this key on the next LoadSavedGame.
        if (CS_GameController.Instance.score > savedGame.highScore)
            PlayerPrefs.SetInt("HighScore", Mathf.CeilToInt(CS_GameController.Instance.score));
    }

    public static void SaveCurrentMission(int currentMission)
    {
        PlayerPrefs.SetInt("CurrentMission", currentMission);
    }

    public static void SaveCurrentVersion(string currentVersion)
    {
        PlayerPrefs.SetString("CurrentVersion", currentVersion);
    }

    public static void SaveCurrentLevel(string gameModeName, int currentLevel)
    {
        // gameModeName is only logged; every mode's level goes under the one key
        // "Split_CurrentLevel", which GetCurrentLevel also reads regardless of its argument.
        Debug.Log(gameModeName + "_CurrentLevel");
        PlayerPrefs.SetInt("Split_CurrentLevel", currentLevel);
    }

    public static void SaveActiveLevel(int activeLevel)
    {
        PlayerPrefs.SetInt("ActiveLevel", activeLevel);
    }

    public static void SaveCurrentCharId(string id)
    {
        PlayerPrefs.SetString("CurrentCharId", id);
        savedGame.currentCharId = id;
    }

    public static void SaveIsRate(int isRate)
    {
        PlayerPrefs.SetInt("IsRate", isRate);
    }

    public static int GetDieTimes()
    {
        if (!PlayerPrefs.HasKey("DieTimes"))
            return 0;
        return PlayerPrefs.GetInt("DieTimes");
    }

    public static int GetHighcore()
    {
        return PlayerPrefs.GetInt("HighScore");
    }

    public static int GetCoin()
    {
        return PlayerPrefs.GetInt("Coin");
    }

    public static int GetCurrentMission()
    {
        return PlayerPrefs.GetInt("CurrentMission");
    }

    public static int GetTimesPlay()
    {
        return PlayerPrefs.GetInt("TimesPlay");
    }

    public static string GetLastScene()
    {
        return PlayerPrefs.GetString("LastSceneName");
    }

    public static string GetCurrentVersion()
    {
        // When no version is stored yet, "1.0.0" is returned, which makes UpgradeVersion treat the
        // save as older than "1.1.0".
        return PlayerPrefs.GetString("CurrentVersion", "1.0.0");
    }

    public static string GetCurrentCharId()
    {
        return PlayerPrefs.GetString("CurrentCharId", "1");
    }

    public static int GetCurrentLevel(string gameModeName)
    {
        return PlayerPrefs.GetInt("Split_CurrentLevel");
    }

    public static int GetActiveLevel()
    {
        return PlayerPrefs.GetInt("ActiveLevel");
    }

    public static Sprite GetCurrentCharSprite()
    {
        // Returns null when either list is empty. Otherwise it finds the index of the stored
        // character id (default "1") in charInfos and uses that same index in characterSprites, so
        // the two arrays must be in the same order. For example, id "3" at index 2 gives sprite 2.
        // It also returns null if the id is not found or that index has no sprite.
        if (savedGame.charInfos.Length == 0 ||
        CS_CharacterManager.Instance.characterSprites.Length == 0)
            return null;
        string id = PlayerPrefs.GetString("CurrentCharId", "1");
        int i = 0;
        while (i < savedGame.charInfos.Length && savedGame.charInfos[i].id != id) i++;
        if (i >= savedGame.charInfos.Length || i >= CS_CharacterManager.Instance.characterSprites.Length)
            return null;
        return CS_CharacterManager.Instance.characterSprites[i];
    }

    public static bool CheckIsRate()
    {
        // Any nonzero stored value counts as rated; a missing key reads as 0.
        if (PlayerPrefs.GetInt("IsRate", 0) == 0)
        {
            return false;
        }
        return true;
    }

    public static void UnlockCharacter(string id)
    {
        // Finds the id's position in the stored CharacterID array and sets the flag at that same
        // position in CharacterUnlocked and in savedGame.charInfos. This relies on all three being
        // parallel and in the same order. An unknown id changes nothing and only logs a warning.
        string[] ids = CS_PlayerPrefsX.GetStringArray("CharacterID");
        for (int i = 0; i < ids.Length; i++)
        {
            if (ids[i] == id)
            {
                bool[] isUnlockeds = CS_PlayerPrefsX.GetBoolArray("CharacterUnlocked");
                isUnlockeds[i] = true;
                CS_PlayerPrefsX.SetBoolArray("CharacterUnlocked", isUnlockeds);
                savedGame.charInfos[i].isUnlocked = true;
                SaveGameInfo(savedGame, "ColorSwitch");
                return;
            }
        }
        Debug.LogWarning("Character Unlock NOT SAVED, NOT FOUND ID");
    }

    public static CS_CharacterInfo GetFirstLockCharacter()
    {
        // Walks charInfos in stored order and returns the first locked entry, or null when every
        // character is unlocked.
        CS_CharacterInfo result = null;
        foreach (CS_CharacterInfo item in savedGame.charInfos)
        {
            if (item.isUnlocked == false)
            {
                result = item;
                break;
            }
        }
        return result;
    }


    public static void UnlockLevel(string gameModeName, int level)
    {
        // Keys are built as gameModeName + "LevelIDs" / "LevelLocked", for example
        // "SplitLevelIDs", which matches what InitializeSplitLevel writes. The level number is
        // compared as a string against the ids. Here a false flag means unlocked, the reverse of
        // the character flags, and the savedGame copy is updated only for the "Split" mode.
        string[] ids = CS_PlayerPrefsX.GetStringArray(gameModeName + "LevelIDs");
        for (int i = 0; i < ids.Length; i++)
        {
            if (ids[i] == level.ToString())
            {
                bool[] isUnlockeds = CS_PlayerPrefsX.GetBoolArray(gameModeName + "LevelLocked");
                isUnlockeds[i] = false;
                CS_PlayerPrefsX.SetBoolArray(gameModeName + "LevelLocked", isUnlockeds);
                if (gameModeName == "Split")
                    savedGame.splitLevels[i].IsLocked = false;
                SaveGameInfo(savedGame, "ColorSwitch");
                return;
            }
        }
        Debug.LogWarning("Character Unlock NOT SAVED, NOT FOUND ID");
    }

    public static void LoadSavedGame()
    {
        savedGame = LoadGameInfo("ColorSwitch");
        if (savedGame == null)
        {
            // With no readable save, it builds a default CS_GameInfo, seeds the PlayerPrefs id and
            // flag arrays from it, and stores it so the next load finds it.
            savedGame = new CS_GameInfo(20, CS_Constants.SPIT_LEVEL_LENGTH);
            InitializeCharacterInfo();
            InitializeSplitLevel();
            SaveGameInfo(savedGame, "ColorSwitch");
        }
        Debug.Log(savedGame.coins);
        UpgradeVersion();
        // These run after the upgrade, so the separate keys take priority over the JSON for coins,
        // times played, high score and current character.
        savedGame.coins = GetCoin();
        savedGame.timesPlay = GetTimesPlay();
        savedGame.highScore = GetHighcore();
        savedGame.currentCharId = GetCurrentCharId();
        // The firstInitialize flag is set the first time this runs and stays true afterwards.
        if (!CS_PlayerPrefsX.GetBool(firstInitializeId))
        {
            CS_PlayerPrefsX.SetBool(firstInitializeId, true);
        }
    }

    public static void SaveGame()
    {
        // Coins and score are written to their keys before the flush, so PlayerPrefs.Save persists
        // them together.
        SaveCoin();
        SaveScore();
        PlayerPrefs.Save();
        SaveGameInfo(savedGame, "ColorSwitch");
    }

    public static bool CheckIsCharacterUnlocked(string id)
    {
        string[] ids = CS_PlayerPrefsX.GetStringArray("CharacterID");
        bool[] isUnlockeds = CS_PlayerPrefsX.GetBoolArray("CharacterUnlocked");
        // Looks up the flag at the id's index, which assumes the flag array is at least as long as
        // the id array. Unknown ids count as locked.
        for (int i = 0; i < ids.Length; i++)
        {
            if (ids[i] == id)
            {
                if (isUnlockeds[i])
                    return true;
                return false;
            }
        }
        return false;
    }

    private static void InitializeCharacterInfo()
    {
        // Overwrites any stored arrays with the ids and unlock flags currently held in savedGame.
        CS_PlayerPrefsX.SetStringArray("CharacterID", savedGame.getCharacterIDs());
        CS_PlayerPrefsX.SetBoolArray("CharacterUnlocked", savedGame.getCharacterUnlock());
    }

    private static void InitializeSplitLevel()
    {
        CS_PlayerPrefsX.SetStringArray("SplitLevelIDs", savedGame.getSplitLevelIDs());
        CS_PlayerPrefsX.SetBoolArray("SplitLevelLocked", savedGame.getSplitLevellock());
        // Rebuilding the level arrays also resets the stored current level to 0.
        SaveCurrentLevel("Split", 0);
    }

    public static void ToggleSound()
    {
    }

    public static void DeleteAllGameSaved()
    {
        // DeleteAll removes every PlayerPrefs key, including the JSON save under "ColorSwitch",
        // before the .sav file is deleted.
        PlayerPrefs.DeleteAll();
        DeleteSaveGameInfo("ColorSwitch");
    }

    public static bool SaveGameInfo(CS_GameInfo saveGame, string name)
    {
        try
        {
            // The JSON goes under the key given by name. If serialization throws, it returns
            // false.
            PlayerPrefs.SetString(name, JsonUtility.ToJson(saveGame));
        }
        catch (Exception)
        {
            return false;

        }
        return true;
    }
    public static CS_GameInfo LoadGameInfo(string name)
    {
        try
        {

            // A missing key reads as an empty string. Any exception while parsing or logging the
            // result returns null, which LoadSavedGame treats as no save.
            CS_GameInfo temp = JsonUtility.FromJson<CS_GameInfo>(PlayerPrefs.GetString(name, ""));
            Debug.Log(temp.coins);
            return temp;
        }
        catch (Exception)
        {
            return null;
        }
    }

    public static bool DeleteSaveGameInfo(string name)
    {
        try
        {
            // Any exception from File.Delete is caught and reported as false.
            File.Delete(GetSavePath(name));
        }
        catch (Exception)
        {
            return false;
        }
        return true;
    }

    public static bool DoesSaveGameInfoExist(string name)
    {
        return File.Exists(GetSavePath(name));
    }

    private static string GetSavePath(string name)
    {
        // For example, "ColorSwitch" maps to ColorSwitch.sav inside
        // Application.persistentDataPath.
        return Path.Combine(Application.persistentDataPath, name + ".sav");
    }

    private static void UpgradeVersion()
    {
        string currentVersion = GetCurrentVersion();
        string newVersion = "1.1.0";
        if (newVersion.CompareTo(currentVersion) > 0)
        {
            int currentLength = savedGame.charInfos.Length;
            int neededLength = 0;
            // The target character count is the number of sprites, or 20 when the manager is
            // missing or has no sprites.
            if (CS_CharacterManager.Instance == null ||
            CS_CharacterManager.Instance.characterSprites.Length == 0)
            {
                neededLength = 20;
            }
            else
                neededLength = CS_CharacterManager.Instance.characterSprites.Length;
            if (neededLength > currentLength)
            {
                //Add more character unlocks
                IncreaseCharacters(ref savedGame.charInfos, neededLength - currentLength);
                for (int i = currentLength; i < neededLength; i++)
                {
                    // Prices rise by DELTA per index, plus half the total count using integer
                    // division. With neededLength 25 and i 20, the price is FIRST + 20 × DELTA +
                    // 12.
                    int price = CS_Constants.FIRST_CHARACTER_PRICE + i * CS_Constants.DELTA_CHARACTER_PRICE + neededLength / 2;
                    // Ids are the 1-based index as a string, matching the default current id "1".
                    savedGame.charInfos[i] = new CS_CharacterInfo((i + 1).ToString(), price);
                }
                SaveGameInfo(savedGame, "ColorSwitch");
                // Rewrites the PlayerPrefs id and flag arrays so they grow along with charInfos
                // and keep the same indices.
                InitializeCharacterInfo();
            }
        }
        // This check is independent of the version, so a save with no levels gets a fresh set on
        // any load; InitializeSplitLevel then rewrites the level arrays and resets the current
        // level.
        if (savedGame.splitLevels == null || savedGame.splitLevels.Length == 0)
        {
            // Initialize Levels
            savedGame.splitLevels = new CS_LevelItem[CS_Constants.SPIT_LEVEL_LENGTH];

            for (int i = 0; i < CS_Constants.SPIT_LEVEL_LENGTH; i++)
            {
                savedGame.splitLevels[i] = new CS_LevelItem((i + 1).ToString(), i + 1, true);
            }
            InitializeSplitLevel();
        }

        // Save new version
        SaveCurrentVersion(newVersion);
    }

    public static void IncreaseCharacters(ref CS_CharacterInfo[] values, int incrementLength)
    {
        // The new slots stay null until the caller fills them. The parameter is passed by ref so
        // that the caller's field points to the longer array.
        CS_CharacterInfo[] newvalue = new CS_CharacterInfo[values.Length + incrementLength];
        values.CopyTo(newvalue, 0);
        values = newvalue;
    }

    public static byte[] SerializeObject<T>(T obj)
    {
        using (var memoryStream = new MemoryStream())
        using (var writer = XmlDictionaryWriter.CreateBinaryWriter(memoryStream))
        {
            var serializer = new DataContractSerializer(typeof(T));
            serializer.WriteObject(writer, obj);
            // The writer is flushed before ToArray so that any buffered bytes reach the stream.
            writer.Flush();
            return memoryStream.ToArray();
        }
    }

    public static T DeserializeObject<T>(byte[] obj)
    {
        using (var memoryStream = new MemoryStream(obj))
        using (var reader = XmlDictionaryReader.CreateBinaryReader(memoryStream, XmlDictionaryReaderQuotas.Max))
        {
            var serializer = new DataContractSerializer(typeof(T));
            return (T)serializer.ReadObject(reader);
        }
    }
}

using UnityEngine;

/// <summary>
/// Keeps arrays and bools in PlayerPrefs. A string array is one string with its items joined by
/// the unit separator (\u001F); a bool array is one string of '1' and '0'; a bool is an int 1 or
/// 0. A key that was never set reads as an empty array or false.
/// </summary>
public class CS_PlayerPrefsX
{
    const char separator = '\u001F';

    public static void SetStringArray(string key, string[] values)
    {
        PlayerPrefs.SetString(key, string.Join(separator.ToString(), values));
    }

    public static string[] GetStringArray(string key)
    {
        string value = PlayerPrefs.GetString(key, "");
        if (value.Length == 0)
            return new string[0];
        return value.Split(separator);
    }

    public static void SetBoolArray(string key, bool[] values)
    {
        char[] chars = new char[values.Length];
        for (int i = 0; i < values.Length; i++)
        {
            chars[i] = values[i] ? '1' : '0';
        }
        PlayerPrefs.SetString(key, new string(chars));
    }

    public static bool[] GetBoolArray(string key)
    {
        string value = PlayerPrefs.GetString(key, "");
        bool[] values = new bool[value.Length];
        for (int i = 0; i < value.Length; i++)
        {
            values[i] = value[i] == '1';
        }
        return values;
    }

    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    public static bool GetBool(string key)
    {
        return PlayerPrefs.GetInt(key, 0) == 1;
    }
}

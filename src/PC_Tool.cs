/*
 * Static UI helpers that turn 0–255 colour channels into a Color, check input lengths for phone
 * numbers, passwords and verification codes, format durations as zero-padded clock text, and
 * shorten large numbers with K, M or B suffixes. Each validator only checks length, and on failure
 * shows an error tip through the TipPerfabManager singleton before returning false.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Globalization;

public static class PC_Tool
{
    public static Color SetColor(float r, float g, float b, float a)
    {
        // Divides every channel by 255, so SetColor(255, 128, 0, 255) gives roughly (1, 0.5, 0,
        // 1).
        return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
    }

    public static bool IsPhoneNumber(string phonenumber)
    {
        // Only the length is checked, so any 11-character string passes, digits or not; a null
        // string throws before any tip is shown.
        if (phonenumber.Length == 11)
        {
            return true;
        }
        else
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("手机号长度不够11位");
            return false;
        }
    }

    public static bool IsPassword(string password)
    {
        // Any string of six or more characters passes.
        if (password.Length >= 6)
        {
            return true;
        }
        else
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("必须6—16位的英文字母或数字组成");
            return false;
        }
    }

    public static bool IsCode(string code)
    {
        Debug.Log(code.Length);
        // Exactly six characters are required; five or seven both fail and show the tip.
        if (code.Length == 6)
        {
            return true;
        }
        else
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError("验证码少于6位数");
            return false;
        }
    }

    public static string GetTrianTime(string time)
    {
        int hh = 0;
        int mm = 0;
        // Null or empty input returns "00:00" without parsing.
        if (time == null || time == "")
        {
            return $"{hh.ToString("00")}:{mm.ToString("00")}";
        }
        else
        {
            // The input is milliseconds: "5400000" becomes 5400 s, so hh is 1 and mm is 30, giving
            // "01:30"; seconds are dropped, and non-numeric text makes int.Parse throw.
            int t = int.Parse(time) / 1000;
            hh = t / 60 / 60;
            mm = t / 60 % 60;
            return $"{hh.ToString("00")}:{mm.ToString("00")}";
        }
    }

    public static string GetSecondTrianTime(string time)
    {
        int m = 60;
        int h = 60 * 60;
        // Treats the text as seconds and shows minutes:seconds within the hour, discarding whole
        // hours: 3725 gives 125 after % 3600, so "02:05".
        int t = int.Parse(time);
        int mm = t % h / m;
        int ss = t % h % m % m;
        return $"{mm.ToString("00")}:{ss.ToString("00")}";
    }

    public static string GetSecondTrianTime(int time)
    {
        int m = 60;
        int h = 60 * 60;
        int t = time;
        // Hours and minutes from whole seconds: 3725 gives "01:02"; hours are not wrapped at 24.
        int hh = t / h;
        int mm = t % h / m;
        return $"{hh.ToString("00")}:{mm.ToString("00")}";
    }

    public static string GetSecondTrianTimeSecond(int time)
    {
        int m = 60;
        int h = 60 * 60;
        int t = time;
        // 3725 seconds gives "01:02:05".
        int hh = t / h;
        int mm = t % h / m;
        int ss = t % h % m % m;
        return $"{hh.ToString("00")}:{mm.ToString("00")}:{ss.ToString("00")}";
    }

    public static string GetSecondTrianTimeSecond(float time)
    {
        int m = 60;
        int h = 60 * 60;
        // Takes milliseconds and truncates the fraction of a second: 3725500f becomes 3725 s, so
        // "01:02:05".
        int t = (int)(time / 1000f);
        int hh = t / h;
        int mm = t % h / m;
        int ss = t % h % m % m;
        return $"{hh.ToString("00")}:{mm.ToString("00")}:{ss.ToString("00")}";
    }

    public static string SetVersionsText(int version)
    {
        // Splits off the last decimal digit as the minor part: 12 becomes "1.2" and 105 becomes
        // "10.5".
        int number = version % 10;
        int mm = version / 10;
        return $"{mm.ToString()}.{number.ToString()}";
    }

    public static string ToKMB(float number)
    {
        // In a custom format, each comma just left of the decimal point divides by 1000, so three
        // commas show billions; with the invariant culture 1234567890 gives "1.235B".
        if (number > 999999999 || number < -999999999)
        {
            return number.ToString("0,,,.###B", CultureInfo.InvariantCulture);
        }
        else if (number > 999999 || number < -999999)
        {
            return number.ToString("0,,.##M", CultureInfo.InvariantCulture);
        }
        else if (number > 999 || number < -999)
        {
            // 1500 gives "1.5K"; values from -999 to 999 fall through to the last branch.
            return number.ToString("0,.#K", CultureInfo.InvariantCulture);
        }
        else
        {
            // The int cast truncates toward zero, so 12.7 prints "12".
            return ((int)number).ToString();
        }
    }

    /// <summary>
    /// Same thresholds and formats as the float overload, but the small-number branch needs no
    /// cast.
    /// </summary>
    public static string ToKMB(int number)
    {
        if (number > 999999999 || number < -999999999)
        {
            return number.ToString("0,,,.###B", CultureInfo.InvariantCulture);
        }
        else if (number > 999999 || number < -999999)
        {
            return number.ToString("0,,.##M", CultureInfo.InvariantCulture);
        }
        else if (number > 999 || number < -999)
        {
            return number.ToString("0,.#K", CultureInfo.InvariantCulture);
        }
        else
        {
            return number.ToString();
        }
    }
}

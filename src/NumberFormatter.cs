/*
 * Abbreviates a number with K, M or B using invariant-culture custom formats, where each comma
 * right before the decimal point divides by 1000; for example 1234567 becomes 1.23M.
 */
using System.Globalization;

public static class NumberFormatter
{
    /// <summary>
    /// 将浮点数转换为格式化数字(K代表千, M代表百万, B代表十亿)
    /// </summary>
    /// <param name="number">表示需要转换为格式化数字或字符串的浮点数</param>
    /// <returns></returns>
    public static string ToKMB(float number)
    {
         if ((number > 1000000000) || (number < -1000000000))
         {
             return number.ToString("0,,,.###B", CultureInfo.InvariantCulture);
         }
         else if ((number > 999999) || (number < -999999))
         {
             return number.ToString("0,,.##M", CultureInfo.InvariantCulture);
         }
         else if ((number > 999) || (number < -999))
         {
             return number.ToString("0,.#K", CultureInfo.InvariantCulture);
         }
         else
         {
             // Values from -999 to 999 inclusive are truncated toward zero, so 12.9 prints 12.
             return ((int)number).ToString();
        }    
    }
}

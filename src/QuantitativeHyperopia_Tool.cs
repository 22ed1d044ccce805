/*
 * Static helpers for the sight-chart drill. Lookup tables turn dropdown indices into distance,
 * acuity value, labels and skin names, another method sizes the chart image, and another picks
 * random sprites per level. GetSprites holds the sprites loaded for the current skin, and
 * RandCharSprite reads it to build each level's subset. Distance indices run 0 to 2 and acuity
 * indices 0 to 12; any other value falls to each table's default.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;

public class QuantitativeHyperopia_Tool
{
    /// <summary>
    /// Shared by every caller; ShowDrillPanel hands it to the sprite loader and RandCharSprite only
    /// reads it.
    /// </summary>
    public static List<Sprite> GetSprites = new List<Sprite>();

    public static bool IsButtonAffirmOnClick(int start,int end)
    {
        if (start > end)
        {
            return false;
        }
        return true;
    }

    public static float GetEyeSizeTexture(int eye, int distance)
    {
        // The size is scaled against a reference. The factors of 5 cancel, so h is 1300 times
        // d*tan(1/V arcminutes) divided by 300*tan(10 arcminutes), with d from GetDistanceDate and
        // V from GetEyeDate.
        float SixMetreTexturePx = 300 * Mathf.Tan(10f / 60 * Mathf.Deg2Rad) * 5;
        float StimuliWidthPx = 1300;
        var h = 0f;
        
        // Example: distance 0 (d 100) and level 0 (V 0.1) give 10 arcminutes on both sides, so h
        // is 1300*100/300, about 433. Distance 2 at level 10 (V 1.0) gives about 1300/10, or 130.
        h = StimuliWidthPx * ((GetDistanceDate(distance) * Mathf.Tan(1f / GetEyeDate(eye) / 60 * Mathf.Deg2Rad) * 5) / SixMetreTexturePx);
        Debug.Log("距离：" + GetDistanceDate(distance)+"  视力：" + GetEyeDate(eye) + ",结果数据：" + h);
        return h;
    }

    public static float GetDistanceSize(int distance)
    {
        switch (distance)
        {
            case 0:
                return 100;
            case 1:
                return 200;
            case 2:
                return 300;
            default:
                return 0;
        }
    }

    public static float GetEyeDate(int eye)
    {
        // Maps an acuity index to a decimal acuity from 0.1 to 1.5; out of range gives 0.
        switch (eye)
        {
            case 0:
                return 0.1f;
            case 1:
                return 0.12f;
            case 2:
                return 0.15f;
            case 3:
                return 0.20f;
            case 4:
                return 0.25f;
            case 5:
                return 0.30f;
            case 6:
                return 0.40f;
            case 7:
                return 0.50f;
            case 8:
                return 0.60f;
            case 9:
                return 0.80f;
            case 10:
                return 1.0f;
            case 11:
                return 1.2f;
            case 12:
                return 1.5f;
            default:
                return 0;
        }
    }

    public static string GetEyeDateName(int eye)
    {
        // Caption text per acuity index, used in the drill tip; out of range gives "0".
        switch (eye)
        {
            case 0:
                return "0.1（\u00084.0）";
            case 1:
                return "0.1\u0008\u00082（4.1）\t";
            case 2:
                return "0.1\u0008\u00085（4.2）";
            case 3:
                return "0.2（4.3）";
            case 4:
                return "0.25（4.4）";
            case 5:
                return "0.3（4.5）";
            case 6:
                return "0.4（4.6）";
            case 7:
                return "0.5（4.7）";
            case 8:
                return "0.6（4.8）";
            case 9:
                return "0.8（4.9）";
            case 10:
                return "1.0（5.0）";
            case 11:
                return "1.2（5.1）";
            case 12:
                return "1.5（5.2）";
            default:
                return "0";
        }
    }

    /// <summary>
    /// 1米 2米 3米 定义
    /// </summary>
    /// <param name="distance"></param>
    /// <returns></returns>
    private static float GetDistanceDate(int distance)
    {
        // Index n gives 100*(n+1) for 0 to 2, and any other index gives 0.
        switch (distance)
        {
            case 0:
                return 100;
            case 1:
                return 200;
            case 2:
                return 300;
            default:
                return 0;
        }
    }

    public static string  GetDistanceTitle(int distance)
    {
        // Title shown on the drill panel; any other index gets a prompt to check the data.
        switch (distance)
        {
            case 0:
                return "请保持一米距离";
            case 1:
                return "请保持二米距离";
            case 2:
                return "请保持三米距离";
            default:
                return "请检查数据";
        }
    }
    

    public static string GetSkinType(int skinType)
    {
        // Returns the skin name passed to the sprite loader; an out-of-range index returns a
        // Chinese prompt instead of a name.
        switch (skinType)
        {
            case 0:
                return "standard";
            case 1:
                return "graph";
            case 2:
                return "fruits";
            case 3:
                return "alphanumeric";
            case 4:
                return "ctable";
            case 5:
                return "concavetable";
            default:
                return "请检查数据";
        }
    }
    /// <summary>
    /// 根据视力挑选多少个题目
    /// </summary>
    /// <param name="eye"></param>
    /// <returns></returns>
    public static List<Sprite> RandCharSprite(int eye)
    {
        Random ran = new Random();
        List<Sprite> randomList = new List<Sprite>();
        // Inserting each sprite at a random position from 0 to the current count builds a
        // uniformly shuffled copy without changing GetSprites.
        foreach (var t in GetSprites)
        {
            randomList.Insert(ran.Next(randomList.Count + 1), t);
        }

        var nList = new List<Sprite>();

        var number = GeLoadNumber(eye);
        // Example: level 6 asks for 4 sprites, so if only 3 were loaded all 3 are returned. An
        // unknown level asks for 0 and gets an empty list.
        if (number > randomList.Count)
        {
            number = randomList.Count;
        }

        for (var i = 0; i < number; i++)
        {
            nList.Add(randomList[i]);
        }

        return nList;
    }

    /// <summary>
    /// 根据视力决定图片加载数据
    /// </summary>
    /// <param name="eye"></param>
    /// <returns></returns>
    public static int GeLoadNumber(int eye)
    {
        // Higher levels show more images: 2 for 0 to 2, 3 for 3 to 5, 4 for 6 and 7, 5 for 8 and
        // 9, 6 for 10 and 11, 7 for 12, otherwise 0.
        switch (eye)
        {
            case 0:
                return 2;
            case 1:
                return 2;
            case 2:
                return 2;
            case 3:
                return 3;
            case 4:
                return 3;
            case 5:
                return 3;
            case 6:
                return 4;
            case 7:
                return 4;
            case 8:
                return 5;
            case 9:
                return 5;
            case 10:
                return 6;
            case 11:
                return 6;
            case 12:
                return 7;
            default:
                return 0;
        }
    }
}

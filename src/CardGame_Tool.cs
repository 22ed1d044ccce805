/*
 * Shared static state for the card game, holding the loaded sprites plus a score and level value,
 * and two shuffles that each build a new list by inserting every item at a random position from 0
 * up to the current count.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public static class CardGame_Tool 
{
    /*打乱文本*/
    public static List<Sprite> ListRandom()
    {
        System.Random CRandom = new System.Random();
        List<Sprite> origin_list = new List<Sprite>();
        foreach (Sprite one in CharSpriteList)
        {
            origin_list.Insert(CRandom.Next(origin_list.Count + 1), one);
        }
        return origin_list;
    }
    /*打乱顺序*/
    public static List<int> ArrayRandom(List<int> array)
    {
        System.Random CRandom = new System.Random();
        List<int> origin_list = new List<int>();
        foreach (int one in array)
        {
            origin_list.Insert(CRandom.Next(origin_list.Count + 1), one);
        }
        return origin_list;
    }

    public static List<Sprite> CharSpriteList = new List<Sprite>();
    public static int Score = 0;
    public static int Level = 0;
}

/*
 * Turns the loaded skin sprites into items tagged with an Id and draws random sets from them. Init
 * must run after CharSpriteList is filled, because it rebuilds the items from that list and gives
 * each one the index of its sprite as Id.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ClickHappy_Tool
{
    public static List<Sprite> CharSpriteList = new List<Sprite>();

    static List<Clickhappy_Item> clickhappy_ItemList = new List<Clickhappy_Item>();

    /// <summary>
    /// 初始化
    /// </summary>
    public static void Init()
    {
        clickhappy_ItemList.Clear();
        for (int i = 0; i < CharSpriteList.Count; i++)
        {
            Clickhappy_Item clickhappy_Item = new Clickhappy_Item();
            clickhappy_Item.Id = i;
            clickhappy_Item.sprite = CharSpriteList[i];
            clickhappy_ItemList.Add(clickhappy_Item);
        }
        Debug.Log(CharSpriteList.Count);
    }
    /// <summary>
    /// 随机数组
    /// </summary>
    /// <param name="vo"></param>
    /// <returns></returns>
    public static List<Clickhappy_Item> ListRandom(List<Clickhappy_Item> vo)
    {
        System.Random rand = new System.Random();
        List<Clickhappy_Item> _voList = new List<Clickhappy_Item>();
        foreach (var item in vo)
        {
            // Inserting each item at a random position from 0 to the current count gives a random
            // order; for example, the second item lands before or after the first with equal odds.
            _voList.Insert(rand.Next(_voList.Count + 1), item);
        }
        return _voList;
    }
    /// <summary>
    /// 抽取对应关卡的图片
    /// </summary>
    public static List<Clickhappy_Item> LevelRandom(int count)
    {
        // Takes the first count items of a fresh shuffle, so no picture repeats; count must not
        // exceed the number of items.
        List<Clickhappy_Item> shuffledItems = ListRandom(clickhappy_ItemList);
        List<Clickhappy_Item> vos = new List<Clickhappy_Item>();
        for (int i = 0; i < count; i++)
        {
            vos.Add(shuffledItems[i]);
        }
        return vos;
    }
}
public class Clickhappy_Item
{
    /// <summary>
    /// 每个选项的id
    /// </summary>
    public int Id { get; set; }
    /// <summary>
    /// 每个选项的图片
    /// </summary>
    public Sprite sprite { get; set; }
}

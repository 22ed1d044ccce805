/*
 * Plain data holders with no behavior. GamesSaveDataConfig stores one student's record for one
 * game, with per-play lists of times, end reasons, scores and displayed names. GameConfigSaveData
 * stores a game's fixed option lists.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Collections.Generic;



public class GamesSaveDataConfig
{// 游戏数据保存对象.

    public string uid;//学生编号.
    public string curriculumId;//训练方案编号.
    public string gameResourceId;//游戏编号.
    public string clientCreateTime;//本地创建时间.

    /// <summary>
    /// Every list is public and starts empty, so callers can Add without null checks. Nothing here
    /// keeps the lengths of the lists in step.
    /// </summary>
    public List<string> StartGameTimeList = new List<string>();//游戏开始时间列表.
    public List<string> EndGameTimeList = new List<string>();//游戏结束时间列表.
    public List<string> RetryGameList = new List<string>();//结束原因列表.

    public List<long> SuspendedList = new List<long>();//暂停的时间列表.
    public List<long> PlayList = new List<long>();//是否走心.
    public List<int> ScoresList = new List<int>();//正确率.

    public List<string> LevelNameList = new List<string>();//显示的关卡名
    public List<string> SkinNameList = new List<string>();//显示的皮肤名
    public List<string> DifficultyList = new List<string>();//显示的难度
}
public class GameConfigSaveData
{// 游戏固定参数保存类.
    /// <summary>
    /// This is a plain public field. Nothing in this class reads or writes PlayerPrefs itself.
    /// </summary>
    public string PlayerPrefsName;//模块游戏ID.
    public List<string> LevelNameList = new List<string>();//关卡名数组.

    public List<string> ShowSkinNameList = new List<string>();//UI显示名数组.
    /// <summary>
    /// The two skin lists are separate fields, so any pairing by index between them is up to their
    /// callers.
    /// </summary>
    public List<string> LoadSkinNameList = new List<string>();//实际加载名数组.

    public List<string> DifficultyList = new List<string>();//难度数组.

    public List<string> GameingChooseList = new List<string>();//游玩过程中选择的项.
}

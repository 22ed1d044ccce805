/*
 * Checks names from the current course against the whitelists in GameConst.GameConfigDate.
 * ReceiveData applies this to the course's gameName and shows NotCurrentGameError when the scene
 * is not listed.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 游戏基础数据
/// </summary>
public static class GameConfigDate
{
    /// <summary>
    /// 是否能获取数据
    /// </summary>
    /// <param name="name"></param>
    /// <param name="vs"></param>
    /// <returns></returns>
    public static bool IsConfigName(string name, List<string> vs)
    {
        // A linear, case-sensitive ordinal match. An empty list logs the name and returns false.
        for (int i = 0; i < vs.Count; i++)
        {
            if (vs[i] == name)
            {
                return true;
            }
        }
        Debug.Log("没找到此参数" + name);
        return false;
    }


    /// <summary>
    /// 收到数据
    /// </summary>
    public static bool ReceiveData()
    {


        bool state = IsConfigName(SetMealMessageConfig.CurrentCourseList[SetMealMessageConfig.CurrentIndex].gameName, GameConst.GameConfigDate.SceneNameList);
        if (state == false)
        {
            MonoSingleton<TipPerfabManager>.Instance.TipError(MessageConst.Error.NotCurrentGameError);
            return false;
        }


        return true;
    }
}

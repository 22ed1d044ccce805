/*
 * Holds a best score in a static field in memory: SetBestScore raises it only when beaten, and
 * BestScoreInit zeroes it whatever scene name is passed.
 */
using UnityEngine;

public static class PlayerPrefs_Tool
{
    public static int CurrentScore = 0;

    public static void SetBestScore(int GetGameScore)
    {
        if (GetGameScore > CurrentScore)
        {
            CurrentScore = GetGameScore;
            Debug.Log("最佳分数" + CurrentScore);
        }
    }

    public static void BestScoreInit(string sceneName)
    {
        CurrentScore = 0;
        Debug.Log("初始化数据:" + CurrentScore);
    }

    public static int GetBestScoreInit()
    {
        Debug.Log(" 得到数据： " + CurrentScore);
        return CurrentScore;
    }
}

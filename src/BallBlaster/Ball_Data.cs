/*
 * Reads and writes the saved coin total under a single PlayerPrefs key.
 */
using UnityEngine;

namespace BallBlaster
{
    /// <summary>
    /// 保存在本地的游戏数据：金币总数
    /// </summary>
    public static class Ball_Data
    {
        const string CoinsCountKey = "BallBlaster_CoinsCount";

        public static int GetCoinsCount()
        {
            // A key that was never written reads as 0.
            return PlayerPrefs.GetInt(CoinsCountKey, 0);
        }

        public static void SetCoinsCount(int coinsCount)
        {
            PlayerPrefs.SetInt(CoinsCountKey, coinsCount);
        }
    }
}

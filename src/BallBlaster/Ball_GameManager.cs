/*
 * Starts a round. Init writes the saved coin total into HUD row 1 and then raises GameStartedEvent
 * for every subscribed listener.
 */
using System;
using UnityEngine;

namespace BallBlaster
{
    /// <summary>
    /// 游戏管理（标签 GameManager）：开始游戏时发出游戏开始事件（摄像机移到游戏现场、开始提示隐藏）。
    /// 皮肤和难度参数目前未被使用。
    /// </summary>
    public class Ball_GameManager : MonoBehaviour
    {
        /// <summary>
        /// 游戏开始事件
        /// </summary>
        public event Action GameStartedEvent;

        /// <summary>
        /// 界面公用的数据接口
        /// </summary>
        public UGUICommonControl FGUI
        {
            get { return MonoSingleton<UGUICommonControl>.Instance; }
        }

        /// <summary>
        /// 开始游戏：金币栏显示保存的金币数，然后发出游戏开始事件
        /// </summary>
        public void Init(int skin, int difficulty)
        {
            // Row 1 is filled before the event fires, so listeners already see the saved total
            // when they run.
            FGUI.SetGameValue(1, Ball_Data.GetCoinsCount().ToString(), false);
            GameStartedEvent?.Invoke();
        }
    }
}

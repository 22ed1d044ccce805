/*
 * Watches 2D trigger contacts for coins. It raises CointPickedUpEvent with the coin, then destroys
 * the coin's object.
 */
using System;
using UnityEngine;

namespace BallBlaster
{
    /// <summary>
    /// 玩家：碰到硬币时发出捡到硬币事件，硬币随即消失
    /// </summary>
    public class Ball_Player : MonoBehaviour
    {
        /// <summary>
        /// 捡到硬币事件
        /// </summary>
        public event Action<Ball_Coin> CointPickedUpEvent;

        private void OnTriggerEnter2D(Collider2D collision)
        {
            Ball_Coin coin = collision.GetComponent<Ball_Coin>();
            if (coin != null)
            {
                // Unity defers Destroy until the frame ends, so listeners can still read the
                // coin's Value.
                CointPickedUpEvent?.Invoke(coin);
                Destroy(coin.gameObject);
            }
        }
    }
}

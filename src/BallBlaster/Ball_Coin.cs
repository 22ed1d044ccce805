/*
 * A coin component that exposes its serialized worth, 1 unless changed in the Inspector, through
 * the read-only Value.
 */
using UnityEngine;

namespace BallBlaster
{
    /// <summary>
    /// 硬币：被玩家捡到时加到保存的金币数上
    /// </summary>
    public class Ball_Coin : MonoBehaviour
    {
        // 硬币面值
        [SerializeField] int _value = 1;

        public int Value
        {
            get { return _value; }
        }
    }
}

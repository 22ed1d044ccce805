/*
 * Adds each picked-up coin's value to the saved coin total and shows the new total through the
 * game manager's FGUI. Start subscribes to the player's pickup event, writes the stored total
 * formatted by NumberFormatter.ToKMB into _coinsText, and finds the manager by its GameManager
 * tag.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BallBlaster
{
    /// <summary>
    /// 当玩家捡硬币的时候会更新奖励的硬币数量
    /// </summary>
    public class Ball_CoinsCounter : MonoBehaviour
    {
        [SerializeField] Ball_Player _player;

        [Header("- Text -")]
        [SerializeField] Text _coinsText;
        Ball_GameManager _GameManager;

        // Start is called before the first frame update
        void Start()
        {
            _player.CointPickedUpEvent += OnCoinPickedUp;
            _coinsText.text = NumberFormatter.ToKMB(Ball_Data.GetCoinsCount());
            _GameManager = GameObject.FindWithTag("GameManager").GetComponent<Ball_GameManager>();
        }

        void OnCoinPickedUp(Ball_Coin coin)
        {
            int updatedCoinsCount = Ball_Data.GetCoinsCount() + coin.Value;
            Ball_Data.SetCoinsCount(updatedCoinsCount);
            _GameManager.FGUI.SetGameValue(1, updatedCoinsCount.ToString(), true);
        }
    }
}

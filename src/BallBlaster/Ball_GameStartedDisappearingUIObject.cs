using UnityEngine;

namespace BallBlaster
{
    /// <summary>
    /// 运行该脚本的物体在游戏开始的时候消失(设置为false)
    /// </summary>
    public class Ball_GameStartedDisappearingUIObject : MonoBehaviour
    {
        // Start is called before the first frame update
        void Start()
        {
            //游戏开始的时候运行该脚本的物体会进行隐藏 OnGameStarted
            GameObject.FindWithTag("GameManager").GetComponent<Ball_GameManager>().GameStartedEvent += OnGameStarted;
        }

        /// <summary>
        /// The object stays hidden. Nothing here re-enables it or unsubscribes.
        /// </summary>
        void OnGameStarted()
        {
            //物体进行隐藏
            this.gameObject.SetActive(false);
        }
    }
}

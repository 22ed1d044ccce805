/*
 * When the game manager raises GameStartedEvent, a coroutine moves this object toward
 * _desiredPosition at _followSpeed units per second, one step per frame, until it is within 0.005
 * units.
 */
using System.Collections;
using UnityEngine;

namespace BallBlaster
{
    /// <summary>
    /// 游戏开始的时候，摄像机从当前位置移动到游戏玩现场。
    /// </summary>
    public class Ball_CameraFollowOnGameStarted : MonoBehaviour
    {
        [SerializeField] Vector3 _desiredPosition;
        [SerializeField] float _followSpeed;

        // Start is called before the first frame update
        void Start()
        {
            //游戏开始的时候会被触发
            GameObject.FindWithTag("GameManager").GetComponent<Ball_GameManager>().GameStartedEvent += delegate
                        {
                            StartCoroutine(GoToPosition());
                        };
        }

        IEnumerator GoToPosition()
        {
            //走到指定位置
            while (Vector3.Distance(transform.position, _desiredPosition) >= 0.005f)
            {
                // MoveTowards never overshoots the target, so the loop ends instead of oscillating
                // around it.
                transform.position = Vector3.MoveTowards(transform.position, _desiredPosition, _followSpeed * Time.deltaTime);
                yield return null;
            }
        }
    }
}

/*
 * Spawns two copies of the bound prefab at Start, one left and one right of the main camera, each
 * with its collider stretched to the full view height; OnValidate clears a prefab that lacks a
 * BoxCollider2D.
 */
using UnityEngine;

namespace BallBlaster
{
    public class Ball_BoundsGenerator : MonoBehaviour
    {
        // 箱子预设
        public GameObject _boundPrefab;


        /// <summary>
        /// 预制块没有BoxCollider2D组件时清空该引用
        /// </summary>
        private void OnValidate()
        {
            if (_boundPrefab != null && _boundPrefab.GetComponent<BoxCollider2D>() == null)
            {
                Debug.LogError("BoundsGenerator:绑定预制块必须有BoxCollider2D组件。");
                _boundPrefab = null;
            }
        }

        // Start is called before the first frame update
        void Start()
        {

            // 生成左右边界
            // 根据摄像机视野宽度计算边界位置
            float bound = (Camera.main.orthographicSize * 2 / Screen.height * Screen.width / 2 + _boundPrefab.GetComponent<BoxCollider2D>().size.x / 2) * 0.9f;
            // bound is the view half-width plus half the collider width, scaled by 0.9. For
            // example, orthographicSize 5 on 1080x1920 with a collider 1 wide gives 2.8125 + 0.5 =
            // 3.3125, times 0.9 ≈ 2.98. The walls keep the prefab's width and span the full view
            // height of 10.
            Vector2 size = new Vector2(_boundPrefab.GetComponent<BoxCollider2D>().size.x, Camera.main.orthographicSize * 2);

            // 左边界
            GameObject left = GameObject.Instantiate(_boundPrefab);
            left.transform.position = new Vector3(Camera.main.transform.position.x - bound, Camera.main.transform.position.y, 0);
            left.GetComponent<BoxCollider2D>().size = size;
            // 右边界
            GameObject right = GameObject.Instantiate(_boundPrefab);
            right.transform.position = new Vector3(Camera.main.transform.position.x + bound, Camera.main.transform.position.y, 0);
            right.GetComponent<BoxCollider2D>().size = size;

        }

    }
}

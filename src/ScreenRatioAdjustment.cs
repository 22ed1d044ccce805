/*
 * On Start, stretches the sprite horizontally to the orthographic camera's visible width, changing
 * only the x scale.
 */
using UnityEngine;

public class ScreenRatioAdjustment : MonoBehaviour
{
    /// <summary>
    /// 摄像机
    /// </summary>
    public Camera camera1;
    void Start()
    {
        ReSize();
    }

    private void ReSize()
    {
        float sprite_x = GetComponent<SpriteRenderer>().bounds.size.x;
        float height = camera1.orthographicSize * 2;
        float width = height / Screen.height * Screen.width;//这个宽度是相机在高度不变的情况下的宽。
        Vector3 temp = transform.localScale;
        // For example, orthographicSize 5 on a 1920×1080 screen gives a height of 10 and a width
        // of about 17.78, so a sprite 8.89 units wide gets an x scale of 2.
        temp.x = (width / sprite_x);
        transform.localScale = temp;
    }
}

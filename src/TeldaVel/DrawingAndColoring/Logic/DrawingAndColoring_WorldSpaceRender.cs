/*
 * Switches this object's Canvas to world space at start while keeping its RectTransform layout as
 * it was.
 */
using UnityEngine;

namespace TeldaVel.DrawingAndColoring.Logic
{
    public class DrawingAndColoring_WorldSpaceRender : MonoBehaviour
    {
        void Start()
        {
            RectTransform rt = GetComponent<RectTransform>();
            // Each layout value is cached before the switch and written back after it. The Vector2
            // fields pass through Vector3 copies, so their z is zero and is dropped on return.
            Vector3 anchoredPosition3D = rt.anchoredPosition3D;
            Vector3 sizeDelta = rt.sizeDelta;
            Vector3 anchorMax = rt.anchorMax;
            Vector3 anchorMin = rt.anchorMin;
            Vector3 pivot = rt.pivot;
            Vector3 localScale = rt.localScale;
            GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            rt.anchoredPosition3D = anchoredPosition3D;
            rt.sizeDelta = sizeDelta;
            rt.anchorMin = anchorMin;
            rt.anchorMax = anchorMax;
            rt.pivot = pivot;
            rt.localScale = localScale;
        }
    }
}

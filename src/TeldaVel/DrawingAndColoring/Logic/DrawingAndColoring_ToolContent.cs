/*
 * Describes a drawing tool's gradient, its sprite and whether it applies color, and shows
 * selection by turning the Animator's RunScale bool on or off.
 */
using UnityEngine;

namespace TeldaVel.DrawingAndColoring.Logic
{
    public class DrawingAndColoring_ToolContent : MonoBehaviour
    {
        public bool applyColor = true;
        public Gradient gradientColor;
        public Sprite sprite;

        public void EnableSelection()
        {
            GetComponent<Animator>().SetBool("RunScale", true);
        }

        public void DisableSelection()
        {
            GetComponent<Animator>().SetBool("RunScale", false);
        }
    }
}

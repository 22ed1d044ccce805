/*
 * Holds a brush thickness value, limited in the Inspector to 0.025–5, and shows selection by
 * changing only the alpha of the attached Image.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TeldaVel.DrawingAndColoring.Logic
{
    [DisallowMultipleComponent]
    public class DrawingAndColoring_ThicknessSize : MonoBehaviour
    {
        [Range(0.025f, 5)]
        public float value = 0.025f;

        public void EnableSelection()
        {
            Color newColor = GetComponent<Image>().color;
            // Half alpha marks the selected size, and DisableSelection restores full opacity.
            newColor.a = 0.5f;
            GetComponent<Image>().color = newColor;
        }
        public void DisableSelection()
        {
            Color newColor = GetComponent<Image>().color;
            newColor.a = 1f;
            GetComponent<Image>().color = newColor;
        }
    }
}

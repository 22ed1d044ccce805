/*
 * Drives one shared Animator through static Show and Hide calls. The first instance to wake stores
 * its Animator, and every enable hides it again.
 */
using UnityEngine;

namespace TeldaVel.DrawingAndColoring.Logic
{
    [DisallowMultipleComponent]
    public class DrawingAndColoring_WhiteArea : MonoBehaviour
    {
        static Animator WhiteAreaAnimator;

        private void Awake()
        {
            if (WhiteAreaAnimator == null)
            {
                WhiteAreaAnimator = GetComponent<Animator>();
            }
        }

        private void OnEnable()
        {
            Hide();
        }

        public static void Show()
        {
            if (WhiteAreaAnimator == null)
            {
                // Calls made before any instance has woken do nothing.
                return;
            }
            WhiteAreaAnimator.SetTrigger("Running");
        }

        public static void Hide()
        {
            if (WhiteAreaAnimator != null)
            {
                WhiteAreaAnimator.SetBool("Running", false);
            }
        }
    }
}

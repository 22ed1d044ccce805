/*
 * Moves this object's x to the left or right screen edge in world space once at start, keeping y
 * and z. Any alignTo value other than "Left" or "Right" leaves it where it is.
 */
using UnityEngine;
namespace PopTheBubble
{
    public class PTBAlignToScreen : MonoBehaviour
    {
        public string alignTo = "Left";

        private void Start()
        {

            if (alignTo == "Left")
            {
                transform.position = new Vector3(Camera.main.ScreenToWorldPoint(Vector3.zero).x, transform.position.y, transform.position.z);
            }
            else if (alignTo == "Right")
            {
                transform.position = new Vector3(Camera.main.ScreenToWorldPoint(Vector3.right * Screen.width).x, transform.position.y, transform.position.z);
            }
        }
    }
}

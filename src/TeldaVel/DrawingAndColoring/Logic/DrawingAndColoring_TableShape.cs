using UnityEngine;

namespace TeldaVel.DrawingAndColoring.Logic
{
    [DisallowMultipleComponent]
    public class DrawingAndColoring_TableShape : MonoBehaviour
    {
        public static DrawingAndColoring_TableShape selectedShape;
        public int ID = -1;

        private void Start()
        {
            // An ID set in the Inspector wins. Otherwise it is read from the text after the first
            // '-' in the object name, so "Shape-3" gives 3.
            if (ID == -1)
            {
                string[] names = this.gameObject.name.Split('-');
                if (names != null)
                {
                    ID = int.Parse(names[1]);
                }
            }
        }

        public enum StarsNumber
        {
            ZERO,
            ONE,
            TWO,
            THREE
        };
    }
}

/*
 * Gives a table shape a numeric ID and holds a static slot for the selected shape. The ID is
 * either set in the Inspector or, when left at -1, read from the GameObject name after its first
 * hyphen.
 */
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
            if (ID == -1)
            {
                string[] names = this.gameObject.name.Split('-');
                if (names != null && names.Length > 1)
                {
                    string idText = names[1].Trim();
                    // Counts the leading digits, so "Shape-12 (Clone)" gives "12" and ID 12. With
                    // no leading digits nothing parses and ID stays -1.
                    int end = 0;
                    while (end < idText.Length && char.IsDigit(idText[end]))
                    {
                        end++;
                    }
                    int parsedID;
                    if (int.TryParse(idText.Substring(0, end), out parsedID))
                    {
                        ID = parsedID;
                    }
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

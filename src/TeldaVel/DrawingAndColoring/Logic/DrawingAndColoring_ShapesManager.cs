/*
 * Keeps one scene-wide manager that holds a list of shape entries, each a prefab with a contents
 * flag, plus the index of the last selected shape. Any later copy destroys its own GameObject in
 * Awake.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TeldaVel.DrawingAndColoring.Logic
{
    public class DrawingAndColoring_ShapesManager : MonoBehaviour
    {
        [HideInInspector]
        public int lastSelectedShape;
        public List<Shape> shapes = new List<Shape>();
        public static DrawingAndColoring_ShapesManager instance;

        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
                // Reset only when this instance claims the static slot, so a destroyed duplicate
                // leaves the value alone.
                lastSelectedShape = 0;
            }
            else
            {
                Destroy(gameObject);
            }
        }

        [System.Serializable]
        public class Shape
        {
            public GameObject gamePrefab;
            public bool showContents = true;
        }
    }
}

/*
 * Turns a horizontal drag into a character change. DragStart and DragEnd record the pointer in
 * world space, and the x difference between them picks the direction. StartGame must run first so
 * that the SelectCharacter reference is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using IStartable = SuperiorTrialPlayerIStartable;

namespace SuperiorTrialPlayer
{
    public class CharacterSelectSwipe : MonoBehaviour, IStartable
    {
        private Vector3 StartPos;
        private Vector3 EndPos;

        private SelectCharacter cs;
        [Range(0, 11)]
        [SerializeField]
        private float threshold;

        public void StartGame()
        {
            cs = GetComponent<SelectCharacter>();
        }

        public void DragStart()
        {
            StartPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }

        public void DragEnd()
        {
            EndPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            var position = EndPos - StartPos;

            // Only the x component counts. With a threshold of 2, a drag of +3 changes right, -3
            // changes left, and anything from -2 to 2 does nothing.
            if (position.x > threshold)
            {
                cs.ChangeCharacterRight();
            }
            else if (position.x < -threshold)
            {
                cs.ChangeCharacterLeft();
            }
        }
    }
}

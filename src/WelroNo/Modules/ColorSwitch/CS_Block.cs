/*
 * Colors a block from the game controller's palette. It sends Die to any touching object with the
 * target tag while the player's color differs from the block's. The controller and player are
 * cached in statics shared by all blocks. These are filled from their singletons on the first
 * Start or, in the editor, by a scene search when gizmos draw.
 */
using UnityEngine;

namespace WelroNo.Modules.ColorSwitch
{
    [ExecuteInEditMode]
    public class CS_Block : MonoBehaviour
    {
        [Tooltip("The index of the color of this object. It corresponds to the color list defined in the gamecontroller ( 0 is the first color, 1 is the seconds coloe, etc)")]
        public int colorIndex;
        [Tooltip("The tag of the object that this block can touch")]
        public string touchTargetTag = "Player";

        internal Transform thisTransform;
        static CS_GameController gameController;
        static CS_PlayerController playerObject;

        void Start()
        {
            thisTransform = transform;
            if (gameController == null) { gameController = CS_GameController.Instance; }
            if (playerObject == null) { playerObject = CS_PlayerController.Instance; }

            // An index past the end of the palette leaves the sprite color unchanged.
            if (gameController && colorIndex < gameController.colorList.Length)
            {
                this.GetComponent<SpriteRenderer>().color = gameController.colorList[colorIndex];
            }
        }

        void OnTriggerEnter2D(Collider2D other)
        {
            if (other.tag == touchTargetTag && playerObject && playerObject.colorIndex != colorIndex)
            {
                Debug.Log("Play 1 died at X:" + playerObject.transform.position.x);
                if (gameController.gameMode == CS_GameMode.SplitMode && CS_PlayerController2.Instance)
                {
                    Debug.Log("Play 2 at X:" + CS_PlayerController2.Instance.transform.position.x);
                }
                // Die receives this block's transform. The messages above only log positions, and
                // the second one logs only in split mode when a second player exists.
                other.SendMessage("Die", transform);
            }
        }

        void OnDrawGizmos()
        {
            if (gameController == null)
            {
                gameController = (CS_GameController)FindObjectOfType(typeof(CS_GameController));
            }
        }
    }
}

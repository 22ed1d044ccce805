/*
 * Ends the level when an object tagged touchTargetTag enters this trigger during Playing. The
 * state becomes Finished first, so later contacts do nothing, and then the controller gets Finish
 * with 0.5 and the first object with that tag gets BallExplode.
 */
using WelroNo.Modules.ColorSwitch;
using UnityEngine;

namespace WelroNo.Modules.ColorSwitch
{
    public class CS_FinishBlock : MonoBehaviour
    {
        [Tooltip("The tag of the object that this block can touch")]
        public string touchTargetTag = "Player";

        private void OnTriggerEnter2D(Collider2D other)
        {
            if (other.tag == touchTargetTag)
            {
                if (CS_GameController.Instance.gameState == CS_GameState.Playing)
                {
                    CS_GameController.Instance.gameState = CS_GameState.Finished;
                    CS_GameController.Instance.SendMessage("Finish", 0.5f);
                    GameObject.FindGameObjectWithTag(touchTargetTag).SendMessage("BallExplode");
                }
            }
        }
    }
}

/*
 * Kills a touching object: when a trigger collider with the touchTargetTag tag enters, that object
 * is sent a Die message with this block's transform. ExecuteInEditMode makes it run in the editor
 * too.
 */
using UnityEngine;
using WelroNo.Modules;
using WelroNo.Modules.ColorSwitch;

namespace WelroNo.Modules.ColorSwitch
{
    [ExecuteInEditMode]
    public class CS_ObstacleBlock : MonoBehaviour
    {
    
        [Tooltip("The tag of the object that this block can touch")]
        public string touchTargetTag = "Player";

        void OnTriggerEnter2D(Collider2D other)
        {
            if (other.tag == touchTargetTag)
            {
                other.SendMessage("Die", transform);
            }
        }
    }
}

/*
 * Starts a scene prefab by calling StartGame on every IStartable component of each listed object.
 * Objects are handled in array order, and components in the order GetComponents returns them.
 */
using UnityEngine;
using SuperiorTrialPlayer;
using IStartable = SuperiorTrialPlayerIStartable;

namespace SuperiorTrialPlayer
{
    public class ScriptStart : MonoBehaviour, IStartable
    {
        [SerializeField]
        private GameObject[] startables;

        public void StartGame()
        {
            foreach (var g in startables)
            {
                foreach (var s in g.GetComponents<IStartable>())
                {
                    s.StartGame();
                }
            }
        }
    }
}

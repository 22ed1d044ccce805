/*
 * Removes this object once it is farther than destroyAfterDistance world units from the main
 * camera, measured on x and y only. The check repeats every checkTime seconds, starting checkTime
 * seconds after Start.
 */
using UnityEngine;

namespace WelroNo.Modules.ColorSwitch
{
    public class CS_DestroyAfterDistance : MonoBehaviour
    {
        [Tooltip("How many seconds to wait before removing this object")]
        public float destroyAfterDistance = 12f;
        [Tooltip("How often should we check if we passed the distance?")]
        public float checkTime = 5f;

        private Camera mainCamera;

        void Start()
        {
            InvokeRepeating("CheckDistance", checkTime, checkTime);
            mainCamera = Camera.main;
        }

        void CheckDistance()
        {
            // If no main camera existed at Start, mainCamera stays null and this check never
            // removes the object.
            if (mainCamera != null && Vector2.Distance(mainCamera.transform.position, transform.position) > destroyAfterDistance)
            {
                Destroy(gameObject);
            }
        }
    }
}

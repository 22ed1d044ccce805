/*
 * Moves the camera toward a target on each physics step at a speed proportional to its distance,
 * ignoring depth, and then adds a fixed offset.
 */
using UnityEngine;

namespace WelroNo.Modules.ColorSwitch
{
    public class CS_CameraFollow : MonoBehaviour
    {
        public float interpVelocity;
        public float minDistance;
        public float followDistance;
        public GameObject target;
        public Vector3 offset;
        Vector3 targetPos;

        void Start()
        {
            targetPos = transform.position;
        }

        void FixedUpdate()
        {
            if (target)
            {
                Vector3 posNoZ = transform.position;
                posNoZ.z = target.transform.position.z;

                Vector3 targetDirection = (target.transform.position - posNoZ);

                interpVelocity = targetDirection.magnitude * 5f;

                // Speed is five times the gap, so a 2-unit gap with a 0.02 s step moves 2*5*0.02 =
                // 0.2 units. A Lerp factor of 1 lands exactly on targetPos plus offset.
                targetPos = transform.position + (targetDirection.normalized * interpVelocity * Time.deltaTime);
                transform.position = Vector3.Lerp(transform.position, targetPos + offset, 1f);

            }
        }
    }
}

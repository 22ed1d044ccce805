/*
 * Makes the camera follow the player upward only. Start caches the game controller and the
 * player's starting velocity, and disables this script when no player is assigned. Each LateUpdate
 * during play, if the player is above the camera, the camera's y is eased toward the player's y
 * while x and z stay fixed, so the camera never moves down.
 */
using UnityEngine;
using WelroNo.Modules;
using WelroNo.Modules.ColorSwitch;

namespace WelroNo.Modules.ColorSwitch
{
    public class CS_MoveCamera : MonoBehaviour
    {
        private float lastX,deltaX;
        /// <summary>
        /// Approximate time in seconds SmoothDamp takes to close the gap to the player's height;
        /// larger values give a slower follow.
        /// </summary>
        public float smoothTime = 2f;
        public GameObject playerObject;

        private CS_GameController gameController;
        /// <summary>
        /// Only the y part is used, as SmoothDamp's running speed, which it updates each frame
        /// between calls.
        /// </summary>
        public Vector2 velocity;

        void Start()
        {
            gameController = CS_GameController.Instance;
            if (playerObject == null)
            {
                // Disabling this component stops LateUpdate from running, so the missing player is
                // never read there.
                GetComponent<CS_MoveCamera>().enabled = false;
                return;
            }
            lastX = playerObject.transform.position.x;
            deltaX = transform.position.x - playerObject.transform.position.x;
            Rigidbody2D body = playerObject.GetComponent<Rigidbody2D>();
            velocity = body.velocity;
        }

        /// <summary>
        /// Runs after Update so it reads the player's position for this frame.
        /// </summary>
        void LateUpdate()
        {
            if (gameController.gameState == CS_GameState.Play)
            {
                if (playerObject.transform.position.y > transform.position.y)
                {
                    float newY = Mathf.SmoothDamp(transform.position.y, playerObject.transform.position.y, ref velocity.y, smoothTime);
                    transform.position = new Vector3(transform.position.x, newY, transform.position.z);
                }
            }
        }
    }
}

/*
 * Drives the player ball in split mode and manages its color and death. Jump pushes it right, and
 * each LateUpdate adds velocityX per second to its horizontal speed while x is positive, then pins
 * it to x = 0 once it returns and the jump is over. Color changes go through SetColor, which reads
 * the game controller's colorList, and RandomColor and Die also update or destroy
 * CS_PlayerController2.Instance. Start must run before these calls, since it caches the rigidbody,
 * the sound source and the game controller they use.
 */
using UnityEngine;
using WelroNo.Modules;
using WelroNo.Modules.ColorSwitch;

namespace WelroNo.Modules.ColorSwitch
{
    public class CS_PlayerController : MonoBehaviour
    {
        internal Transform thisTransform;

        /// <summary>
        /// Static and assigned in Start, so the color and death methods read the controller that
        /// existed when the last player started.
        /// </summary>
        private static CS_GameController gameController;

        internal Rigidbody2D rigidBody;
        internal Transform cameraObject;
        public float velocityX;
        public float velocityY;
        public static CS_PlayerController Instance;

        [Tooltip("The index of the color of this object. It corresponds to the color list defined in the gamecontroller ( 0 is the first color, 1 is the seconds color, etc)")]
        public int colorIndex;
        [Tooltip("The object that will be colored when this player touches a color ball")]
        public SpriteRenderer coloredObject;
      /// <summary>
      /// Set once Die begins, so repeated hits during the same frame do not trigger a second game
      /// over.
      /// </summary>
      internal bool isDead;

        [Tooltip("The effect that is created at the location of this object when it is destroyed")]
        public Transform deathEffect;

        public string soundSourceTag = "GameController";

        [Tooltip("Various sounds that play when the enemy touches the target, or when it gets hurt")]
        public AudioClip soundJump;
        internal GameObject soundSource;

        [Tooltip("How high this player can jump")]
        public float jumpPower=5;

        void Awake()
        {

            if (Instance == null)
            {
                Instance = this;
            }
            else
                if (Instance != this)
                {
                    Destroy(gameObject);
                }
        }

        // Use this for initialization
        void Start()
        {
            thisTransform = transform;
            if (GetComponent<Rigidbody2D>())
            {
                rigidBody = GetComponent<Rigidbody2D>();
            }
            if (Camera.main)
            {
                cameraObject = Camera.main.transform;
            }

            if (GameObject.FindGameObjectWithTag(soundSourceTag))
            {
                soundSource = GameObject.FindGameObjectWithTag(soundSourceTag);
            }

            gameController = CS_GameController.Instance;

            // Placed after the controller is cached, because SetColor reads its colorList.
            SetColor(0);
        }

        void LateUpdate()
        {
            if (CS_GameController.Instance && CS_GameController.Instance.gameMode == CS_GameMode.SplitMode)
            {
                if (thisTransform.position.x > 0)
                {
                    // The vertical speed is zeroed every frame while x is positive, so the ball
                    // moves only sideways during a jump.
                    rigidBody.velocity = new Vector2(rigidBody.velocity.x + velocityX * Time.deltaTime, 0);
                    // Cleared once the ball is to the right of 0 so the snap branch below can stop
                    // it when it comes back.
                    isJumping = false;
                }
                else if (!isJumping && thisTransform.position.x <= 0.11f)
                {
                    // Only between jumps does a ball at or left of x = 0.11 get stopped and placed
                    // at exactly x = 0.
                    rigidBody.velocity = new Vector2(0, 0);
                    thisTransform.position = new Vector2(0, thisTransform.position.y);
                }
            }
        }

        bool isJumping;
        float startJumpX;

        public void Jump()
        {
            isJumping = true;
            if (gameController.gameMode == CS_GameMode.SplitMode)
            {
                // Starts a jump as a rightward push of jumpPower units per second; LateUpdate then
                // changes that speed over time.
                rigidBody.velocity = Vector2.right * jumpPower;
            }
            if (soundSource && soundJump)
            {
                soundSource.GetComponent<AudioSource>().PlayOneShot(soundJump);
            }
        }

        public void NextColor()
        {
            ChangeColor(1);
        }

        /// <summary>
        /// Steps colorIndex forward by one and wraps to 0 after the last colorList entry; with
        /// three colors, index 2 becomes 0.
        /// </summary>
        public void ChangeColor(int changeValue)
        {
            if (colorIndex < gameController.colorList.Length - 1)
            {
                colorIndex += 1;
            }
            else
            {
                colorIndex = 0;
            }
            SetColor(colorIndex);
        }

        /// <summary>
        /// Picks a random entry of possibleValues and, if it equals the current color, takes the
        /// next entry instead, wrapping to the first. With possibleValues {0, 2, 3} and color 2, a
        /// pick of index 1 moves to index 2 and sets color 3. In split mode the second player's
        /// color is set to the same value.
        /// </summary>
        public void RandomColor(int[] possibleValues)
        {
            // Random.Range with int bounds excludes the upper bound, so the index runs from 0 to
            // Length - 1.
            int randomValue = Mathf.FloorToInt(Random.Range(0, possibleValues.Length));
            if (colorIndex == possibleValues[randomValue])
            {
                if (randomValue < possibleValues.Length - 1)
                {
                    randomValue += 1;
                }
                else
                {
                    randomValue = 0;
                }
            }
            SetColor(possibleValues[randomValue]);

            if(gameController.gameMode == CS_GameMode.SplitMode)
            if (CS_PlayerController2.Instance)
            {
                   if ((CS_PlayerController2.Instance.colorIndex != possibleValues[randomValue]))
                  {
                       CS_PlayerController2.Instance.SetColor(possibleValues[randomValue]);
                  }
            }
        }

        public void SetColor(int setValue)
        {
            // The index is stored even when it is past the end of colorList; only an in-range
            // index changes the sprite's color.
            colorIndex = setValue;
            if (setValue < gameController.colorList.Length)
            {
                coloredObject.color = gameController.colorList[colorIndex];
            }
        }

        public void Die()
        {
            if (!isDead)
            {
                // Only deaths during play or after the finish count; in any other game state the
                // call does nothing.
                if (gameController.gameState == CS_GameState.Play || gameController.gameState == CS_GameState.Finished)
                {
                    isDead = true;
                    GameObject.FindGameObjectWithTag("GameController").SendMessage("GameOver", 0.5F);
                    if (deathEffect)
                    {
                        Instantiate(deathEffect, transform.position, transform.rotation);
                    }
                    // Destroy takes effect at the end of the frame, so the lines after it still
                    // run and can reach the second player.
                    Destroy(gameObject);

                   if (gameController.gameMode == CS_GameMode.SplitMode)
                   if (CS_PlayerController2.Instance)
                   {
                            CS_PlayerController2.Instance.Die2();
                   }
                }
            }
        }

        /// <summary>
        /// Plays the death effect and removes this object without raising a game over, so the game
        /// over sent by the first player's Die is not repeated.
        /// </summary>
        public void Die2()
        {
            if (deathEffect)
            {
                Instantiate(deathEffect, transform.position, transform.rotation);
            }
            if (gameObject)
            {
                Destroy(gameObject);
            }
        }

        /// <summary>
        /// Plays only the death effect and keeps this player object alive.
        /// </summary>
        public void BallExplode()
        {
            if (deathEffect)
            {
                Instantiate(deathEffect, transform.position, transform.rotation);
            }
        }
    }
}

using UnityEngine;

namespace WelroNo.Modules.ColorSwitch
{
    /// <summary>
    /// The second ball of split mode, the mirror of CS_PlayerController: it sits at x = 0 and jumps
    /// left when the first ball jumps right. The first ball keeps it on its own color, and when
    /// either ball dies the other goes with it.
    /// </summary>
    public class CS_PlayerController2 : MonoBehaviour
    {
        public static CS_PlayerController2 Instance;

        internal Transform thisTransform;
        internal Rigidbody2D rigidBody;

        [Tooltip("Added to the speed each second while the ball is left of x = 0, mirrored; use the same (negative) value as the first ball so it comes back")]
        public float velocityX;

        [Tooltip("The index of the color of this object in the gamecontroller's color list")]
        public int colorIndex;
        [Tooltip("The object that will be colored")]
        public SpriteRenderer coloredObject;
        internal bool isDead;

        [Tooltip("The effect that is created at the location of this object when it is destroyed")]
        public Transform deathEffect;

        [Tooltip("How far this player jumps")]
        public float jumpPower = 5;

        bool isJumping;

        void Awake()
        {
            // The first instance is kept. Any later duplicate destroys its whole GameObject.
            if (Instance == null)
            {
                Instance = this;
            }
            else if (Instance != this)
            {
                Destroy(gameObject);
            }
        }

        void Start()
        {
            thisTransform = transform;
            rigidBody = GetComponent<Rigidbody2D>();
            SetColor(0);
        }

        void LateUpdate()
        {
            if (CS_GameController.Instance && CS_GameController.Instance.gameMode == CS_GameMode.SplitMode)
            {
                // The first ball's rule turned round: left of x = 0 the speed changes by -velocityX
                // per second, and back at x >= -0.11 the ball stops and snaps to x = 0.
                if (thisTransform.position.x < 0)
                {
                    rigidBody.velocity = new Vector2(rigidBody.velocity.x - velocityX * Time.deltaTime, 0);
                    isJumping = false;
                }
                else if (!isJumping && thisTransform.position.x >= -0.11f)
                {
                    rigidBody.velocity = new Vector2(0, 0);
                    thisTransform.position = new Vector2(0, thisTransform.position.y);
                }
            }
        }

        public void Jump()
        {
            isJumping = true;
            rigidBody.velocity = Vector2.left * jumpPower;
        }

        public void SetColor(int setValue)
        {
            colorIndex = setValue;
            if (setValue < CS_GameController.Instance.colorList.Length)
            {
                coloredObject.color = CS_GameController.Instance.colorList[colorIndex];
            }
        }

        /// <summary>
        /// Sent by the blocks this ball touches. Like the first ball's Die: GameOver once, then both
        /// balls go.
        /// </summary>
        public void Die()
        {
            if (!isDead)
            {
                CS_GameState gameState = CS_GameController.Instance.gameState;
                if (gameState == CS_GameState.Play || gameState == CS_GameState.Finished)
                {
                    isDead = true;
                    GameObject.FindGameObjectWithTag("GameController").SendMessage("GameOver", 0.5F);
                    Die2();
                    if (CS_PlayerController.Instance)
                    {
                        CS_PlayerController.Instance.Die2();
                    }
                }
            }
        }

        /// <summary>
        /// Only the death effect and destroy, for when the first ball dies.
        /// </summary>
        public void Die2()
        {
            if (deathEffect)
            {
                Instantiate(deathEffect, transform.position, transform.rotation);
            }
            Destroy(gameObject);
        }

        /// <summary>
        /// The finish block sends this to the first object tagged Player, which may be this ball.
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

/*
 * Drives an automatic shooting demo on a character-select screen. Update counts elapsed time and
 * holds still for the first 2.3 seconds. After that it picks a new aim point every 1.2 seconds,
 * alternating between two points set in Start. RotateToShoot turns and flips the body toward that
 * point and fires the Animator's Shoot trigger. Shoot passes the stored aim point to
 * ShootCallback, which spawns a bullet and gives it a velocity.
 */
using UnityEngine;
using SuperiorTrialPlayer;

namespace SuperiorTrialPlayer
{
    public class CharacterSelectPrefabs : MonoBehaviour
    {
        [SerializeField]
        public float maxHealth;

        [SerializeField]
        private Transform firePoint;
        [SerializeField]
        private GameObject bulletPrefab;

        [SerializeField]
        public float bulletSpeed;
        [SerializeField]
        public float bulletDamage;

        [SerializeField]
        public float speed;
        [SerializeField]
        protected float fireRate;

        public CharacterSelectStats sw;
        public Animator anim;

        public float time = 0;

        /// <summary>
        /// Start sets left 100 units toward +x and right 100 units toward -x from this object's
        /// starting position.
        /// </summary>
        public Vector2 left;
        public Vector2 right;


        /// <summary>
        /// Toggles between 0 and 1 so that successive aims alternate between right and left.
        /// </summary>
        public int count = 0;

        public Vector2 current;
        /// <summary>
        /// Stays false until 2.3 seconds have passed. Until then the aiming block in Update cannot
        /// run.
        /// </summary>
        private bool canSwitchCharacters = false;

        // Use this for initialization
        void Start()
        {
            anim = GetComponent<Animator>();
            left = new Vector2(transform.position.x + 100, transform.position.y);
            right = new Vector2(transform.position.x - 100, transform.position.y);
        }

        // Update is called once per frame
        void Update()
        {
            time += Time.deltaTime;

            // time is reset to 0 when switching is enabled, so the first aim comes about 1.2
            // seconds later, roughly 3.5 seconds after start. count starts at 0, so the right
            // point is chosen first.
            if (canSwitchCharacters && time > 1.2f)
            {
                time = 0;

                if (count == 1)
                {
                    current = left;
                    RotateToShoot(current);
                    count = 0;
                }
                else
                {
                    current = right;
                    RotateToShoot(current);
                    count += 1;
                }
            }

            // This gate fires only once. Resetting time here starts the 1.2-second cadence from
            // zero instead of carrying over the 2.3 seconds already counted.
            if (!canSwitchCharacters && time > 2.3f && !canSwitchCharacters)
            {
                canSwitchCharacters = true;
                time = 0;
            }
        }

        // This sets the animation, because the rotation differs depending on the angle - so that the code is not in the animation client
        protected void RotateToShoot(Vector2 mouseWorldPos)
        {
            Vector2 direction = (mouseWorldPos - (Vector2)firePoint.transform.position);

            // Atan2 returns the angle in degrees within -180 to 180, measured from +x.
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

            // Left shoot
            if ((angle > 90 && angle < 180) || (angle < -90 && angle > -180))
            {
                transform.eulerAngles = new Vector3(0, 0, angle);
                // The negative Y scale mirrors the sprite vertically so it is not upside down when
                // rotated past 90 degrees. At exactly 90, -90 or 180 neither branch matches and
                // the transform is left as it was.
                transform.localScale = new Vector3(1, -1, 1);
            }

            // Right shoot
            if (angle < 90 && angle > -90)
            {
                transform.eulerAngles = new Vector3(0, 0, angle);
                transform.localScale = new Vector3(1, 1, 1);
            }

            // The trigger fires even when neither branch above changed the transform.
            anim.SetTrigger("Shoot");
        }

        protected void ShootCallback(Vector2 shootDirection, Vector2 firePoint)
        {
            // Normalizing makes the final speed equal bulletSpeed whatever the input length. Unity
            // sets a near-zero vector to zero, which leaves the bullet at rest.
            shootDirection.Normalize();

            GameObject bulletInstance = Instantiate(bulletPrefab, (Vector3)firePoint, Quaternion.identity);
            // The bullet takes the shooter's tag.
            bulletInstance.tag = tag;

            float angle = Mathf.Atan2(shootDirection.y, shootDirection.x) * Mathf.Rad2Deg;

            // Left shoot
            if ((angle > 90 && angle < 180) || (angle < -90 && angle > -180))
            {
                bulletInstance.transform.eulerAngles = new Vector3(0, 0, angle);
                // Both branches use X scale -1. Only the Y flip differs between left and right,
                // matching the body flip in RotateToShoot.
                bulletInstance.transform.localScale = new Vector3(-1, -1, 1);
            }

            // Right shoot
            if (angle < 90 && angle > -90)
            {
                bulletInstance.transform.eulerAngles = new Vector3(0, 0, angle);
                bulletInstance.transform.localScale = new Vector3(-1, 1, 1);
            }

            // The Rigidbody2D velocity is the unit direction times bulletSpeed. For example, (1,
            // 0) with bulletSpeed 5 gives (5, 0).
            bulletInstance.GetComponent<Rigidbody2D>().velocity = shootDirection * bulletSpeed;
        }

        // Shoot callback - this triggers the shoot event
        protected void Shoot()
        {
            // Passes the aim point chosen in Update as the direction, and the fire point's
            // position as the spawn point.
            ShootCallback(current, firePoint.position);
        }

    }
}

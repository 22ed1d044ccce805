/*
 * Wraps actors around the arena when they touch this trigger. On contact with a Player or Enemy it
 * first retags that actor's bullets to Bullet, then moves the actor. If the random-event generator
 * allows teleporting, the actor is shifted by the full offset and knocked back. Otherwise it is
 * shifted by 0.8 times the offset. The generator is looked up one second after StartGame, so
 * earlier contacts always take the reduced shift.
 */
using UnityEngine;
using SuperiorTrialPlayer;
using IStartable = SuperiorTrialPlayerIStartable;
using Player = SuperiorTrialPlayerPlayer;
using Enemy = SuperiorTrialPlayerEnemy;
using Bullet = SuperiorTrialPlayerBullet;
using RandomEvents = SuperiorTrialPlayerRandomEvents;

namespace SuperiorTrialPlayer
{
    public class TeleportWalls : MonoBehaviour, IStartable
    {
        [SerializeField]
        private float maxTeleportX = 10.5f;
        [SerializeField]
        private float maxTeleportY = 5.5f;
        [SerializeField]
        private float blastForce = 100f;

        /// <summary>
        /// With the default values, the reduced shift is (10.5 × 0.8, 5.5 × 0.8) = (8.4, 4.4).
        /// </summary>
        private float multiplierToTeleportInBounds = 0.8f;

        private RandomEvents re;

        public void StartGame()
        {
            // The generator is looked up after a one-second delay, not immediately. Until then re
            // stays null.
            Invoke("FindEventGenerator", 1f);
        }

        private void FindEventGenerator()
        {
            re = GameObject.Find("RandomEventsGenerator").GetComponent<RandomEvents>();
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
            if (other.GetComponent<Enemy>() != null || other.GetComponent<Player>() != null)
            {
                ChangeBulletTags(other.tag);

                if (re != null && re.CanTeleport)
                {
                    // The offset is always added with positive signs, whichever side the actor
                    // came from.
                    other.transform.position = new Vector2(other.transform.position.x + maxTeleportX, other.transform.position.y + maxTeleportY);

                    if (other.GetComponent<Player>() != null)
                    {
                        // The knockback direction is (-10.5, -5.5) normalized, about (-0.886,
                        // -0.464), so it points against the shift just applied.
                        other.GetComponent<Player>().KnockBack(new Vector2(-maxTeleportX, -maxTeleportY).normalized, blastForce);
                    }

                    if (other.GetComponent<Enemy>() != null)
                    {
                        other.GetComponent<Enemy>().KnockBack(new Vector2(-maxTeleportX, -maxTeleportY).normalized, blastForce);
                    }
                }

                // This check runs after the teleport branch. As long as CanTeleport does not
                // change in between, exactly one of the two shifts happens.
                if (re == null || !re.CanTeleport)
                {
                    other.transform.position = new Vector2(other.transform.position.x + (maxTeleportX * multiplierToTeleportInBounds), other.transform.position.y + (maxTeleportY * multiplierToTeleportInBounds));
                }
            }
        }

        private void ChangeBulletTags(string playerTag)
        {
            // This finds every object with the actor's tag, but only those that also carry a
            // Bullet component are retagged.
            GameObject[] players = GameObject.FindGameObjectsWithTag(playerTag);

            foreach (GameObject player in players)
            {
                Bullet bulletDestroyable = player.GetComponent<Bullet>();

                if (bulletDestroyable != null)
                {
                    bulletDestroyable.tag = "Bullet";
                }
            }
        }
    }
}

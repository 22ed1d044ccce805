/*
 * Destroys this bullet when it enters a trigger with an object tagged Wall, first spawning the
 * explosion particle prefab at the bullet's position and rotation.
 */
using UnityEngine;
using SuperiorTrialPlayer;

namespace SuperiorTrialPlayer
{
    public class CharacterSelectBullet : MonoBehaviour
    {
        [SerializeField]
        private ParticleSystem explosion;
        private void OnTriggerEnter2D(Collider2D other)
        {
            if (other.tag == "Wall")
            {
                Instantiate(explosion, transform.position, transform.rotation);
                Destroy(gameObject);
            }
        }
    }
}

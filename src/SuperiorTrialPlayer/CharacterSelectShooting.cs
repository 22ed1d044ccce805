/*
 * Makes a Player on the same object aim back and forth on its own. Start records two points 100
 * units either side along x, then starts a coroutine. Every 1.2 seconds the coroutine calls
 * RotateToShoot on the current point and then swaps the point.
 */
using UnityEngine;
using System.Collections;
using Player = SuperiorTrialPlayerPlayer;

namespace SuperiorTrialPlayer
{
    public class CharacterSelectShooting : MonoBehaviour
    {
        public float time = 0;

        public Vector2 left;
        public Vector2 right;


        public int count = 0;

        public Vector2 current;
        private bool canSwitchCharacters = false;
        private Player pl;

        // Use this for initialization
        void Start()
        {
            left = new Vector2(transform.position.x + 100, transform.position.y);
            right = new Vector2(transform.position.x - 100, transform.position.y);
            pl = GetComponent<Player>();
            StartCoroutine(ShootIt());
        }

        // Update is called once per frame
        void Update()
        {
            
        }

        IEnumerator ShootIt()
        {
            while (true)
            {
                yield return new WaitForSeconds(1.2f);
                pl.RotateToShoot(current);
                // current starts as (0, 0), so the first aim is at the origin. Because (0, 0) is
                // not right, it becomes left, and after that it alternates between left and right.
                current = (current == right) ? left : right;
            }
        }
    }
}

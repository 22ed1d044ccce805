/*
 * Each frame, places this object (at z -10) a fixed 1.99 units right of the Player-tagged object,
 * and follows the bird's height only within a clamped band.
 */
using UnityEngine;

public class Bird_FollowBird : MonoBehaviour
{
    GameObject bird;
    Transform birdTransform;

    #region System
    void Start()
    {
        bird = GameObject.FindGameObjectWithTag("Player");
        birdTransform = bird.transform;
    }

    void Update()
    {
        Vector3 birdPosition = birdTransform.position;
        float y = birdPosition.y - 3.5088f;
        // After the +2 shift below, the clamp keeps the final y between -0.4 and 4.4.
        if (y > 2.4f) y = 2.4f;
        if (y < -2.4f) y = -2.4f;
        transform.position = new Vector3(birdPosition.x + 1.99f, y + 2f, -10);
    }
    #endregion
}

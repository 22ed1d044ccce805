/*
 * When the player enters this trigger, it moves its own background segment to 10 units right of
 * the current front segment, records it as the new front, and re-rolls the heights of its two
 * pipes, so segments leapfrog each other to form an endless course.
 */
using UnityEngine;

public class Bird_MoveTrigger : MonoBehaviour
{
    public Transform currentBg;
    public Bird_Pipe pipe1;
    public Bird_Pipe pipe2;

    #region System
    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            Transform firstBg = MonoSingleton<Bird_GameManager>.Instance.firstBg;
            currentBg.position = new Vector3(firstBg.position.x + 10, currentBg.position.y, currentBg.position.z);
            MonoSingleton<Bird_GameManager>.Instance.firstBg = currentBg;

            pipe1.RandomGeneratePosition();
            pipe2.RandomGeneratePosition();
        }
    }
    #endregion
}

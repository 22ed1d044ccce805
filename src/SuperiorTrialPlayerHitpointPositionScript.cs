/*
 * Every frame, moves this object to rightPos when its x scale is exactly -1, or to leftPos when it
 * is exactly 1.
 */
using UnityEngine;

public class SuperiorTrialPlayerHitpointPositionScript : MonoBehaviour
{
    [SerializeField] Vector2 rightPos;
    [SerializeField] Vector2 leftPos;

    void Update()
    {
        if (transform.localScale.x == -1)
        {
            transform.localPosition = rightPos;
        }
        if (transform.localScale.x == 1)
        {
            transform.localPosition = leftPos;
        }
    }
}

/*
 * Runs the target piece. While the draggable piece overlaps it after a release, it consumes the
 * press, triggers RangeSprite and plays a sound. In later stages it either keeps tweening to new
 * spots or runs its animator.
 */
using UnityEngine;
using DG.Tweening;

public class ZootopiaPlayer : MonoBehaviour
{
    public ZootopiaGameManager Instance;
    public SpriteRenderer sprite;
    public Animator animator;
    private void OnTriggerStay(Collider other)
    {
        if (!Instance.IsMouseInput&& Instance.IsCollision)
        {
            Instance.IsCollision = false;
            Instance.RangeSprite();
            Instance.PlaySound();
        }
    }
    public void MoveLevel()
    {
        // Each two-second tween starts the next one when it completes, so the target keeps moving
        // with no end.
        transform.DOMove(Instance.RangePosition2(), 2).OnComplete(()=> {
            MoveLevel();
        });
    }
    public void AnimationLevel()
    {
        animator.enabled = true;
    }
}

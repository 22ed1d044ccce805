/*
 * Drives one pooled path platform: Init reskins it, can mirror its obstacle and arms a fall timer,
 * and Update runs that timer only while the game manager reports started, moving and not paused.
 * When the timer runs out the body turns Dynamic so the platform drops, and the object is
 * deactivated a second later; the same happens once it is more than 6 units below the main camera.
 */
using System.Collections;
using UnityEngine;

public class PathGod_PlatFormScript : MonoBehaviour
{
    public SpriteRenderer[] spriteRenderers;
    public Transform Obstacle;

    private Rigidbody2D rigidbody2;
    private float fallTime;
    private bool startTime;

    /// <summary>
    /// Runs on every reuse from the pool, so resetting the body to Static and re-arming the timer
    /// makes a platform that fell before solid again.
    /// </summary>
    public void Init(Sprite sprite, int ObstacleDir, float fallTime)
    {
        this.fallTime = fallTime;
        startTime = true;
        rigidbody2 = transform.GetComponent<Rigidbody2D>();
        rigidbody2.bodyType = RigidbodyType2D.Static;

        for (int i = 0; i < spriteRenderers.Length; i++)
        {
            spriteRenderers[i].sprite = sprite;
        }

        // A value of 0 negates the obstacle's local x, for example 0.4 becomes -0.4; any other
        // value leaves it in place.
        if (ObstacleDir == 0)
        {
            if (Obstacle != null)
            {
                Obstacle.localPosition = new Vector3(-Obstacle.localPosition.x, Obstacle.localPosition.y, 0);
            }
        }
    }
    
    private void Update()
    {
        if (!MonoSingleton<PathGod_GameManager>.Instance.IsGameStarted || !MonoSingleton<PathGod_GameManager>.Instance.IsPlayMove || MonoSingleton<PathGod_GameManager>.Instance.IsPause)
        {
            return;
        }

        if (startTime)
        {
            fallTime = fallTime - Time.deltaTime;
            if (fallTime<0)
            {
                startTime = false;
                // The timer path starts the hide coroutine only on the switch to Dynamic.
                if (rigidbody2.bodyType!=RigidbodyType2D.Dynamic)
                {
                    rigidbody2.bodyType = RigidbodyType2D.Dynamic;
                    StartCoroutine(DealyHide());
                }
            }
        }

        if (transform.position.y - Camera.main.transform.position.y < -6)
        {
            StartCoroutine(DealyHide());
        }
    }

    IEnumerator DealyHide()
    {
        yield return new WaitForSeconds(1);
        gameObject.SetActive(false);
    }
}

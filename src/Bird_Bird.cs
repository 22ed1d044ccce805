/*
 * Drives the player bird while the game manager reports the playing state: it cycles a three-frame
 * sprite strip by shifting the texture offset, and on every frame the left mouse button is held it
 * plays a sound and sets the rigidbody's velocity. The game manager calls getLife to hand the body
 * to physics.
 */
using UnityEngine;

public class Bird_Bird : MonoBehaviour
{
    public float timer;
    public int frameCount;

    Rigidbody2D rb;
    public int frameNumber = 10;

    #region System
    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.mass = 1;
    }

    void Update()
    {
        if (MonoSingleton<Bird_GameManager>.Instance.GameState == Bird_GameState.GAMESTATE_PLAYING)
        {
            timer += Time.deltaTime;
            if (timer >= 1f / frameNumber)
            {
                frameCount++;
                // Subtracting one frame period instead of resetting to zero keeps the leftover
                // time; with frameNumber 10 the period is 0.1 s, so a timer of 0.13 advances one
                // frame and carries 0.03.
                timer -= 1f / frameNumber;

                int index = frameCount % 3;
                GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0.333333f * index, 0));
            }
        }


        if (MonoSingleton<Bird_GameManager>.Instance.GameState == Bird_GameState.GAMESTATE_PLAYING && Input.GetMouseButton(0))
        {
            GetComponent<AudioSource>().Play();
            rb.velocity = Vector2.zero;
            rb.velocity = Vector2.one * 3;
        }
    }
    #endregion

    public void getLife()
    {
        rb.bodyType = RigidbodyType2D.Dynamic;
        rb.velocity = Vector2.zero;
    }
}

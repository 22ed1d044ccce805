/*
 * Ends the round when the player collides with this pipe during play. The state switches to END at
 * once, so later hits are ignored; then the hit and death sounds play one after the other before
 * the final score goes to the shared UI's GameEnd.
 */
using System.Collections;
using UnityEngine;

public class Bird_PipeUpOrDown : MonoBehaviour
{
    public AudioSource hitMusic;
    public AudioSource dieMusic;

    #region System
    void OnCollisionEnter2D(Collision2D other)
    {
        if (MonoSingleton<Bird_GameManager>.Instance.GameState == Bird_GameState.GAMESTATE_PLAYING && other.gameObject.tag == "Player")
        {
            StartCoroutine(GameEnd());
        }
    }
    #endregion

    IEnumerator GameEnd()
    {
        MonoSingleton<Bird_GameManager>.Instance.GameState = Bird_GameState.GAMESTATE_END;
        hitMusic.Play();
        yield return new WaitForSeconds(hitMusic.clip.length);
        dieMusic.Play();
        yield return new WaitForSeconds(dieMusic.clip.length);
        MonoSingleton<Bird_GameManager>.Instance.FGUI.GameEnd((int)GameProduct.FlappyBird, MonoSingleton<Bird_GameManager>.Instance.Score, -1);
    }
}

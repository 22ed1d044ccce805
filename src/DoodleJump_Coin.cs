/*
 * Returns a coin to the game manager's pool when the player touches it. On that touch it also adds
 * one to the coin count and plays a sound; a coin that falls below the floor is returned silently.
 */
using UnityEngine;

public class DoodleJump_Coin : MonoBehaviour
{

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            MonoSingleton<DoodleJump_GameManager>.Instance.AddInActiveObjectToPool(this.gameObject, DoodleJump_ObjectType.Coin);

            MonoSingleton<DoodleJump_GameManager>.Instance.Coin++;

            MonoSingleton<DoodleJump_MusicManager>.Instance.PlayEffectAudio("CoinCollect");
        }
    }
    private void Update()
    {
        // The one-unit margin lets the coin sit slightly below the floor's Y before it is
        // recycled.
        if (MonoSingleton<DoodleJump_GameManager>.Instance.floor.transform.position.y > this.transform.position.y + 1)
        {
            MonoSingleton<DoodleJump_GameManager>.Instance.AddInActiveObjectToPool(this.gameObject, DoodleJump_ObjectType.Coin);
        }
    }
}

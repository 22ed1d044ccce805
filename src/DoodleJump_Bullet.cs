/*
 * Launches a bullet upward whenever it is enabled, and hands it back to the game manager's pool
 * once it falls below the floor.
 */
using UnityEngine;

public class DoodleJump_Bullet : MonoBehaviour
{
    private void OnEnable()
    {
        // Clearing velocity first keeps a reused bullet's old motion from adding to the new
        // 12-unit impulse.
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 12), ForceMode2D.Impulse);
    }
    private void Update()
    {
        if (MonoSingleton<DoodleJump_GameManager>.Instance.floor.transform.position.y > this.transform.position.y + 1)
        {
            MonoSingleton<DoodleJump_GameManager>.Instance.AddInActiveObjectToPool(this.gameObject, DoodleJump_ObjectType.Bullet);
        }
    }

}

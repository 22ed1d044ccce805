/*
 * Controls the player ship. While a round runs, holding the left mouse button eases the ship
 * sideways toward the pointer, and it fires a player bullet every FireSpeed seconds. Any trigger
 * contact explodes the ship and the other object and ends the game.
 */
using UnityEngine;

public class PlaneWars_Player : MonoBehaviour
{
    public float smoothing=1;
    public float FireSpeed=1;
    public GameObject Bullet;
    public Transform BulletPoint;
    public PlaneWars_GameManager gameManager;
    private float timer;
    /// <summary>
    /// Any trigger counts, so enemy bullets and enemy bodies both end the run.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        gameManager.TransBoom(collision.transform);
        gameManager.TransBoom(transform);
        collision.gameObject.SetActive(false);
        this.gameObject.SetActive(false);
        gameManager.GameOver();
        Debug.Log("游戏结束");
    }
    private void Update()
    {
        if (!gameManager.IsStartGame)
        {
            return;
        }
        if (Input.GetMouseButton(0))
        {
            Vector3 mpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Only x follows the pointer, and smoothing*deltaTime sets the fraction of the gap
            // covered each frame.
            transform.position = Vector3.Lerp(transform.position, new Vector3(mpos.x, transform.position.y, transform.position.z), smoothing * Time.deltaTime);
        }
        timer +=  Time.deltaTime;
        if (timer>= FireSpeed)
        {
            gameManager.BulletFire(BulletPoint, PlaneWars_BullettType.PlayerBullet, Bullet);
            timer = 0;
        }
    }
}

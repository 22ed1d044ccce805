/*
 * Controls a pooled enemy. OnEnable runs each time the manager reactivates it, resetting its
 * position and hit counter. Update moves it and fires on a timer. Player bullets wear the counter
 * down until it scores, explodes and deactivates, which frees it for reuse. Types up to Boss1 fall
 * from above the screen; Boss2 appears at height 2 and sweeps sideways.
 */
using UnityEngine;

public class PlaneWars_Enemy : MonoBehaviour
{
    public PlaneWars_EnemyType EnemyType;
    public PlaneWars_BullettType BullettType;
    public PlaneWars_GameManager gameManager;
    public float X;
    public float Y;
    public float Width;
    public float Height;
    public float Timer;
    public float Speed;
    public int Bloom;
    public int Score;
    public bool IsFire;
    public GameObject Bullet;
    public Transform BulletPoint;
    private float timer;
    private int bloom;
    private void OnEnable()
    {
        X = gameManager.PointRect.x;
        Y = gameManager.PointRect.y;

        Vector3 spawnPos=Vector3.zero;

        // This compares by enum order, so Enemy1 to Boss1 take the falling path and only Boss2
        // takes the sweeping one.
        if (EnemyType<=PlaneWars_EnemyType.Boss1)
        {
            spawnPos = new Vector3(Random.Range(-X + Width, X - Width), Random.Range(Y + Height, 2 * Y), 0);
        }
        else
        {
            
            spawnPos = new Vector3(Random.Range(X - Width, -X + Width), 2, 0);
            // The sweeping enemy starts in a random direction on each activation.
            if (Random.Range(0,2)==0)
            {
                vector = Vector3.right;
            }
            else
            {
                vector = -Vector3.right;
            }
        }
        transform.position = spawnPos;
        // The hit counter is restored from Bloom on every reuse, so a recycled enemy comes back at
        // full strength.
        bloom = Bloom;
    }
    private Vector3 vector = Vector3.right;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Only colliders named PlayerBullet do damage. The bullet is deactivated so it returns to
        // the pool.
        if (collision.name == PlaneWars_BullettType.PlayerBullet.ToString())
        {
            bloom--;
            if (bloom <= 0)
            {
                gameManager.AddScore(Score);
                gameManager.TransBoom(transform);
                this.gameObject.SetActive(false);
            }
            collision.gameObject.SetActive(false);
        }
    }

    private void Update()
    {
        if (!gameManager.IsStartGame)
        {
            return;
        }
        if (EnemyType <= PlaneWars_EnemyType.Boss1)
        {
            transform.position -= Vector3.up * Speed * Time.deltaTime;
            // Falling enemies are recycled once they pass the bottom edge.
            if (transform.position.y < -gameManager.PointRect.y)
            {
                this.gameObject.SetActive(false);
            }
        }
        else 
        {
            transform.position -= vector * Speed * Time.deltaTime;
            // Movement uses -vector, and flipping vector past either side edge makes the enemy
            // bounce between the edges.
            if (transform.position.x< -gameManager.PointRect.x|| transform.position.x> gameManager.PointRect.x)
            {
                vector = -vector;
            }
        }
       
        // The enemy only fires once it is below the top edge. Timer is the interval in seconds
        // between shots.
        if (IsFire && transform.position.y < gameManager.PointRect.y)
        {
            timer += Time.deltaTime;
            if (timer >= Timer)
            {
                gameManager.BulletFire(BulletPoint, BullettType, Bullet);
                timer = 0;
            }
        }
    }

}

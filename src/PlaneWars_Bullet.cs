/*
 * Moves a pooled bullet each frame, up if it is named PlayerBullet and down otherwise. It
 * deactivates the bullet one unit past the top or bottom edge, so BulletFire can reuse it.
 */
using UnityEngine;

public class PlaneWars_Bullet : MonoBehaviour
{
    public PlaneWars_GameManager gameManager;
    private void Update()
    {
        // The direction comes from the GameObject name that BulletFire gives each new bullet.
        if (gameObject.name == PlaneWars_BullettType.PlayerBullet.ToString())
        {
            transform.position += Vector3.up * gameManager.BulletFlySpeed * Time.deltaTime;
            if (transform.position.y > gameManager.PointRect.y + 1.0f)
            {
                gameObject.SetActive(false);
            }
        }
        else
        {
            transform.position -= Vector3.up * gameManager.BulletFlySpeed * Time.deltaTime;
            if (transform.position.y < -gameManager.PointRect.y - 1.0f)
            {
                gameObject.SetActive(false);
            }
        }
      
    }
}

/*
 * Moves a pooled projectile and deactivates it once it leaves the screen. Tags EBullet and ERocket
 * mark enemy shots: on enable each one aims at the player with a random vertical spread, flies
 * along that direction, and is deactivated past the left edge. Any other tag flies straight right.
 * SetStartPosition supplies the spawn transform that OnEnable reapplies on each activation, and
 * Start computes the off-screen limit once.
 */
using UnityEngine;

public class Helicopter_BulletMove : MonoBehaviour
{
    public float speed = 1;
    public int damage = 10;

    private Transform startPoint;
    private Vector3 playerDirect;
    private float endPos;
    public SpriteRenderer spriteRender;

    #region System
    void Start()
    {
        SetEndPosition();

    }

    private void SetEndPosition()
    {
        Vector3 wp = Camera.main.ScreenToWorldPoint(Vector3.zero);
        // Camera width in world units is the orthographic height scaled by the aspect ratio; for
        // example, size 5 on a 1920x1080 screen gives 10 / 1080 * 1920 ≈ 17.78.
        float camereWidth = Camera.main.orthographicSize * 2.0f / Screen.height * Screen.width;
        float bulletWidth = spriteRender.bounds.size.x / 2;
        // Screen point zero is the bottom-left corner, so wp.x is the left edge; adding half the
        // sprite width beyond an edge keeps the shot visible until it is fully off screen.
        if (gameObject.tag == "EBullet" || gameObject.tag == "ERocket")
            endPos = wp.x - bulletWidth;
        else
            endPos = wp.x + camereWidth + bulletWidth;
    }

    void Update()
    {
        if (gameObject.tag == "EBullet" || gameObject.tag == "ERocket")//对角线
        {
            transform.position += playerDirect * Time.deltaTime * speed;
            Quaternion rotation = Quaternion.AngleAxis(Mathf.Atan2(playerDirect.y, playerDirect.x) * Mathf.Rad2Deg, Vector3.forward);
            // A Slerp factor of 1 returns the target rotation, so the sprite points along its
            // flight direction.
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, 1);
            if (transform.position.x <= endPos) this.gameObject.SetActive(false);
        }
        else
        {
            transform.position += new Vector3(Time.deltaTime * speed, 0, 0);
            if (transform.position.x >= endPos) this.gameObject.SetActive(false);
        }
    }

    //OnEnable at Start前
    void OnEnable()
    {
        // startPoint stays null until SetStartPosition is called, so an activation before that
        // keeps the existing position.
        if (startPoint != null)
        {
            transform.position = startPoint.position;//设置子弹发出点
        }
        if (gameObject.tag == "EBullet" || gameObject.tag == "ERocket")
        {
            float offsetY1 = -1.4f;
            float offsetY2 = 1.4f;
            // Rockets aim within ±5 units of the player's height and bullets within ±1.4, so
            // rockets spread more widely.
            if (gameObject.tag == "ERocket")
            {
                offsetY1 = -5f;
                offsetY2 = 5f;
            }
            Vector3 turretPlayerDirect = new Vector3(Helicopter_PlayerController.Instance.transform.position.x,
                Helicopter_PlayerController.Instance.transform.position.y + Random.Range(offsetY1, offsetY2), 0) - transform.position;
            playerDirect = turretPlayerDirect.normalized;//计算方向
        }
    }

    public void SetStartPosition(Transform value)
    {
        startPoint = value;
    }
    #endregion
}

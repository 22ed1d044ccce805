/*
 * Throws a pooled coin: each activation gives it a random leftward and upward velocity, its
 * Rigidbody2D then moves it, and once its y falls half its height below the bottom of the screen
 * it deactivates, which resets its position to the origin.
 */
using UnityEngine;

public class Helicopter_Coin : MonoBehaviour
{
    Rigidbody2D rigid2D;
    SpriteRenderer spriteRender;
    float endPos;

    private void Awake()
    {
        rigid2D = GetComponent<Rigidbody2D>();
        spriteRender = GetComponent<SpriteRenderer>();
    }

    private void Start()
    {
        Vector3 wp = Camera.main.ScreenToWorldPoint(Vector3.zero);
        float halfHeight = spriteRender.bounds.size.y / 2;
        endPos = wp.y - halfHeight;     
    }

    private void OnEnable()
    {
        float speedY = Random.Range(5.5f, 10f);
        float speedX = Random.Range(6.5f, 9.5f);
        int positiveOrNegative = -1;
        // positiveOrNegative makes the horizontal speed negative, so x velocity lies between -9.5
        // and -6.5 and y velocity between 5.5 and 10.
        rigid2D.velocity = new Vector2(speedX * positiveOrNegative, speedY);
    }

    private void OnDisable()
    {
        //生成回到原先的位置
        transform.position = Vector3.zero;
    }

    void Update()
    {
        if (transform.position.y <= endPos)
            this.gameObject.SetActive(false);
    }
}

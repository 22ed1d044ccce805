/*
 * Behaviour of one platform tile whose type comes from its GameObject name. On each enable, init
 * parses that name, picks the matching sprite and, for the moving types, reads speed and range
 * from the game manager and records the start position. A falling player that touches the trigger
 * gets a bounce, and types 1 and 2 start dropping under gravity. Each frame the moving types
 * patrol, and any tile more than 1 unit below the manager's floor goes back to the manager's pool
 * with its gravity cleared.
 */
using UnityEngine;

public class DoodleJump_Tile : MonoBehaviour
{
    public int tileType;
    public Sprite[] sprites;

    SpriteRenderer sr;
    float speed;
    float distance;
    Vector3 startPos;
    int direction;

    #region System
    void Awake()
    {
        sr = GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// OnEnable runs on every reuse from the pool, so type, sprite and start position are refreshed
    /// each time; startPos is wherever the tile sits at enable time.
    /// </summary>
    void OnEnable()
    {
        init();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // The velocity.y < 0 check lets only a falling player land; a player rising through the
        // tile passes with no effect.
        if (collision.tag == "Player" && collision.GetComponent<Rigidbody2D>().velocity.y < 0f)
        {
            // Type 1 gives no bounce and only makes the tile drop; type 2 drops and bounces; type
            // 3 bounces with a factor of 1.5; types 0, 4 and 5 bounce with a factor of 1.
            switch (tileType)
            {
                case 0:
                    collision.GetComponent<DoodleJump_Player>().Junp(1f);
                    break;
                case 1:
                    GetComponent<Rigidbody2D>().gravityScale = 1.5f;
                    break;
                case 2:
                    GetComponent<Rigidbody2D>().gravityScale = 1.5f;
                    collision.GetComponent<DoodleJump_Player>().Junp(1f);
                    break;
                case 3:
                    collision.GetComponent<DoodleJump_Player>().Junp(1.5f);
                    break;
                case 4:
                    collision.GetComponent<DoodleJump_Player>().Junp(1f);
                    break;
                case 5:
                    collision.GetComponent<DoodleJump_Player>().Junp(1f);
                    break;
            }
        }
    }

    void Update()
    {
        switch (tileType)
        {
            case 4:
                // Direction 0 moves left until the tile is more than distance left of startPos,
                // then direction 1 moves right until it is more than distance right; with
                // startPos.x 0 and distance 2 it patrols between about -2 and 2, overshooting by
                // up to one frame's step.
                if (direction == 0)
                {
                    transform.Translate(new Vector2(-speed * Time.deltaTime, 0f));
                    if (startPos.x - transform.position.x > distance) direction = 1;
                }
                else
                {
                    transform.Translate(new Vector2(speed * Time.deltaTime, 0f));
                    if (startPos.x - transform.position.x < -distance) direction = 0;
                }
                break;
            case 5:
                // The same patrol on the y axis, starting downward.
                if (direction == 0)
                {
                    transform.Translate(new Vector2(0f, -speed * Time.deltaTime));
                    if (startPos.y - transform.position.y > distance) direction = 1;
                }
                else
                {
                    transform.Translate(new Vector2(0f, speed * Time.deltaTime));
                    if (startPos.y - transform.position.y < -distance) direction = 0;
                }
                break;
        }

        // Gravity is reset before pooling so a tile that was made to drop starts its next use
        // without gravity.
        if (MonoSingleton<DoodleJump_GameManager>.Instance.floor.transform.position.y > transform.position.y + 1f)
        {
            GetComponent<Rigidbody2D>().gravityScale = 0f;
            MonoSingleton<DoodleJump_GameManager>.Instance.AddInActiveObjectToPool(gameObject, DoodleJump_ObjectType.Tile);
        }
    }
    #endregion

    void init()
    {
        // int.Parse throws a FormatException unless the name is a plain integer such as "3"; names
        // outside 0 to 5 parse but leave the sprite unchanged and give the tile no bounce and no
        // movement.
        tileType = int.Parse(gameObject.name);
        switch (tileType)
        {
            case 0:
                sr.sprite = sprites[0];
                break;
            case 1:
                sr.sprite = sprites[1];
                break;
            case 2:
                sr.sprite = sprites[2];
                break;
            case 3:
                sr.sprite = sprites[3];
                break;
            case 4:
                sr.sprite = sprites[4];
                // Speed and distance are read at enable time, so changes to the manager's settings
                // affect only tiles enabled afterwards.
                speed = MonoSingleton<DoodleJump_GameManager>.Instance.Advance.movingHorizontally.speed;
                distance = MonoSingleton<DoodleJump_GameManager>.Instance.Advance.movingHorizontally.distance;
                startPos = transform.position;
                break;
            case 5:
                sr.sprite = sprites[5];
                speed = MonoSingleton<DoodleJump_GameManager>.Instance.Advance.movingVertically.speed;
                distance = MonoSingleton<DoodleJump_GameManager>.Instance.Advance.movingVertically.distance;
                startPos = transform.position;
                break;
        }
    }
}

/*
 * Moves the player each frame while the game state is RUNNING, wrapping it across the screen
 * edges. The step comes from mouse, keyboard or touch input, and the player fires pooled bullets
 * with a 0.25-second cooldown that swaps the skin's two sprites. Touching a platform re-launches
 * the player through Junp, and touching the floor ends the game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DoodleJump_Player : MonoBehaviour
{
    /// <summary>
    /// Cleared on firing and set again by WaitFireTime 0.25 seconds later.
    /// </summary>
    private bool IsFire = true;
    /// <summary>
    /// Half the screen width in pixels; a mouse X at or left of it steers left.
    /// </summary>
    private float mouseScreenWidth;
    /// <summary>
    /// World X of the viewport edges, read once in Start and used for wrapping.
    /// </summary>
    private float rightBorder;
    private float leftBorder;
    private SpriteRenderer sr;
    private Camera camera1;
    private GameObject game;
    private Sprite fire;
    private Sprite normal;
    private void Awake()
    {
        game = GameObject.Find("EventSystem");
        camera1 = GameObject.Find("Main Camera").GetComponent<Camera>();
        sr = this.GetComponent<SpriteRenderer>();
    }
    private void Start()
    {
        mouseScreenWidth = Screen.width / 2;
        leftBorder = camera1.ViewportToWorldPoint(new Vector3(0, 0)).x;
        rightBorder = camera1.ViewportToWorldPoint(new Vector3(1, 0)).x;
        // Picks the skin by SkinFilePath, and any unmatched name falls back to index 0; the last
        // case needs at least four skins.
        switch (MonoSingleton<DoodleJump_GameManager>.Instance.SkinFilePath)
        {
            case "putong":
                fire = MonoSingleton<DoodleJump_SkinManager>.Instance.Skins[0].ACharacter;
                normal = MonoSingleton<DoodleJump_SkinManager>.Instance.Skins[0].BCharacter;
                break;
            case "gongzhu":
                fire = MonoSingleton<DoodleJump_SkinManager>.Instance.Skins[1].ACharacter;
                normal = MonoSingleton<DoodleJump_SkinManager>.Instance.Skins[1].BCharacter;
                break;
            case "wangzi":
                fire = MonoSingleton<DoodleJump_SkinManager>.Instance.Skins[2].ACharacter;
                normal = MonoSingleton<DoodleJump_SkinManager>.Instance.Skins[2].BCharacter;
                break;
            case "chaoren":
                fire = MonoSingleton<DoodleJump_SkinManager>.Instance.Skins[3].ACharacter;
                normal = MonoSingleton<DoodleJump_SkinManager>.Instance.Skins[3].BCharacter;
                break;
            default:
                fire = MonoSingleton<DoodleJump_SkinManager>.Instance.Skins[0].ACharacter;
                normal = MonoSingleton<DoodleJump_SkinManager>.Instance.Skins[0].BCharacter;
                break;
        }
        sr.sprite = fire;
    }
    private void Update()
    {
        if (Time.timeScale == 0)
        {
            return;
        }
        if (!game.activeInHierarchy)
        {
            return;
        }
        if (MonoSingleton<DoodleJump_GameManager>.Instance.gameState == DoodleJump_GameState.RUNNING)
        {
            Vector3 totalMove = Vector3.zero;

            Vector3 movement;
            // 电脑端控制角色
            if (Input.GetMouseButton(1))
            {
                // While the right mouse button is held, the half of the screen under the cursor
                // sets a 0.1 step and the facing.
                Vector3 mouseMove = Input.mousePosition;
                if (mouseMove.x <= mouseScreenWidth)
                {
                    totalMove.x = -0.1f;
                    this.transform.localScale = new Vector3(-1, 1, 1);
                }
                else if (mouseMove.x > mouseScreenWidth)
                {
                    totalMove.x = 0.1f;
                    this.transform.localScale = new Vector3(1, 1, 1);
                }
            }
            // 键盘控制角色
            if (Input.GetKey(KeyCode.A))
            {
                totalMove.x = -0.1f;
                this.transform.localScale = new Vector3(-1, 1, 1);
            }
            // Later checks overwrite totalMove, so D wins over A, and a moving touch wins over
            // both.
            if (Input.GetKey(KeyCode.D))
            {
                totalMove.x = 0.1f;
                this.transform.localScale = new Vector3(1, 1, 1);
            }
            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    // Each pixel of drag moves 0.01 units, so a 20-pixel drag to the right gives
                    // 0.2; a zero delta faces left.
                    totalMove.x = Input.GetTouch(0).deltaPosition.x * 0.01f;
                    if (totalMove.x > 0)
                    {
                        this.transform.localScale = new Vector3(1, 1, 1);
                    }
                    else
                    {
                        this.transform.localScale = new Vector3(-1, 1, 1);

                    }
                }
            }
            // The MoveTowards limit grows as 0.5 times Time.time, so after about 0.2 seconds a
            // full 0.1 step passes unclipped. Y is kept from the current position, so physics
            // alone sets height.
            movement = Vector3.MoveTowards(this.transform.localPosition, this.transform.localPosition + totalMove, 0.5f*Time.time);
            movement.y = this.transform.localPosition.y;
            movement.z = 0;
            // Passing one border puts the player at the other, e.g. X below leftBorder becomes
            // rightBorder.
            if (movement.x < leftBorder)
            {
                movement.x = rightBorder;
            }
            if (movement.x > rightBorder)
            {
                movement.x = leftBorder;
            }
            this.transform.localPosition = movement;
            // A left click fires once per press, while Space or W fire every 0.25 seconds as long
            // as held.
            if (Input.GetMouseButtonDown(0) || Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.W))
            {
                if (IsFire)
                {
                    MonoSingleton<DoodleJump_GameManager>.Instance.GetInactiveObject(DoodleJump_ObjectType.Bullet);
                    MonoSingleton<DoodleJump_MusicManager>.Instance.PlayBulltAudio("Flip1");
                    sr.sprite = normal;
                    IsFire = false;
                    StartCoroutine("WaitFireTime");
                }

            }
        }
    }
    IEnumerator WaitFireTime()
    {
        yield return new WaitForSeconds(0.25f);
        sr.sprite = fire;
        IsFire = true;
    }
    /// <summary>
    /// This runs on every physics step of an overlap, so staying on a platform keeps re-applying
    /// the jump.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collision)
    {
        // 如果碰到了平台,调用跳方法
        if (collision.tag == "PlatForm")
        {
            Junp(1);
        }
        // 如果碰到了底 游戏结束
        if (collision.tag == "Floor")
        {
            MonoSingleton<DoodleJump_GameManager>.Instance.EndGame();
        }
    }
    /// <summary>
    /// Zeroing velocity makes every jump the same whatever the fall speed; x scales the impulse, so
    /// Junp(1) gives 10.
    /// </summary>
    public void Junp(float x)
    {
        MonoSingleton<DoodleJump_MusicManager>.Instance.PlayEffectAudio("Jump");
        // 给自身添加力量，实现跳跃功能
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 10 * x), ForceMode2D.Impulse);
    }
}

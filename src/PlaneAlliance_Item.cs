/*
 * Drives one item of the odd-one-out batch. SetItem assigns its sprites, marks whether it is the
 * odd one, sets its drag and places it above the top edge. A click or a trigger contact then
 * reports the outcome to the manager's GameOver.
 */
using UnityEngine;

public class PlaneAlliance_Item : MonoBehaviour
{
    private float X;
    private float Y;
    private float Width;
    private float Height;
    public PlaneAlliance_GameManager gameManager;
    public SpriteRenderer GreenSprite;
    public SpriteRenderer RedSprite;
    public Rigidbody2D Rigidbody2D;
    public bool IsPlaneAlliance = false;
    public void SetItem(Sprite green, Sprite red,bool isPlane,float drag)
    {
        GreenSprite.sprite = green;
        RedSprite.sprite = red;
        IsPlaneAlliance = isPlane;
        Rigidbody2D.drag = drag;
        X = gameManager.PointRect.x;
        Y = gameManager.PointRect.y;
        Width = X * 0.2f;
        Height = 1.1f;

        // The x range leaves a margin of 20% of the half width on each side, so a half width of
        // 2.8125 gives [-2.25, 2.25]. The y range starts 1.1 units above the top edge and ends at
        // twice the half height, so the item enters from off screen.
        transform.position = new Vector3(Random.Range(-X + Width, X - Width), Random.Range(Y + Height, 2 * Y), 0);
    }
    private void OnMouseDown()
    {
        if (!gameManager.IsStartGame) return;
        // Clicking the odd item wins the round and clicking any other loses it; clicks are ignored
        // outside a running round.
        if (IsPlaneAlliance)
        {
            gameManager.GameOver(true);
        }
        else
        {
            gameManager.GameOver(false);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
          // Only the odd item ends the round on contact, as a loss. Every item destroys itself on
          // any trigger contact.
          if(IsPlaneAlliance&& gameManager.IsStartGame)
        {
            gameManager.GameOver(false);

        }
        Destroy(gameObject);
    }
}

/*
 * Runs a drag-and-match game. The player drags ZootopiaMove onto ZootopiaPlayer; a release while
 * they overlap makes ZootopiaPlayer call RangeSprite, which swaps the sprite and advances the
 * counters. Every sixth match shrinks both pieces by SpriteSize and raises the shown level. After
 * eleven shrinks the scale resets and Currentlevel advances: 1 starts a moving target, 2 enables
 * the animator, and 3 reloads the scene. In level 0 each match also places both pieces at new
 * random spots.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ZootopiaGameManager : MonoBehaviour
{
    public ZootopiaPlayer zootopiaPlayer;
    public ZootopiaMove zootopiaMove;
    public SpriteRenderer BgSpriteRenderer;
    public Rect PointRect;
    private float width;
    private float height;
    /// <summary>
    /// 差异
    /// </summary>
    public int different;
    /// <summary>
    /// 关卡数
    /// </summary>
    public int level;
    public List<AudioClip> audioClips;
    public List<Sprite> sprites;
    public bool IsMouseInput;
    public bool IsCollision;
    //当前关卡
    public int Currentlevel = 0;
    public int spritesIndex = 0;
    public int spriteslevel = 0;
    public int spritesLooplevel = 0;
    public float SpriteSize = 0.9f;
    public int CurrentlevelCount = 1;
    public Transform SuccessSprite;
    public Text CurrentlevelText;
    public BoxCollider BoxCollider;
    private void Start()
    {
        float _halfWidth = Camera.main.orthographicSize * 2 / Screen.height * Screen.width / 2;
        float _halfHeight = Camera.main.orthographicSize;
        // The summed sprite sizes are the minimum gap that RangePosition1 and RangePosition2
        // demand on at least one axis.
        width = zootopiaPlayer.sprite.size.x + zootopiaMove.sprite.size.x;
        height = zootopiaPlayer.sprite.size.y + zootopiaMove.sprite.size.y;
        PointRect = new Rect(_halfWidth, _halfHeight, 2 * _halfWidth, 2 * _halfHeight);
        BgSpriteRenderer.size = new Vector2(2 * _halfWidth, 2 * _halfHeight);
        RangePosition1();
    }
    public void PlaySound()
    {
        AudioSource.PlayClipAtPoint(audioClips[Random.Range(0, audioClips.Count)], Camera.main.transform.position);
    }
    public void RangeSprite()
    {
        // Sprites are used in list order and wrap back to the first.
        Sprite _Sprite = sprites[spritesIndex];
        spritesIndex++;
        if (spritesIndex >= sprites.Count)
        {
            spritesIndex = 0;
        }
        zootopiaPlayer.sprite.sprite = _Sprite;
        spriteslevel++;
        // spriteslevel runs 1 to 6, so every sixth match triggers a shrink.
        if (spriteslevel>5)
        {
            spriteslevel = 0;
            // Scaling compounds, so with 0.9 the pieces are 0.81 of their size after two shrinks.
            zootopiaPlayer.transform.localScale = zootopiaPlayer.transform.localScale * SpriteSize;
            zootopiaMove.transform.localScale = zootopiaMove.transform.localScale * SpriteSize;
            CurrentlevelCount++;
            CurrentlevelText.text = "第" + CurrentlevelCount.ToString() + "关";
            spritesLooplevel++;
            // The eleventh shrink resets both scales to one and moves on to the next stage.
            if (spritesLooplevel> 10)
            {
                spritesLooplevel = 0;
                zootopiaPlayer.transform.localScale = Vector3.one;
                zootopiaMove.transform.localScale = Vector3.one;
                Currentlevel++;
                if (Currentlevel==1)
                {
                    zootopiaPlayer.MoveLevel();
                }
                if (Currentlevel == 2)
                {
                    zootopiaPlayer.AnimationLevel();
                }
                if (Currentlevel==3)
                {
                    // After the third stage, the success sprite grows and the scene reloads,
                    // restarting from stage 0.
                    SuccessSprite.DOScale(1.5f, 0.5f).OnComplete(()=> {
                        SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().name);
                    });
                }
                else
                {
                    // Earlier stages only flash the success sprite, then hide it again.
                    SuccessSprite.DOScale(1.5f, 0.5f).OnComplete(() => {
                        SuccessSprite.localScale = Vector3.zero;
                    });
                }
            }
        }
        // Only stage 0 repositions after each match; later stages leave positions to the tween or
        // the animator.
        if (Currentlevel==0)
        {
            RangePosition1();
        }
    }
    public void RangePosition1()
    {
        // The old collider is replaced so the new one matches the current sprite size.
        if (BoxCollider!=null)
        {
            Destroy(BoxCollider);
        }
        float _PlayerX = 0;
        float _MoveX = 0;
        float _PointY = 0;
        float _PointY2 = 0;
        // All values start at 0, so the loop runs at least once. It rerolls while the x gap and
        // the y gap are both too small, and accepts a spot once either axis is far enough apart.
        while (Mathf.Abs(_PlayerX - _MoveX) < width && Mathf.Abs(_PointY - _PointY2) < height)
        {
            _PlayerX = Random.Range(-PointRect.x + zootopiaPlayer.sprite.size.x / 2f, PointRect.x - zootopiaPlayer.sprite.size.x / 2f);
            _MoveX = Random.Range(-PointRect.x + zootopiaMove.sprite.size.x / 2f, PointRect.x - zootopiaMove.sprite.size.x / 2f);
            // The top third of the screen is excluded; with a half height of 5 and a sprite height
            // of 1, y falls in [-4.5, 2.83].
            _PointY = Random.Range(-PointRect.y + zootopiaPlayer.sprite.size.y / 2f, PointRect.y - zootopiaPlayer.sprite.size.y / 2f - PointRect.y / 3);
            _PointY2 = Random.Range(-PointRect.y + zootopiaMove.sprite.size.y / 2f, PointRect.y - zootopiaMove.sprite.size.y / 2f - PointRect.y / 3);
        }
        zootopiaPlayer.transform.position = new Vector3(_PlayerX, _PointY, 0);
        zootopiaMove.transform.position = new Vector3(_MoveX, _PointY2, 0);
        // The collider goes on the draggable piece, with a depth of 0.4, and is sized to its
        // sprite.
        BoxCollider = zootopiaMove.gameObject.AddComponent<BoxCollider>();
        BoxCollider.size = new Vector3(zootopiaMove.sprite.size.x, zootopiaMove.sprite.size.y, 0.4f);
    }
    /// <summary>
    /// Keeps the draggable piece where it is and only rerolls the target's position; MoveLevel uses
    /// the result as its next destination. If the piece is already far enough from the origin, the
    /// loop never runs and the origin is returned.
    /// </summary>
    public Vector3 RangePosition2()
    {
        float _PlayerX = 0;
        float _MoveX = zootopiaMove.transform.position.x;
        float _PointY = 0;
        float _PointY2 = zootopiaMove.transform.position.y;
        while (Mathf.Abs(_PlayerX - _MoveX) < width && Mathf.Abs(_PointY - _PointY2) < height)
        {
            _PlayerX = Random.Range(-PointRect.x + zootopiaPlayer.sprite.size.x / 2f, PointRect.x - zootopiaPlayer.sprite.size.x / 2f);
            _PointY = Random.Range(-PointRect.y + zootopiaPlayer.sprite.size.y / 2f, PointRect.y - zootopiaPlayer.sprite.size.y / 2f -PointRect.y/3);
        }
        return new Vector3(_PlayerX, _PointY, 0);
    }
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 节点颜色：colorSprites按ColorType的顺序每种颜色一张图，NumColors即颜色数量。
/// </summary>
public class Pop_ColorSweet : MonoBehaviour
{
    /// <summary>
    /// Real colours first, in the order of colorSprites, because new pieces take a random value
    /// below NumColors; ANY, the rainbow piece's colour, comes after them.
    /// </summary>
    public enum ColorType
    {
        YELLOW, PURPLE, RED, BLUE, GREEN, PINK, ANY
    }
    public List<Sprite> colorSprites = new List<Sprite>();//每种颜色的图片

    private SpriteRenderer sprite;

    public ColorType Color { get; private set; }//当前颜色

    public int NumColors
    {
        get { return colorSprites.Count; }
    }

    void Awake()
    {
        sprite = GetComponent<SpriteRenderer>();
    }
    /// <summary>
    /// 设置颜色并换上该颜色的图片
    /// </summary>
    public void SetColor(ColorType newColor)
    {
        Color = newColor;
        // ANY has no entry, so the rainbow piece keeps its prefab's picture.
        if ((int)newColor < colorSprites.Count)
        {
            sprite.sprite = colorSprites[(int)newColor];
        }
    }
}

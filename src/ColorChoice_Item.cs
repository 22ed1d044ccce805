/*
 * A colour tile in the odd-colour game. It shows its Color on Image and, when clicked, tells the
 * manager whether it is the odd tile. Init must give it the manager before any click.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorChoice_Item : MonoBehaviour
{
    ColorChoice_Manager Manager;
    public Image Image;
    private Color color;
    /// <summary>
    /// 是否是和其他颜色不同
    /// </summary>
    public bool IsColor { get; set; }

    /// <summary>
    /// 当前投影颜色
    /// </summary>
    public Color Color
    {
        get
        {
            return color;
        }
        set
        {
            Image.color = color = value;
        }
    }

    public void Init(ColorChoice_Manager Manager)
    {
        this.Manager = Manager;
    }
    /// <summary>
    /// 某个多方块的点击事件
    /// </summary>
    public void CooseButton()
    {
        if (IsColor)
        {
            Manager.CooseTrue();
        }
        else
        {
            Manager.CooseFalse();
        }
    }
}

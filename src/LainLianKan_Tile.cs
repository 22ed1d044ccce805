using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// One cell of the linking board. The root Image is the tile's frame (normal or selected), the
/// child "Icon" shows the picture; pressing a tile that holds a picture selects it.
/// </summary>
public class LainLianKan_Tile : MonoBehaviour, IPointerDownHandler
{
    public Sprite normalTexture;//未选中的底图
    public Sprite selectTexture;//选中的底图

    /// <summary>
    /// (column, row) on the board; the manager indexes _tiles[row * x + column].
    /// </summary>
    public Vector2 pos
    {
        get;
        set;
    }
    /// <summary>
    /// True while the cell holds a picture; empty cells and cleared tiles are false and let
    /// paths through.
    /// </summary>
    public bool type
    {
        get;
        set;
    }
    public int id
    {
        get;
        set;
    }
    /// <summary>
    /// Picture index; two tiles match when it is equal.
    /// </summary>
    public int idTex
    {
        get;
        set;
    }
    Image frame;
    Image icon;

    void Awake()
    {
        frame = GetComponent<Image>();
        icon = transform.Find("Icon").GetComponent<Image>();
    }
    /// <summary>
    /// 设置图片
    /// </summary>
    public void Init(int idTex, Sprite sprite)
    {
        this.idTex = idTex;
        icon.sprite = sprite;
        type = true;
        SetTileTexture(0);
    }
    /// <summary>
    /// 切换底图：0 未选中，1 选中
    /// </summary>
    public void SetTileTexture(int index)
    {
        frame.sprite = index == 0 ? normalTexture : selectTexture;
    }
    /// <summary>
    /// 点击方块
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        // Ring cells and cleared tiles are scaled to zero and cannot be hit.
        if (type)
        {
            MonoSingleton<LainLianKan_GameManager>.Instance.SelectTile(this);
        }
    }
}

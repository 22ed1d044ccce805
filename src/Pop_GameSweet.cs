/*
 * Holds a piece's grid cell, type and manager, and caches its optional move, colour and clear
 * components. The mouse handlers pass press, enter and release to the manager and use gameManager
 * directly, so Init has to run before the piece can be clicked.
 */
using UnityEngine;

/// <summary>
/// 节点：记录所在格子与类型，并把鼠标的按下、进入、松开交给Pop_GameManager。
/// 能否移动、着色、消除取决于预制体上是否挂有对应组件。
/// </summary>
public class Pop_GameSweet : MonoBehaviour
{
    public int X { get; set; }//所在列
    public int Y { get; set; }//所在行
    public Pop_GameManager.SweetsType Type { get; private set; }//节点类型

    /// <summary>
    /// Public but hidden in the Inspector, so its value comes from Init rather than from a scene
    /// reference.
    /// </summary>
    [HideInInspector]
    public Pop_GameManager gameManager;

    public Pop_MoveSweet MoveSweet { get; private set; }//移动组件
    public Pop_ColorSweet ColorSweet { get; private set; }//颜色组件
    public Pop_ClearSweet ClearSweet { get; private set; }//消除组件

    /// <summary>
    /// These are looked up only once here, so adding or removing one of these components later does
    /// not change what the Can methods report.
    /// </summary>
    void Awake()
    {
        MoveSweet = GetComponent<Pop_MoveSweet>();
        ColorSweet = GetComponent<Pop_ColorSweet>();
        ClearSweet = GetComponent<Pop_ClearSweet>();
    }
    /// <summary>
    /// 初始化节点
    /// </summary>
    public void Init(int x, int y, Pop_GameManager gameManager, Pop_GameManager.SweetsType type)
    {
        X = x;
        Y = y;
        this.gameManager = gameManager;
        Type = type;
    }
    /// <summary>
    /// A capability is just whether its component exists: a prefab without Pop_MoveSweet can never
    /// move, and the same holds for colour and clear.
    /// </summary>
    public bool CanMove()
    {
        return MoveSweet != null;
    }
    public bool CanColor()
    {
        return ColorSweet != null;
    }
    public bool CanClear()
    {
        return ClearSweet != null;
    }
    /// <summary>
    /// 鼠标按下
    /// </summary>
    void OnMouseDown()
    {
        gameManager.PressSweet(this);
    }
    /// <summary>
    /// 鼠标进入
    /// </summary>
    void OnMouseEnter()
    {
        gameManager.EnterSweet(this);
    }
    /// <summary>
    /// 鼠标松开
    /// </summary>
    void OnMouseUp()
    {
        gameManager.ReleaseSweet();
    }
}

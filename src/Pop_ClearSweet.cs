/*
 * Clearing a piece sets IsClearing and adds one to the manager's PlayerScore. It then shrinks the
 * piece to zero with DOTween and destroys it once destoryTime has passed.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 节点消除：每消除一个节点加一分，缩小后销毁。
/// </summary>
public class Pop_ClearSweet : MonoBehaviour
{
    public float destoryTime = 0.2f;//消除动画时间

    public bool IsClearing { get; private set; }//是否正在消除

    protected Pop_GameSweet sweet;

    void Awake()
    {
        sweet = GetComponent<Pop_GameSweet>();
    }
    /// <summary>
    /// 消除节点
    /// </summary>
    public virtual void Clear()
    {
        IsClearing = true;
        sweet.gameManager.PlayerScore++;
        transform.DOScale(Vector3.zero, destoryTime);
        // Uses the same delay as the tween, so the object stays alive until its scale reaches
        // zero.
        Destroy(gameObject, destoryTime);
    }
}

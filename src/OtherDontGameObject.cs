/*
 * A singleton whose DestroyGame finds the active object named exactly "[DOTween]" and destroys it
 * if present; Awake only runs the base setup.
 */
using UnityEngine;

/// <summary>
/// 不需要携带在游戏场景中切换的物体
/// </summary>
public class OtherDontGameObject : MonoSingleton<OtherDontGameObject>
{

    protected override void Awake()
    {
        base.Awake();
    }

    /// <summary>
    /// 销毁游戏
    /// </summary>
    public void DestroyGame()
    {
        GameObject DOTween = GameObject.Find("[DOTween]");
        if (DOTween != null)
        {
            GameObject.Destroy(DOTween);
        }
    }
}

using UnityEngine;

/// <summary>
/// 弹钢琴游戏（场景 PianoGame）的曲目。
/// </summary>
public class Piano_Melody : MonoSingleton<Piano_Melody>
{
    /// <summary>
    /// 菜单选的关卡序号（曲目）
    /// </summary>
    public int Level { get; private set; }

    /// <summary>
    /// 游戏初始化：记下关卡
    /// </summary>
    public void Init(int level)
    {
        Level = level;
        Debug.Log("PianoGame 关卡序号 " + level);
    }
}

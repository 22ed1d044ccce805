using UnityEngine;

/// <summary>
/// 弹钢琴游戏（场景 PianoGame）的曲目。第一版提交里只有启动开关调用的 Init，游戏本体不在其中。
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

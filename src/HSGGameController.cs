using UnityEngine;

/// <summary>
/// 躲避挡板游戏（场景 HSGGame）的控制器。
/// </summary>
public class HSGGameController : MonoSingleton<HSGGameController>
{
    /// <summary>
    /// 菜单选的难度序号
    /// </summary>
    public int Difficulty { get; private set; }

    /// <summary>
    /// 游戏初始化：记下难度
    /// </summary>
    public void Init(int difficulty)
    {
        Difficulty = difficulty;
        Debug.Log("HSGGame 难度序号 " + difficulty);
    }
}

using UnityEngine;

/// <summary>
/// Serializable so levels can be edited as a list in the Inspector.
/// </summary>
[System.Serializable]
public class bl_LevelInfo
{
    /// <summary>
    /// Name
    /// </summary>
    public string Name;
    /// <summary>
    /// 子名称
    /// </summary>
    public string SubName;
    /// <summary>
    /// 速度
    /// </summary>
    public int Speed;
    /// <summary>
    /// 得分
    /// </summary>
    public int PointsNeeded;  //需要尝试的累计得分
    public int ProgresiveNeeded;  //需要躲过的障碍物
    public int ObstaclesLevel;    //关卡推动障碍物
    /// <summary>
    /// 是一个新的关卡
    /// </summary>
    public bool isNewLevel = false;
    /// <summary>
    /// Header only groups fields in the Inspector and adds no data.
    /// </summary>
    [Header("References")]
    public AudioClip m_AudioClip;
}

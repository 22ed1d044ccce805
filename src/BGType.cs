/// <summary>
/// 背景运动方向：课程的 bgMotionDirection（0-5）加 1 得到，None 为 0
/// </summary>
public enum BGType
{
    None,
    Top,
    Down,
    Left,
    Right,
    Forward,
    Reverse
}

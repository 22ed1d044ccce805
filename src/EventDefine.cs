/// <summary>
/// The events that go through EventCenter.
/// </summary>
public enum EventDefine
{
    Show_PathGod_AddScore,
    Show_PathGod_AddDiamond,
    Show_PathGod_PlayerMove,
    Show_PathGod_DecidePath
}

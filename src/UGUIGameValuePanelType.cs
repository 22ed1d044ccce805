/// <summary>
/// 游戏界面数值栏目：值即 UGUI_GameBase.SetValueText 的栏目序号（0：时间，1：分数）
/// </summary>
public enum UGUIGameValuePanelType
{
    GameScore = 1
}

/// <summary>
/// 游戏结束时的标题：值即 UGUI_EndBase.SetEndDate 的标题序号（0 过关，1 失败，2 新纪录，3 坚持）
/// </summary>
public enum GameProduct
{
    /// <summary>
    /// 飞翔鸟撞到管子或地面：失败（再试一次）
    /// </summary>
    FlappyBird = 1
}

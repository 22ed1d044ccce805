/// <summary>
/// 彩虹糖消除：消除自身的同时消除棋盘上所有ClearColor颜色的节点。
/// </summary>
public class Pop_ClearColorSweet : Pop_ClearSweet
{
    public Pop_ColorSweet.ColorType ClearColor { get; set; }//要消除的颜色

    public override void Clear()
    {
        // Marked as clearing first, so ClearColor skips this piece when the colour is ANY.
        base.Clear();
        sweet.gameManager.ClearColor(ClearColor);
    }
}

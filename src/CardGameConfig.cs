/// <summary>
/// Plain data settings for a card game: scores, level and timings.
/// </summary>
public class CardGameConfig
{
    public int Score;

    public int PassScore;

    public int Level;

    public float CountDownTime;

    /// <summary>
    /// 游戏时长
    /// </summary>
    public float GamePlayTime;
}

/// <summary>
/// PlayerPrefs key names; changing a string leaves data saved under the old key unread.
/// </summary>
public class bl_KeyMasters
{
    /// <summary>
    /// PlayerPrefs for ScoreManager
    /// </summary>
    //历史最高分
    public const string BestScore = "LS-BS-BestScore";
    //最终分数
    public const string LastScore = "LS-BS-LastScore";
    //用于渐开模式下的数据
    public const string BestScoreProgresive = "LS-BS-BestScore-Progresive";
    public const string LastScoreProgresive = "LS-BS-LastScore-Progresive";


    /// <summary>
    /// PlayerPrefs for Settings
    /// </summary>
    //声音
    public const string Sound = "LS-BS-Sound";
    //画质
    public const string Quality = "LS-SB-Quality";
    //音量
    public const string Volume = "LS-SB-Volume";
    public const string GameMode = "LS-SB-GameMode";
}

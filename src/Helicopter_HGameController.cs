using UnityEngine;

/// <summary>
/// State of one helicopter run: the map level, whether the helicopter takes input, and the run's
/// coins and score that the end screen shows and GameOver banks.
/// </summary>
public class Helicopter_HGameController : MonoSingleton<Helicopter_HGameController>
{
    public int mapLevel;                //当前关卡
    public int mapLevelNext;            //下一关卡
    public bool helicopteCanTouch;      //直升机是否可操作
    /// <summary>
    /// Score of the run (积分). Enemy kills would add to it; nothing adds to it yet, so it stays 0.
    /// </summary>
    public int GetDataScore { get; private set; }
    /// <summary>
    /// Coins picked up this run; the setter shows them in HUD row 1 (金币).
    /// </summary>
    public int Coin
    {
        get { return coin; }
        set
        {
            coin = value;
            MonoSingleton<UGUICommonControl>.Instance.SetGameValue(1, value.ToString(), false);
        }
    }

    private int coin;
}

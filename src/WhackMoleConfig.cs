/// <summary>
/// Per-difficulty settings read by WhackMole_GameManager.Init: score, pass score and two timings.
/// </summary>
public class WhackMoleConfig
{
    public int Level;
    public int Score;
    public int PassScore;
    public float RandTimeRange;
    public float ClickWaitTime;
}

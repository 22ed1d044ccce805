/*
 * Plain data settings: diamonds, score, three skin values, a milestone count and fall timing
 * values.
 */
using UnityEngine;

public class PathGodConfig
{
    public int Diamond;

    public int Score;

    public int Skin0;
    public int Skin1;
    public int Skin2;

    public int MilestoneCount;

    public float FallTime;

    public float MinFallTime;

    public float Multiple;
}

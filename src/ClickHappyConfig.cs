/*
 * Plain data settings for one level: score, pass score and two timings.
 */
using UnityEngine;

public class ClickHappyConfig
{
    public int Level;
    //积分
    public int Score;

    public int PassScore;

    public float ReshTime;

    public float DownTime;
}

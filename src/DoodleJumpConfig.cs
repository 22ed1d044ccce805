/*
 * Plain data holder for a score, a coin count and a difficulty increase value.
 */
using UnityEngine;

public class DoodleJumpConfig
{
    public int Score;
    public int Coin;
    public int IncreaseDifficult;
}

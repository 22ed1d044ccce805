/*
 * Plain data holder for a score plus pixel and scale values.
 */
using UnityEngine;

public class LainLianKanConfig
{
    public int Score;
    public int Pixel;
    public int Scale;
}

/*
 * Plain data holder with a single integer score field.
 */
using UnityEngine;

public class TwoConfig
{
    public int Score;
}

using DG.Tweening;
using System;
using UnityEngine;

/// <summary>
/// Serializable so each side entry and its offsets can be set in the Inspector.
/// </summary>
[Serializable]
public class bl_SidesInfo
{
    // current sides
    public bl_LevelSides Side;
    // opposite sides
    public bl_LevelSides Oposite;

    /// <summary>
    /// Level
    /// </summary>
    [Header("Level")]
    public Vector3 LevelPosition;
    public Vector3 LevelRotation;

    /// <summary>
    /// Player
    /// </summary>
    [Header("Player")]
    // What is the offset of the player relative to the level
    public float YOffSet;
}

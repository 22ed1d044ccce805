/*
 * Serializable grouping of a Transform with position, rotation and scale settings.
 */
using UnityEngine;

[System.Serializable]
public class bl_DynamicInfo
{
    public Transform Transform;
    public bl_PositionDynamic Position;
    public bl_RotationDynamic Rotation;
    public bl_ScaleDynamic Scale;
}

/*
 * Plain data holder for a background image: id, name, file path and speed.
 */
using UnityEngine;

public class BackgroundPictureConfig
{
    public int Id;
    public string Name;
    public string FilePathName;
    public float Speed;
}

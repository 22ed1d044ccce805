/// <summary>
/// A side of a level. bl_SidesInfo pairs the side the level is on with its opposite side.
/// </summary>
[System.Serializable]
public enum bl_LevelSides
{
    Up,
    Down,
    Left,
    Right
}

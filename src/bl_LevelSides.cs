/// <summary>
/// A side of a level. bl_SidesInfo pairs the side the level is on with its opposite side; the
/// sides themselves are not defined yet and no code reads them.
/// </summary>
public enum bl_LevelSides
{
}

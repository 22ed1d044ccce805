/// <summary>
/// How the position of a bl_DynamicInfo's Transform changes. Serializable so it shows as an
/// Inspector field; no script reads a member of it.
/// </summary>
[System.Serializable]
public class bl_PositionDynamic
{
}

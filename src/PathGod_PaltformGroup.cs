/// <summary>
/// The scene platforms that go with a platform theme.
/// </summary>
public enum PathGod_PaltformGroup
{
    Grass,
    Winter
}

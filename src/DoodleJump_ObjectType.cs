/// <summary>
/// Kinds of pooled objects: each kind has its own prefab and pool in DoodleJump_GameManager.
/// </summary>
public enum DoodleJump_ObjectType
{
    Bullet,
    Tile,
    Coin
}

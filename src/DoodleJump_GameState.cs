/// <summary>
/// State of the jump game: None until Init, Running while the player can move and shoot, End once
/// the player has fallen to the floor.
/// </summary>
public enum DoodleJump_GameState
{
    NONE,
    RUNNING,
    END
}

/// <summary>
/// State of the bird game: None until Init, Menu until the first click, Playing while flying, End
/// once a pipe or the ground is hit.
/// </summary>
public enum Bird_GameState
{
    GAMESTATE_None,
    GAMESTATE_MENU,
    GAMESTATE_PLAYING,
    GAMESTATE_END
}

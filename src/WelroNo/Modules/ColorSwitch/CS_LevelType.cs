namespace WelroNo.Modules.ColorSwitch
{
    /// <summary>
    /// What a CS_LevelManager builds: the character shop buttons (the default) or the level grid.
    /// </summary>
    public enum CS_LevelType
    {
        Character,
        GamePlay
    }
}

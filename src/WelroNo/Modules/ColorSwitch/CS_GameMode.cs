namespace WelroNo.Modules.ColorSwitch
{
    /// <summary>
    /// The game modes. Split is the only one: two balls that jump apart from the middle.
    /// </summary>
    public enum CS_GameMode
    {
        SplitMode
    }
}

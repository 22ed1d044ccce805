namespace WelroNo.Modules.ColorSwitch
{
    /// <summary>
    /// The state of a level. Play while obstacles are still ahead of the balls (they can die and the
    /// camera follows), Playing once the last obstacle has passed and only the finish block is ahead
    /// (the finish block acts only then), Finished after the finish block was touched.
    /// </summary>
    public enum CS_GameState
    {
        Play,
        Playing,
        Finished
    }
}

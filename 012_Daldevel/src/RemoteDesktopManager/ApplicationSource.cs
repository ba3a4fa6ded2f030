namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// Kind of client that logs in to DPS.
    /// </summary>
    public enum ApplicationSource
    {
        DaldevelPurpleSubmitter
    }
}

namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// Operating system of the client that logs in to DPS.
    /// </summary>
    public enum ApplicationPlatform
    {
        Unknown = 0,
        Windows,
        MacOS,
        Linux
    }
}

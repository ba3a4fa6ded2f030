namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Outcome of a save request on the server.
    /// </summary>
    public enum SaveResult
    {
        Ok = 0,
        Error
    }
}

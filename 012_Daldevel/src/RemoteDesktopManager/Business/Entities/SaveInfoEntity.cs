namespace Daldevel.RemoteDesktopManager.Business.Entities
{
    /// <summary>
    /// Answer of the server to a save request; the messages are set when Result is not Ok.
    /// </summary>
    public class SaveInfoEntity
    {
        public SaveResult Result { get; set; }

        public string ErrorMessage { get; set; }

        public string DetailedErrorMessage { get; set; }
    }
}

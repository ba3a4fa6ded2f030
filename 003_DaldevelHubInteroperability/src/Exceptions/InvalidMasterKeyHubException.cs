namespace Daldevel.Hub.Interoperability.Exceptions
{
    using Daldevel.Hub.Interoperability.Common;

    public class InvalidMasterKeyHubException : HubException
    {
        public InvalidMasterKeyHubException(string message, string detailedMessage)
            : base(SaveResult.Forbidden, message, detailedMessage)
        {
        }
    }
}

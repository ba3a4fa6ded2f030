namespace Daldevel.Hub.Interoperability.Exceptions
{
    using Daldevel.Hub.Interoperability.Common;

    public class LucidTokensIsInvalidHubException : HubException
    {
        public LucidTokensIsInvalidHubException(string message)
            : base(SaveResult.Error, message, null)
        {
        }
    }
}

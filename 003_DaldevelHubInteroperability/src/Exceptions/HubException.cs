namespace Daldevel.Hub.Interoperability.Exceptions
{
    using System;
    using Daldevel.Hub.Interoperability.Common;

    public class HubException : Exception
    {
        public HubException(SaveResult result, string message, string detailedMessage)
            : base(message ?? string.Empty)
        {
            this.Result = result;
            this.DetailedMessage = detailedMessage;
        }

        public SaveResult Result { get; }

        public string DetailedMessage { get; }
    }
}

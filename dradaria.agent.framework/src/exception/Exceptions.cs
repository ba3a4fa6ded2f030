using System;

namespace dradaria.agent.framework.exception
{
    public class MissingParameterException : Exception
    {
        public MissingParameterException(string message) : base(message) { }
    }

    public class InvalidParameterException : Exception
    {
        public InvalidParameterException(string message) : base(message) { }
    }

    public static class ErrorCode
    {
        public const string INVALID_PARAM = "102";
    }
}

using System;

namespace dradaria.agent.framework.exception
{
    /// <summary>
    /// A module's failure that carries its message key and details (answered as "201 ...").
    /// </summary>
    public class GenericException : Exception
    {
        public GenericException(string message) : base(message) { }
    }

    public class WMIAccessDenyException : Exception
    {
        public WMIAccessDenyException(string message) : base(message) { }
    }

    public class WMIUnreachableException : Exception
    {
        public WMIUnreachableException(string message) : base(message) { }
    }

    public class WMINoInstanceFoundException : Exception
    {
        public WMINoInstanceFoundException(string message) : base(message) { }
    }

    public class WMINullPropertyValueException : Exception
    {
        public WMINullPropertyValueException(string message) : base(message) { }
    }

    public class WMIRecipeMathLogicOpException : Exception
    {
        public WMIRecipeMathLogicOpException(string message) : base(message) { }
    }

    /// <summary>
    /// A value needs the one of the next scan (a delta or an average): the scan is run again.
    /// </summary>
    public class WaitForNextPollingException : Exception
    {
        public WaitForNextPollingException(string message) : base(message) { }
    }

    /// <summary>
    /// A COM error of WMI that may go away: the task is run once more.
    /// </summary>
    public class COMExceptionSpecialHandlingRequired : Exception
    {
        public COMExceptionSpecialHandlingRequired(string message) : base(message) { }
    }
}

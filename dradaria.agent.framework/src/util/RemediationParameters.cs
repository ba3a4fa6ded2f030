using dradaria.agent.framework.serverproxy;

namespace dradaria.agent.framework.util
{
    /// <summary>
    /// What a remediation or automation policy run is given (time-out, output limits) and what it
    /// reports back (ActivityResult).
    /// </summary>
    public class RemediationParameters
    {
        public T_ActivityResult ActivityResult { get; set; }

        public int ExecutionTimeOutInMinutes { get; set; }

        /// <summary>
        /// Characters of the output kept in the limited output.
        /// </summary>
        public int ResultsOutputLimitSize { get; set; }

        /// <summary>
        /// Bytes of the output kept, before compression, in the output capture file.
        /// </summary>
        public int ResultsOutputFileUncompressedLimitSize { get; set; }
    }

    public static class RemediationKeys
    {
        public const string AUTOMATION_POLICY_TIMED_OUT = "AUTOMATION_POLICY_TIMED_OUT";
    }

    /// <summary>
    /// The text of an automation manager's error code, from the agent's message table.
    /// </summary>
    public class AutomationManagerErrorMapping
    {
        private static readonly AutomationManagerErrorMapping instance = new AutomationManagerErrorMapping();

        public static AutomationManagerErrorMapping Instance
        {
            get { return instance; }
        }

        public string GetErrorDescription(int errorCode, IAgentLog logger)
        {
            string description = NLocalMsg.Get_Exception_String("AUTOMATION_MANAGER_ERROR_" + errorCode);
            if (logger != null && logger.IsDebugEnabled)
                logger.DebugFormat("Automation manager error {0}: {1}", errorCode, description);
            return description;
        }
    }
}

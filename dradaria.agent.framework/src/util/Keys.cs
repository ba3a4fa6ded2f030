namespace dradaria.agent.framework.util
{
    /// <summary>
    /// Names of the task parameters.
    /// </summary>
    public static class Keys
    {
        public const string TASK_ID = "TaskID";
        public const string FILE_SPEC = "FileSpec";
        public const string GENERIC_LOG_PREFIX = "GenericLogPrefix";
        public const string GENERIC_LOG_CHECK_SIGNATURE_ONLY = "CheckSignatureOnly";
        public const string LAST_LINE_PROCESSED = "LastLineProcessed";
        public const string LOG_SIGNATURE = "LogSignature";
    }
}

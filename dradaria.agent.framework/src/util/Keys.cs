namespace dradaria.agent.framework.util
{
    /// <summary>
    /// Names of the task parameters.
    /// </summary>
    public static class Keys
    {
        public const string TASK_ID = "TaskID";
        public const string TARGET_URI = "TargetURI";
        public const string ActionType = "ActionType";
        public const string FILE_SPEC = "FileSpec";
        public const string GENERIC_LOG_PREFIX = "GenericLogPrefix";
        public const string GENERIC_LOG_CHECK_SIGNATURE_ONLY = "CheckSignatureOnly";
        public const string LAST_LINE_PROCESSED = "LastLineProcessed";
        public const string LOG_SIGNATURE = "LogSignature";
        public const string SCAN_INTERVAL = "ScanInterval";
        public const string Q_SERVICE_TASK = "QServiceTask";
        public const string ERRRO_INVALID_CREDENTIALS = "ERROR_INVALID_CREDENTIALS";
        public const string SERVICE_ID = "ServiceID";
        public const string APPLIANCE_ID = "ApplianceID";
        public const string SCHEDULER_TYPE = "SchedulerType";
        public const string SCHEDULER_RECURRING = "Recurring";
        public const string SCHEDULER_RUN_ONCE = "RunOnce";
        public const string SCHEDULER_RUN_ONCE_LATER = "RunOnceLater";
        public const string SCHEDULER_CRON_BASED = "CronBased";
        public const string TOPOLOGY_DISCO_JOB = "TopologyDiscoJob";
        public const string EvteTo_URI = "EvteTo_URI";
        public const string EvteTo_CIM_PORT = "EvteTo_CIM_Port";
        public const string EvteTo_WEBPORT = "EvteTo_Web_Port";
        public const string EvteTo_USERNAME = "EvteTo_Username";
        public const string EvteTo_PASSWORD = "EvteTo_Password";
        public const string EvteTo_CACHETIMEOUT = "EvteTo_Cache_Timeout";
        public const string EvteTo_HOST_UUID = "Host_UUID";
        public const string EvteTo_GUEST_ID = "Guest_ID";
        public const string EvteTo_DATASTORE_ID = "DataStore_ID";
        public const string EvteTo_FAN_NAME = "Fan_Name";
        public const string EvteTo_POWERSUPPLY_NAME = "PowerSupply_Name";
        public const string EvteTo_RAID_NAME = "RAID_Name";
        public const string EvteTo_TEMPERATURESENSOR_ID = "TemperatureSensor_ID";
    }
}

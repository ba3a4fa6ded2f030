/*
 * Shared keys, limits and text for the monitoring module. They cover the parameter key names that
 * PopulateParameters looks up in the task hashtable, date format strings, result-map key names and
 * the default policy execution timeout.
 */
namespace dradaria.agent.AMPBasedMonitoring
{
    public class AMPBasedMonitoringModuleConstants
    {
        public const int NORMAL = 0;
        public const int WARNING = 1;
        public const int FAILED = 2;

        public const string FAILED_STATUS_LIST_KEY = "Failed_Status_List";
        public const string WARNING_STATUS_LIST_KEY = "Warning_Status_List";
        public const string NORMAL_STATUS_LIST_KEY = "Normal_Status_List";
        public const string SEQUENCE_KEY = "sequence";

        /// <summary>
        /// These are the hashtable keys read by PopulateParameters; only AMP_POLICY_ID is mandatory
        /// and the rest are optional.
        /// </summary>
        public const string USERNAME_KEY = "username";
        public const string PASSWORD_KEY = "password";
        public const string AMP_PARAMETERS = "AutomationManagerTaskParameters";
        public const string AMP_POLICY_ID = "automationPolicyUUID";
        public const string AMP_SCRIPT_FILE_LENGTH = "scriptFileLength";
        public const string AMP_SCRIPT_FILE_DIGEST = "scriptFileDigest";

        public const string DATE_FORMATTER = "yyyy-MMM-dd HH:mm:ss tt";
        public const string DATE_FORMATTER_FOR_EVENT_SUBMITION = "yyyy-MM-dd HH:mm:ss";

        public const string SCENARIO_STATE_409_KEY = "SCENARIO_STATE_409";
        public const string SCENARIO_STATE_DESCRIPTION_409_KEY = "SCENARIO_STATE_DESCRIPTION_409";
        public const string MASTER_STATE_409_KEY = "MASTER_STATE_409";
        public const string MASTER_STATE_DESCRIPTION_409_KEY = "MASTER_STATE_DESCRIPTION_409";
        public const string REPLICA_STATE_409_KEY = "REPLICA_STATE_409";
        public const string REPLICA_STATE_DESCRIPTION_409_KEY = "REPLICA_STATE_DESCRIPTION_409";
        public const string EVENT_JOB_DATE_409_KEY = "EVENT_JOB_DATE_409";
        public const string SPOOL_PERCENTAGE_USE_MASTER_409_KEY = "SPOOL_PERCENTAGE_USE_MASTER_409";
        public const string SPOOL_PERCENTAGE_USE_REPLICA_409_KEY = "SPOOL_PERCENTAGE_USE_REPLICA_409";
        public const string SCENARIOID_409_KEY = "SCENARIOID_409";

        /// <summary>
        /// Used both as the logged error and as the exception message when a successful execution
        /// returns no output parameters.
        /// </summary>
        public const string NO_OUTPUT_PARAMETERS_PRODUCED = "Execution did not produce output parameters.";

        /// <summary>
        /// Declared static rather than const, so it can be changed at runtime.
        /// ComputeExecutionTimeOut uses it both as the fallback timeout and as the upper cap on a
        /// computed one.
        /// </summary>
        public static int DefaultExecutionTimeOutInMinutes = 50;
    }
}

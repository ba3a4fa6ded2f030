namespace dradaria.agent.common
{
    /// <summary>
    /// Names of the agent's and probe's services and processes.
    /// </summary>
    public static class Constants
    {
        public const string BRANOVIK_COMPANY_DIR = "Branovik";
        public const string AGENT_SERVICENAME = "AgentService";
        public const string AGENT_PROCESS_NAME = "agent";
        public const string AGENT_MAINTENANCE_SERVICE_NAME = "AgentMaintenanceService";
        public const string AGENT_MAINTENANCE_PROCESS_NAME = "AgentMaint";
        public const string AMAGENT_SERVICENAME = "AutomationManagerAgent";
        public const string AMAGENT_PROCESSNAME = "AutomationManagerAgent";
        public const string WSP_SERVICENAME = "WindowsSoftwareProbeService";
        public const string WSP_MAINTENANCE_SERVICENAME = "WindowsSoftwareProbeMaintenance";
        public const string PROBE_PROCESS_NAME = "wsp";
        public const string PROBE_MAINTENANCE_PROCESS_NAME = "wspmaint";
        public const string PROBE_SYSLOG_SERVICE_NAME = "ProbeSyslogService";
        public const string PROBE_SYSLOG_PROCESS_NAME = "ProbeSyslog";
        public const string BRANOVIK_PATCH_REPOSITORY_SERVICE = "BranovikPatchRepository";
        public const string BRANOVIK_PATCH_REPOSITORY_PROCESS_NAME = "BranovikPatchRepository";
    }
}

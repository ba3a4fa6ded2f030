/*
 * String constants for RPC method names, each formed as "AM." followed by the operation name.
 */
namespace AutomationManager
{
    /// <summary>
    /// Defines the names of the RPC methods
    /// </summary>
    public static class RpcMethodName
    {
        /// <summary>
        /// Being const, each value is copied into callers at compile time, so a renamed method
        /// takes effect in another assembly only after that assembly is rebuilt.
        /// </summary>
        public const string Ping = "AM.Ping";
        public const string Initialize = "AM.Initialize";
        public const string GetCapabilities = "AM.GetCapabilities";
        public const string UpdateConfiguration = "AM.UpdateConfiguration";
        public const string Shutdown = "AM.Shutdown";
        public const string IsPolicyInstanceRunning = "AM.IsPolicyInstanceRunning";
        public const string ExecutePolicy = "AM.ExecutePolicy";
        public const string StopPolicy = "AM.StopPolicy";
        public const string GetPolicyInstanceLog = "AM.GetPolicyInstanceLog";
        public const string GetPolicyInstanceStatus = "AM.GetPolicyInstanceStatus";
        public const string GetRunningPolicyCount = "AM.GetRunningPolicyCount";
        public const string IsUpgradeAvailable = "AM.IsUpgradeAvailable";
        public const string Upgrade = "AM.Upgrade";
        public const string GetLatestVersion = "AM.GetLatestVersion";
    }
}

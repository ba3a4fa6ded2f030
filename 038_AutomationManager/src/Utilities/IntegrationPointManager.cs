using dradaria.agent.framework;
using log4net;
using Microsoft.Win32;
using System;

namespace AutomationManager.Utilities
{
    /// <summary>
    /// Keeps the Automation Manager version under the agent and probe keys in the 32-bit view of
    /// HKEY_LOCAL_MACHINE, so 64-bit processes read the same keys.
    /// </summary>
    public static class IntegrationPointManager
    {
        private const string AgentRegistryPath = "SOFTWARE\\Branovik Technologies\\Windows Agent";
        private const string ProbeRegistryPath = "SOFTWARE\\Branovik Technologies\\Windows Software Probe";
        private static string AmVersionRegistryValue = "AutomationManagerVersion";
        private static readonly Version AmAgentReleaseVersion = Version.Parse("2.20.0.0");
        private static readonly IAgentLog Logger = new AgentLog(LogManager.GetLogger("AutomationManagerInterface"), null, null);

        /// <summary>
        /// Checks the value in the 32 bit view of agent and probe entries in the registry to find the AM version in the agent process folder.
        /// Returns true if one of the mentioned keys exists and value is greater or equal to AmAgentReleaseVersion otherwise returns false. 
        /// </summary>
        public static bool IsAmAgentEndpointPresent()
        {
            try
            {
                // The probe key is only consulted when the agent key or its value is absent; an
                // agent value below the release version is not overridden by a newer probe value.
                string amNcVersionString = GetAmRegistryVersion(AgentRegistryPath) ?? GetAmRegistryVersion(ProbeRegistryPath);
                return !string.IsNullOrEmpty(amNcVersionString) && Version.Parse(amNcVersionString) >= AmAgentReleaseVersion;
            }
            catch (Exception ex)
            {
                Logger.Error("IntegrationPointManager failed to get AM version from registry", ex);
            }
            return false;
        }

        /// <summary>
        /// Reads versions of installed AM agent and probe.
        /// </summary>
        public static Tuple<string, string> GetAmAgentEndpointVersions()
        {
            try
            {
                string agentAmNcVersionString = GetAmRegistryVersion(AgentRegistryPath);
                string probeAmNcVersionString = GetAmRegistryVersion(ProbeRegistryPath);
                return Tuple.Create(agentAmNcVersionString, probeAmNcVersionString);
            }
            catch (Exception ex)
            {
                Logger.Error("IntegrationPointManager failed to get AM version from registry", ex);
            }
            // Both entries are null when either read throws, even if the other read succeeded.
            return Tuple.Create((string)null, (string)null);
        }

        /// <summary>
        /// Stores amVersion in the registry entries of the agent and the probe.
        /// </summary>
        public static void SyncNcAgentProbeRecords(Version amVersion)
        {
            try
            {
                SetAmRegistryVersion(AgentRegistryPath, amVersion);
                // If writing the agent key throws, the probe key is not written.
                SetAmRegistryVersion(ProbeRegistryPath, amVersion);
            }
            catch (Exception ex)
            {
                Logger.Error("IntegrationPointManager failed to sync AM version from registry", ex);
            }
        }

        /// <summary>
        /// Modifies the AM version in the registry of NCagent/NCprobe
        /// </summary>
        internal static bool SetAmAgentEndpointVersion(Version amVersion)
        {
            // Short-circuit: the probe key is written only when the agent key does not exist, so
            // at most one entry is updated.
            return SetAmRegistryVersion(AgentRegistryPath, amVersion) || SetAmRegistryVersion(ProbeRegistryPath, amVersion);
        }

        /// <summary>
        /// Gets the AM version stored in the given registry entry
        /// </summary>
        private static string GetAmRegistryVersion(string amRegistryPath)
        {
            using (RegistryKey local32 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
            using (RegistryKey registryKey = local32.OpenSubKey(amRegistryPath))
            {
                // Null when the key is missing or the value is not a string.
                return registryKey?.GetValue(AmVersionRegistryValue) as string;
            }
        }

        private static bool SetAmRegistryVersion(string amRegistryPath, Version amVersion)
        {
            using (RegistryKey local32 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
            using (RegistryKey registryKey = local32.OpenSubKey(amRegistryPath, RegistryKeyPermissionCheck.ReadWriteSubTree))
            {
                // An absent key is not created; false tells the caller nothing was written.
                if (registryKey != null)
                {
                    // Stored as string so GetAmRegistryVersion, which accepts only strings, can
                    // read it back.
                    registryKey.SetValue(AmVersionRegistryValue, amVersion.ToString());
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}

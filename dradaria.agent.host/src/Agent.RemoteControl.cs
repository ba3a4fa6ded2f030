using System;
using System.Linq;
using dradaria.agent.framework;
using dradaria.agent.framework.rpc;
using dradaria.agent.framework.serverproxy;
using dradaria.agent.framework.util;
using RemoteControl;

namespace dradaria.agent.host
{
    /// <summary>
    /// The agent's remote-control maintenance and the configuration it reacts to: the agent's
    /// configuration items (AgentConfigManager) and the remote-support agent's settings (config type
    /// MSPAnywhere) are asked of the server at the start and every minute.
    /// </summary>
    public partial class Agent
    {
        public const string MSPA_CONFIG_TYPE = "MSPAnywhere";
        public const string KEY_GENERIC_FILES_TIMESTAMP = "GenericFilesTimestamp";
        private const int CONFIG_REFRESH_INTERVAL_MS = 60000;

        private static TimerReplacement configTimer;
        private static string lastMSPAConfig;

        public static void StartRemoteControl()
        {
            AgentConfigManager.RegisterConfigItem(KEY_GENERIC_FILES_TIMESTAMP, (key, value, oldValue) =>
            {
                if (oldValue != null)
                    ApplianceConfig.Instance.NotifyGenericFilesTimestampChanged();
            });
            RemoteControlMainentance.Instance.Start();
            RefreshConfig();
            configTimer = new TimerReplacement("AgentConfigRefresh", Logger, CONFIG_REFRESH_INTERVAL_MS);
            configTimer.Elapsed += RefreshConfig;
            configTimer.Enabled = true;
        }

        public static void StopRemoteControl()
        {
            if (configTimer != null)
            {
                configTimer.Dispose();
                configTimer = null;
            }
            RemoteControlMainentance.Instance.Stop();
        }

        /// <summary>
        /// Hands the server's configuration items to their handlers, and the remote-support agent's
        /// settings to the maintenance when they changed.
        /// </summary>
        public static void RefreshConfig()
        {
            try
            {
                AgentConfigManager.Refresh();
                T_Config[] mspa = ServerProxy.Instance.GetConfig(new[] { MSPA_CONFIG_TYPE });
                string text = string.Join(";", (mspa.Length > 0 ? mspa[0].ComplexValues ?? new T_Config[0] : new T_Config[0])
                    .Select(item => item.Key1 + "=" + string.Join(",", item.Values ?? new string[0])).ToArray());
                if (mspa.Length > 0 && text != lastMSPAConfig)
                {
                    lastMSPAConfig = text;
                    RemoteControlMainentance.Instance.DealWithMSPAConfigType(mspa, Utility.GetMSPAConfigFolder());
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Agent.RefreshConfig", ex);
            }
        }
    }
}

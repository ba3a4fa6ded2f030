using System;
using System.Collections.Generic;
using dradaria.agent.framework.rpc;
using dradaria.agent.framework.serverproxy;

namespace dradaria.agent.framework.util
{
    /// <summary>
    /// The agent's configuration items from the server (config type AgentConfiguration: one T_Config per
    /// item, Key1 its name, Values[0] its value). Refresh asks the server; an item whose value changed is
    /// handed to the handlers registered for it, with the value it had before (null the first time).
    /// </summary>
    public static class AgentConfigManager
    {
        public const string CONFIG_TYPE = "AgentConfiguration";

        public delegate void ConfigReceivedEventHandler(string key, string value, string oldValue);

        private static readonly Dictionary<string, ConfigReceivedEventHandler> handlers = new Dictionary<string, ConfigReceivedEventHandler>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static void RegisterConfigItem(string key, ConfigReceivedEventHandler handler)
        {
            lock (handlers)
            {
                ConfigReceivedEventHandler registered;
                handlers.TryGetValue(key, out registered);
                handlers[key] = registered + handler;
            }
        }

        /// <summary>The item's last value, null when none came yet.</summary>
        public static string GetValue(string key)
        {
            lock (handlers)
            {
                string value;
                return values.TryGetValue(key, out value) ? value : null;
            }
        }

        public static void Refresh()
        {
            Update(ServerProxy.Instance.GetConfig(new[] { CONFIG_TYPE }));
        }

        public static void Update(T_Config[] configs)
        {
            foreach (T_Config config in configs ?? new T_Config[0])
            {
                if (string.IsNullOrEmpty(config.Key1))
                {
                    continue;
                }
                string value = config.Values != null && config.Values.Length > 0 ? config.Values[0] : null;
                string oldValue;
                ConfigReceivedEventHandler handler;
                lock (handlers)
                {
                    if (values.TryGetValue(config.Key1, out oldValue) && oldValue == value)
                    {
                        continue;
                    }
                    values[config.Key1] = value;
                    handlers.TryGetValue(config.Key1, out handler);
                }
                if (handler != null)
                {
                    handler(config.Key1, value, oldValue);
                }
            }
        }
    }
}

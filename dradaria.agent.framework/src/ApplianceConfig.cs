using System;
using System.IO;
using dradaria.agent.cfg;
using dradaria.agent.framework.util;

namespace dradaria.agent.framework
{
    /// <summary>
    /// The appliance's own settings from Config/ApplianceConfig.xml.
    /// </summary>
    public class ApplianceConfig
    {
        public enum AgentDeployType
        {
            N_ABLE_AGENT,
            Branovik,
            LocalAgent,
            Software
        }

        private static readonly ApplianceConfig instance = new ApplianceConfig();

        private ApplianceConfig()
        {
            ConfigFile file = new ConfigFile(Path.Combine(Utility.GetConfigFolder(), "ApplianceConfig.xml"));
            ApplianceID = Int32.Parse(file.Get("ApplianceID") ?? "-1");
            ApplianceVersion = file.Get("ApplianceVersion") ?? "0.0.0.0";
            DeployType = (AgentDeployType)Enum.Parse(typeof(AgentDeployType), file.Get("DeployType") ?? "N_ABLE_AGENT");
        }

        public static ApplianceConfig Instance
        {
            get { return instance; }
        }

        public int ApplianceID { get; private set; }

        public string ApplianceVersion { get; private set; }

        public AgentDeployType DeployType { get; private set; }
    }

    /// <summary>
    /// The central server's address and the proxy, from Config/ApplianceConfig.xml.
    /// </summary>
    public class ServerConfig
    {
        private static readonly ServerConfig instance = new ServerConfig();

        private ServerConfig()
        {
            ConfigFile file = new ConfigFile(Path.Combine(Utility.GetConfigFolder(), "ApplianceConfig.xml"));
            ServerIP = file.Get("ServerIP");
            Port = Int32.Parse(file.Get("Port") ?? "443");
            Protocol = file.Get("Protocol") ?? "https";
            Proxy = file.Get("Proxy");
            ProxyUserName = file.Get("ProxyUserName");
            ProxyPassword = file.Get("ProxyPassword");
        }

        public static ServerConfig Instance
        {
            get { return instance; }
        }

        public string ServerIP { get; private set; }

        public int Port { get; private set; }

        public string Protocol { get; private set; }

        public string Proxy { get; private set; }

        public string ProxyUserName { get; private set; }

        public string ProxyPassword { get; private set; }
    }
}

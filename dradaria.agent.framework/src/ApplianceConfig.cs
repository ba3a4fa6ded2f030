using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using dradaria.agent.cfg;
using dradaria.agent.framework.Communication.APC;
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
            EvteToMapUnknownState = file.Get("EvteToMapUnknownState");
            AM_DefaultTempFileCleanPeriod = Int32.Parse(file.Get("AM_DefaultTempFileCleanPeriod") ?? "0");
            Is64Bit = Environment.Is64BitOperatingSystem;
            MaxEventLogRecords = UInt32.Parse(file.Get("MaxEventLogRecords") ?? "1000");
            SISServerURL = file.Get("SISServerURL");
            ProbeVersions = new List<HostVersionPair<string, string, int>>();
            foreach (XmlElement probe in (IEnumerable)file.GetAll("Probe") ?? new XmlNode[0])
            {
                ProbeVersions.Add(new HostVersionPair<string, string, int>(probe["Host"].InnerText, probe["Version"].InnerText, Int32.Parse(probe["Priority"].InnerText)));
            }
            ProbeRepositoryEndpoints = new List<ProbeRepositoryEndpoint>();
            foreach (XmlElement endpoint in (IEnumerable)file.GetAll("ProbeRepositoryEndpoint") ?? new XmlNode[0])
            {
                ProbeRepositoryEndpoints.Add(new ProbeRepositoryEndpoint { Host = endpoint["Host"].InnerText, AuthenticationKey = endpoint["AuthenticationKey"].InnerText });
            }
        }

        public static ApplianceConfig Instance
        {
            get { return instance; }
        }

        public int ApplianceID { get; private set; }

        public string ApplianceVersion { get; private set; }

        public AgentDeployType DeployType { get; private set; }

        /// <summary>
        /// How an EvteTo element's unknown enabled state is reported: "success" (OK), "failure" (error), else as an error.
        /// </summary>
        public string EvteToMapUnknownState { get; private set; }

        public bool Is64Bit { get; private set; }

        /// <summary>
        /// Records an event log scan reads at most (the first scan of a log reads 100).
        /// </summary>
        public uint MaxEventLogRecords { get; private set; }

        /// <summary>
        /// Hours after which the automation manager's temporary files are removed (0: its default).
        /// </summary>
        public int AM_DefaultTempFileCleanPeriod { get; private set; }

        /// <summary>
        /// The probes that cache downloads for this agent: host, version and priority (lowest first).
        /// </summary>
        public List<HostVersionPair<string, string, int>> ProbeVersions { get; private set; }

        public List<ProbeRepositoryEndpoint> ProbeRepositoryEndpoints { get; private set; }

        /// <summary>
        /// The software information service that the generic files (e.g. the remote-support agent's installer) come from.
        /// </summary>
        public string SISServerURL { get; private set; }

        public delegate void GenericFilesTimestampChangedHandler();

        /// <summary>
        /// Raised when the server's generic files have changed (NotifyGenericFilesTimestampChanged).
        /// </summary>
        public event GenericFilesTimestampChangedHandler GenericFilesTimestampChanged;

        public void NotifyGenericFilesTimestampChanged()
        {
            GenericFilesTimestampChangedHandler handler = GenericFilesTimestampChanged;
            if (handler != null)
            {
                handler();
            }
        }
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

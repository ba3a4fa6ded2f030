using System;
using System.IO;
using System.Xml.Serialization;
using dradaria.agent.framework.util;

namespace RemoteControl
{
    /// <summary>The remote-control settings that the maintenance reads and the server's configuration sets.</summary>
    public interface IRCConfig
    {
        bool RSMEnabled { get; set; }
        bool AllowRCMaintenance { get; set; }
        uint MaintenaceTimerIntervalSeconds { get; set; }
        bool MSPAAllowInstall { get; set; }
        string MSPASecretKey { get; set; }
        string MSPAServerUniqueID { get; set; }
        bool MSPARequireLocalUserApproval { get; set; }
        string MSPALocalUserApprovalMessage { get; set; }
        int MSPALocalUserApprovalTimeout { get; set; }
        string MSPAActionAfterUserApprovalTimeout { get; set; }
        bool MSPALockComputerOnSessionEnd { get; set; }
        string MSPAuthenticationMethod { get; set; }
        string MSPAPassword { get; set; }
        bool MSPAOptimizeDisplay { get; set; }
        bool MSPADisableAdvancedDisplayOptions { get; set; }
        bool MSPAAutoDetectHWAcceleration { get; set; }
        bool MSPALimitCPUUsage { get; set; }
        bool MSPAVisualIndicator { get; set; }
        void Save();
    }

    /// <summary>
    /// The remote-control settings in Config/RCConfig.xml (read once, written by Save).
    /// </summary>
    public class RCConfig : IRCConfig
    {
        private static readonly object fileLock = new object();
        private static RCConfig instance;

        public static RCConfig Instance
        {
            get
            {
                lock (fileLock)
                {
                    if (instance == null)
                    {
                        instance = Load();
                    }
                    return instance;
                }
            }
        }

        public static string FilePath
        {
            get { return Path.Combine(Utility.GetConfigFolder(), "RCConfig.xml"); }
        }

        private static RCConfig Load()
        {
            if (File.Exists(FilePath))
            {
                using (StreamReader reader = new StreamReader(FilePath))
                {
                    return (RCConfig) new XmlSerializer(typeof(RCConfig)).Deserialize(reader);
                }
            }
            return new RCConfig();
        }

        public void Save()
        {
            lock (fileLock)
            {
                using (StreamWriter writer = new StreamWriter(FilePath))
                {
                    new XmlSerializer(typeof(RCConfig)).Serialize(writer, this);
                }
            }
        }

        public bool RSMEnabled { get; set; }
        public bool AllowRCMaintenance { get; set; } = true;
        public uint MaintenaceTimerIntervalSeconds { get; set; } = 3600;
        public bool MSPAAllowInstall { get; set; }
        public string MSPASecretKey { get; set; }
        public string MSPAServerUniqueID { get; set; }
        public bool MSPARequireLocalUserApproval { get; set; }
        public string MSPALocalUserApprovalMessage { get; set; }
        public int MSPALocalUserApprovalTimeout { get; set; }
        public string MSPAActionAfterUserApprovalTimeout { get; set; }
        public bool MSPALockComputerOnSessionEnd { get; set; }
        public string MSPAuthenticationMethod { get; set; }
        public string MSPAPassword { get; set; }
        public bool MSPAOptimizeDisplay { get; set; }
        public bool MSPADisableAdvancedDisplayOptions { get; set; }
        public bool MSPAAutoDetectHWAcceleration { get; set; }
        public bool MSPALimitCPUUsage { get; set; }
        public bool MSPAVisualIndicator { get; set; }
    }
}

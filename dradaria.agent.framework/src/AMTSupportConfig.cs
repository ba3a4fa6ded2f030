using System;
using System.IO;
using dradaria.agent.cfg;
using dradaria.agent.framework.util;

namespace dradaria.agent.framework
{
    /// <summary>
    /// The agent's id at the central server, from Config/AMTSupportConfig.xml (-1 when it names none).
    /// </summary>
    public class AMTSupportConfig
    {
        private static readonly AMTSupportConfig instance = new AMTSupportConfig();

        private AMTSupportConfig()
        {
            ConfigFile file = new ConfigFile(Path.Combine(Utility.GetConfigFolder(), "AMTSupportConfig.xml"));
            AgentID = Int32.Parse(file.Get("AgentID") ?? "-1");
        }

        public static AMTSupportConfig Instance
        {
            get { return instance; }
        }

        public int AgentID { get; private set; }
    }
}

using System.IO;
using dradaria.agent.cfg;
using dradaria.agent.framework.util;

namespace dradaria.agent.framework
{
    /// <summary>
    /// The account the agent uses on the devices it scans or remediates (WMI, shares, event logs), from
    /// Config/CredentialsConfig.xml (AgentUserName, AgentPassword; none when the file names none).
    /// </summary>
    public class CredentialsConfig
    {
        private static readonly CredentialsConfig instance = new CredentialsConfig();

        private CredentialsConfig()
        {
            ConfigFile file = new ConfigFile(Path.Combine(Utility.GetConfigFolder(), "CredentialsConfig.xml"));
            AgentUserName = file.Get("AgentUserName");
            AgentPassword = file.Get("AgentPassword");
        }

        public static CredentialsConfig Instance
        {
            get { return instance; }
        }

        public string AgentUserName { get; private set; }

        public string AgentPassword { get; private set; }
    }
}

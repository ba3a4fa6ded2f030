using System;
using System.Collections.Generic;
using System.Net;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Models.Credentials;
using ValteMex.Orion.Core.SharedCredentials;
using ValteMex.Orion.Discovery.Contract.Configuration;
using ValteMex.Orion.Discovery.Contract.Protocols;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Discovery.Framework.Snmp
{
    /// <summary>
    /// Configuration section for SNMP discovery, stored under the key "SnmpConfiguration": the agent port, timeout
    /// (milliseconds), retries and the version tried first with a community credential.
    /// </summary>
    public class SnmpConfigurationSection : DiscoveryConfigurationSection
    {
        private readonly DiscoveryConfigurationPropertyOfT<int> agentPort = new DiscoveryConfigurationPropertyOfT<int>("AgentPort") { Value = 161 };
        private readonly DiscoveryConfigurationPropertyOfT<int> snmpTimeout = new DiscoveryConfigurationPropertyOfT<int>("SnmpTimeout") { Value = 2000 };
        private readonly DiscoveryConfigurationPropertyOfT<int> snmpRetries = new DiscoveryConfigurationPropertyOfT<int>("SnmpRetries") { Value = 1 };
        private readonly DiscoveryConfigurationPropertyOfT<SNMPVersion> preferredSnmpVersion = new DiscoveryConfigurationPropertyOfT<SNMPVersion>("PreferredSnmpVersion") { Value = SNMPVersion.SNMP2 };

        public override string Key { get { return "SnmpConfiguration"; } }

        protected override Dictionary<string, DiscoveryConfigurationProperty> Properties
        {
            get
            {
                return new Dictionary<string, DiscoveryConfigurationProperty>
                {
                    { "AgentPort", agentPort }, { "SnmpTimeout", snmpTimeout }, { "SnmpRetries", snmpRetries }, { "PreferredSnmpVersion", preferredSnmpVersion }
                };
            }
        }

        public int AgentPort { get { return agentPort.Value; } set { agentPort.Value = value; } }
        public int SnmpTimeout { get { return snmpTimeout.Value; } set { snmpTimeout.Value = value; } }
        public int SnmpRetries { get { return snmpRetries.Value; } set { snmpRetries.Value = value; } }
        public SNMPVersion PreferredSnmpVersion { get { return preferredSnmpVersion.Value; } set { preferredSnmpVersion.Value = value; } }

        /// <summary>A context that queries the address with the credential in the version given and this section's settings.</summary>
        public DiscoveredSnmpContext GetSnmpContext(IPAddress ip, Credential credential, SNMPVersion version)
        {
            if (ip == null)
                throw new ArgumentNullException("ip");
            var snmpCredentials = credential as SnmpCredentials;
            if (snmpCredentials == null)
                throw new ArgumentException("SNMP credential expected", "credential");
            return new DiscoveredSnmpContext
            {
                Settings = new SnmpSettings { TargetIP = ip, AgentPort = AgentPort, ProtocolVersion = version },
                GlobalSettings = new SnmpGlobalSettings { SnmpTimeout = SnmpTimeout, SnmpRetries = SnmpRetries },
                Credentials = snmpCredentials
            };
        }
    }
}

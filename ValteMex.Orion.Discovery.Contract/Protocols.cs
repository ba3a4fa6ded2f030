using ValteMex.Orion.Core.Models.Credentials;
using ValteMex.Orion.Core.SharedCredentials.Credentials;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Orion.Pollers.Framework.WMI;

namespace ValteMex.Orion.Discovery.Contract.Protocols
{
    /// <summary>A protocol that answered on an endpoint.</summary>
    public abstract class DiscoveredProtocolContext : DiscoveredItem
    {
        protected DiscoveredProtocolContext(string protocol) : base("Protocol")
        {
            InternalProperties.Add("Protocol", new DiscoveredPropertyOfT<string>("protocol") { Value = protocol });
        }

        public override string ElementName
        {
            get { return "protocol"; }
        }
    }

    public class DiscoveredIcmpContext : DiscoveredProtocolContext
    {
        public DiscoveredIcmpContext() : base("ICMP")
        {
        }
    }

    /// <summary>The SNMP settings and credential that got an answer from the endpoint.</summary>
    public class DiscoveredSnmpContext : DiscoveredProtocolContext
    {
        public DiscoveredSnmpContext() : base("SNMP")
        {
            InternalProperties.Add("Settings", new DiscoveredPropertyOfT<SnmpSettings>("settings"));
            InternalProperties.Add("Credential", new DiscoveredPropertyOfT<string>("credential"));
        }

        public SnmpGlobalSettings GlobalSettings { get; set; }

        public SnmpSettings Settings
        {
            get { return (SnmpSettings)InternalProperties["Settings"].Value; }
            set { InternalProperties["Settings"].Value = value; }
        }

        public SnmpCredentials Credentials
        {
            get { return credentials; }
            set
            {
                credentials = value;
                InternalProperties["Credential"].Value = value == null ? null : value.Name;
            }
        }

        private SnmpCredentials credentials;
    }

    /// <summary>The WMI settings and credential that got an answer from the endpoint.</summary>
    public class DiscoveredWmiContext : DiscoveredProtocolContext
    {
        public DiscoveredWmiContext() : base("WMI")
        {
            InternalProperties.Add("Settings", new DiscoveredPropertyOfT<WmiSettings>("settings"));
            InternalProperties.Add("Credential", new DiscoveredPropertyOfT<string>("credential"));
        }

        public WmiGlobalSettings GlobalSettings { get; set; }

        public WmiSettings Settings
        {
            get { return (WmiSettings)InternalProperties["Settings"].Value; }
            set { InternalProperties["Settings"].Value = value; }
        }

        public UsernamePasswordCredential Credentials
        {
            get { return credentials; }
            set
            {
                credentials = value;
                InternalProperties["Credential"].Value = value == null ? null : value.Name;
            }
        }

        private UsernamePasswordCredential credentials;
    }
}

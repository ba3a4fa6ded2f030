/*
 * Serializable data contract for node response-time poller settings. It holds a dynamic-address
 * flag, a host name, a preferred IP address type stored as int, whether the node is up, nested
 * polling settings and flags for the data to poll. With no constructor, the members default to
 * false, null and 0.
 */
using System;
using System.Xml.Serialization;
using ValteMex.Orion.Pollers.Framework;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Pollers.Node.ResponseTime.Settings
{
    [Serializable]
    [DataContract(Name = "NodeResponseTimePollerSettings", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class NodeResponseTimePollerSettings : PollerSettingsBase
    {
        [DataMember]
        public bool IsDynamic { get; set; }

        [DataMember]
        public string HostName { get; set; }

        [DataMember]
        public int PreferredIPAddressType { get; set; }

        [DataMember]
        public bool NodeStatusIsUp { get; set; }

        [DataMember]
        public NodeResponseTimePollingSettings PollingSettings { get; set; }

        [DataMember]
        public PolledDataFlags PolledData { get; set; }
    }
}

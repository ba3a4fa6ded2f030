/*
 * Names the poller type to use for each layer 2 topology part (VLANs, items, ports, CDP, LLDP and
 * spanning tree). It converts these settings to and from XML through SerializationHelper.
 * FromXmlString is static, so settings can be rebuilt from stored XML without an existing
 * instance.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Common;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Topology.Settings
{
    [DataContract(Name = "Layer2TopologyPollerSettings", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    [Serializable]
    public class Layer2TopologyPollerSettings:PollerSettingsBase
    {
        [DataMember]
        public String VlanPollerType { get; set; } 
        
        [DataMember]
        public String ItemsPollerType { get; set; }

        [DataMember]
        public String PortsPollerType { get; set; }

        [DataMember]
        public String CdpPollerType { get; set; }

        [DataMember]
        public String LldpPollerType { get; set; }

        [DataMember]
        public String StpPollerType { get; set; }

        public string ToXmlString()
        {
            return SerializationHelper.ToXmlString(this);
        }

        public static Layer2TopologyPollerSettings FromXmlString(string xml)
        {
            return SerializationHelper.FromXmlString<Layer2TopologyPollerSettings>(xml);
        }
    }
}

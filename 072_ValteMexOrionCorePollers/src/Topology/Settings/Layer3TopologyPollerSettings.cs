/*
 * Holds four poller type names, one for each layer-3 source, as serializable data-contract
 * settings. Two helpers convert an instance to XML text and back through the shared serialization
 * helper. The contract name and namespace must stay the same for existing XML to still
 * deserialize.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Common;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Topology.Settings
{
    [Serializable]
    [DataContract(Name = "Layer3TopologyPollerSettings", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class Layer3TopologyPollerSettings : PollerSettingsBase
    {
        [DataMember]
        public string Layer3PollerType { get; set; }

        [DataMember]
        public string Layer3IpRoutePollerType { get; set; }

        [DataMember]
        public string Layer3IpForwardPollerType { get; set; }

        [DataMember]
        public string Layer3IpCidrPollerType { get; set; }

        public string ToXmlString()
        {
            return SerializationHelper.ToXmlString(this);
        }

        public static Layer3TopologyPollerSettings FromXmlString(string xml)
        {
            return SerializationHelper.FromXmlString<Layer3TopologyPollerSettings>(xml);
        }
    }
}

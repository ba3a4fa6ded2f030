/*
 * Serializable record of one layer-3 entry: MAC, IP, interface index and a numeric type, with MAC
 * and IP serialized under the member names MAC and IP.
 */
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Pollers.Topology.Results
{
    [DataContract(Name = "Layer3TopologyItem", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    [System.Serializable]
    public class Layer3TopologyItem
    {
        [DataMember]
        public int IfIndex { get; set; }
        [DataMember(Name = "MAC")]
        public string MacAddress { get; set; }
        [DataMember(Name = "IP")]
        public string IpAddress { get; set; }
        [DataMember]
        public int Type { get; set; }

        public override string ToString()
        {
            // The text labels IfIndex as Port.
            return string.Format("MAC: {0}, IP: {1}, Port: {2}, Type: {3}",
                MacAddress, IpAddress, IfIndex, Type);
        }
    }
}

using System;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Pollers.Topology.Results
{
    /// <summary>
    /// One forwarding-table entry: a MAC address learned on a bridge port in a VLAN.
    /// </summary>
    [Serializable, DataContract(Name = "Layer2TopologyItem", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class Layer2TopologyItem
    {
        [DataMember]
        public int? VlanId { get; set; }

        [DataMember]
        public int Port { get; set; }

        [DataMember]
        public int Status { get; set; }

        [DataMember]
        public string MacAddress { get; set; }

        public override string ToString()
        {
            return string.Format("VlanId: {0}, Port: {1}, Status: {2}, MacAddress: {3}", VlanId, Port, Status, MacAddress);
        }
    }
}

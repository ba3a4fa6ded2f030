/*
 * Serializable entry mapping a port ID to an interface index, with an optional VLAN ID and a port
 * type. Its data contract is named NodePortsMapItem.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Core.Models.Enums;

namespace ValteMex.Orion.Core.Pollers.Topology.Results
{
    [Serializable, DataContract(Name = "NodePortsMapItem", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class PortInterfaceMapItem
    {
        [DataMember]
        public int PortID { get; set; }
        [DataMember]
        public int IfIndex { get; set; }
        [DataMember]
        public int? VlanID { get; set; }
        [DataMember]
        public VlanPortType PortType { get; set; }

        public override string ToString()
        {
            // A missing VlanID prints as null. For example: PortID: 1, IfIndex: 3, VlanID: null.
            return string.Format("PortID: {0}, IfIndex: {1}, VlanID: {2}, PortType: {3}",
                PortID, IfIndex, VlanID.HasValue ? Convert.ToString(VlanID.Value) : "null", PortType);
        }
    }
}

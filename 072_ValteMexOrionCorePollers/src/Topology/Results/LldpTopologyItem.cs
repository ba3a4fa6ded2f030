using System;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Pollers.Topology.Results
{
    [Serializable]
    [DataContract(Name = "LldpTopologyItem", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class LldpTopologyItem
    {
        /// <summary>
        /// Port number representing the port on which lldp is received.
        /// Need to mapped with ifNumber in node_ipTopologyInterface.tab
        /// </summary>
        [DataMember]
        public int LocalPortNumber { get; set; }
        
        /// <summary>
        /// According to lldpLocPortNum/ lldpRemTable.lldpRemLocalPortNum
        /// Used to build lldp oid for remote info
        /// </summary>
        [DataMember]
        public int Index { get; set; }

        /// <summary>
        /// Value of lldpRemPortId received on lldp
        /// </summary>
        [DataMember]
        public string RemotePortId { get; set; }

        /// <summary>
        /// Value of lldpRemPortDesc received on lldp
        /// </summary>
        [DataMember]
        public string RemotePortDescription { get; set; }

        /// <summary>
        /// Value of lldpRemSysName received on lldp
        /// </summary>
        [DataMember]
        public string RemoteSystemName { get; set; }

        /// <summary>
        /// Value of lldpRemManAddr received on lldp
        /// </summary>
        [DataMember]
        public string RemoteIpAddress { get; set; }
        
        /// <summary>
        /// Remote interface index reported for the neighbour.
        /// </summary>
        [DataMember]
        public int RemoteIfIndex { get; set; }

        public override string ToString()
        {
            // Placeholders are out of order: Index is argument 6, the last, though it is printed
            // second.
            return string.Format("LocalPortNumber: {0}, Index: {6}, RemotePortId: {1}, RemotePortDescription: {2}, " +
                                 "RemoteSystemName: {3}, RemoteIpAddress: {4}, RemoteIfIndex: {5}",
                                 LocalPortNumber, RemotePortId, RemotePortDescription, RemoteSystemName, RemoteIpAddress, RemoteIfIndex, Index);
        }
    }
}

/*
 * Poller result that carries the VLANs found on a node as a data-contract array of VLAN items.
 */
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Topology.Results
{
    [DataContract(Name = "NodeVlansResult", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    [System.Serializable]
    public class NodeVlansResult : PollerResultBase
    {
        [DataMember]
        public VlanItem[] Vlans { get; set; }
    }
}

/*
 * Serializable result carrying the layer-2 topology items of one poll; its data-contract name is
 * NodeLayer2TopologyResult, not the class name.
 */
using System;
using System.Runtime.Serialization;

using ValteMex.Orion.Pollers.Framework;


namespace ValteMex.Orion.Core.Pollers.Topology.Results
{
	[Serializable]
    [DataContract(Namespace = "http://schemas.valtemex.com/2008/Orion", Name = "NodeLayer2TopologyResult")]
    public class NodeLayer2Result : PollerResultBase
    {
        [DataMember]
        public Layer2TopologyItem[] Items { get; set; }
    }
}

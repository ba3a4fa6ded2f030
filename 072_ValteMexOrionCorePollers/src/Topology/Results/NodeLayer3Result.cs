/*
 * Wraps the layer 3 topology items found for a node in a result type that the data contract
 * serializer can transfer.
 */
using System;
using ValteMex.Orion.Pollers.Framework;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Pollers.Topology.Results
{
    [Serializable]
    [DataContract(Name = "NodeLayer3Result", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class NodeLayer3Result : PollerResultBase
    {
        [DataMember]
        public Layer3TopologyItem[] Items { get; set; }
    }
}

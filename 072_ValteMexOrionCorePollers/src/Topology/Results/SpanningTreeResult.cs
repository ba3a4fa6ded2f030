using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Topology.Results
{
    /// <summary>
    /// The bridge ID of a node and the spanning-tree state of its ports.
    /// </summary>
    [Serializable, DataContract(Name = "SpanningTreeResult", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class SpanningTreeResult : PollerResultBase
    {
        [DataMember]
        public string BridgeID { get; set; }

        [DataMember]
        public SpanningTreePortItem[] PortInfo { get; set; }
    }
}

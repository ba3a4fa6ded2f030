/*
 * Serializable poller result holding an array of CDP topology items. Items has no default and is
 * null until set.
 */
using System;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Pollers.Topology.Results
{
    [Serializable, DataContract(Name = "NodeCdpResult", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class NodeCdpResult : ValteMex.Orion.Pollers.Framework.PollerResultBase
    {
        [DataMember]
        public CdpTopologyItem[] Items { get; set; }
    }
}

/*
 * Serializable data-contract poller result that carries a port-to-interface map as an item array
 * and has no logic of its own.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Topology.Results
{
    [Serializable]
    [DataContract(Name="NodePortsMapResult", Namespace="http://schemas.valtemex.com/2008/Orion")]
    public class NodePortsMapResult:PollerResultBase
    {
        [DataMember]
        public PortInterfaceMapItem[] Map { get; set; }
    }
}

/*
 * Carries a router poll's subnets and routing table rows as two data-contract arrays on top of the
 * common poller result, so both are serialized together.
 */
using System;
using ValteMex.Orion.Core.Models.Discovery;
using ValteMex.Orion.Pollers.Framework;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Pollers.Topology.Results
{
    [Serializable]
    [DataContract(Name = "RouterPollerResult", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class RouterPollerResult : PollerResultBase
    {
        [DataMember]
        public Subnet[] Subnets { get; set; }
        [DataMember]
        public RouteTableData[] RoutingData { get; set; }
    }
}

/*
 * Routing-table poller that supplies IpRoutePollerBase with five IP forward table column OIDs and
 * describes its results as RouterPollerResult under its poller type.
 */
using System.Collections.Generic;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Core.Pollers.Topology.Results;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
    public class Layer3IpForwardTable : IpRoutePollerBase
    {
        /// <summary>
        /// Unlike the other poller types, this one is static readonly rather than const, so it is
        /// read at run time and cannot be used where a constant is required.
        /// </summary>
        public static readonly string PollerType = "N.Topology_Layer3_IpRouting.SNMP.ipForwardRouter";
        
        public Layer3IpForwardTable()
            : base(new List<string>
            {
                OIDs.Topology.IpForward.IpForwardDest, 
                OIDs.Topology.IpForward.IpForwardIfIndex, 
                OIDs.Topology.IpForward.IpForwardNextHop, 
                OIDs.Topology.IpForward.IpForwardType, 
                OIDs.Topology.IpForward.IpRouteMask
            })
        {
        }

        public override PollerDescription Description
        {
            get
            {
                return new PollerDescription
                {
                    PollerType = PollerType,
                    ResultType = typeof (RouterPollerResult).Name
                };
            }
        }
    }
}

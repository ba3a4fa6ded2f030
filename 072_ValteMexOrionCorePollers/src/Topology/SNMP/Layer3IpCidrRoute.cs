/*
 * Defines a routing-table poller that hands IpRoutePollerBase five ipCidrRoute column OIDs and
 * describes its result as a RouterPollerResult under its PollerType.
 */
using System.Collections.Generic;
using ValteMex.Orion.Common;
using ValteMex.Orion.Core.Pollers.Topology.Results;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
 public class Layer3IpCidrRoute : IpRoutePollerBase
    {
        public const string PollerType = "N.Topology_Layer3_IpRouting.SNMP.ipCidrRouter";
        public override PollerDescription Description
        {
            get
            {
                return new PollerDescription { PollerType = PollerType, ResultType = typeof(RouterPollerResult).Name };
            }
        }

        /// <summary>
        /// The five columns are destination, interface index, next hop, type and mask, passed to
        /// the base constructor in this order as a new list.
        /// </summary>
        public Layer3IpCidrRoute() : base(new List<string>()
        {  
            OIDs.Topology.IpCidrRoute.ipCidrRouteDest,
            OIDs.Topology.IpCidrRoute.ipCidrRouteIfIndex,
            OIDs.Topology.IpCidrRoute.ipCidrRouteNextHop,
            OIDs.Topology.IpCidrRoute.ipCidrRouteType,
            OIDs.Topology.IpCidrRoute.ipCidrRouteMask
            }){ }

    }
}

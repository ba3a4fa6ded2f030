/*
 * Concrete route-table poller that supplies the five router OIDs and names its own poller type and
 * the router result type.
 */
using System.Collections.Generic;
using ValteMex.Orion.Core.Pollers.Topology.Results;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
    public class Layer3IpRouteTable : IpRoutePollerBase
    {
        public const string PollerType = "N.Topology_Layer3_IpRouting.SNMP.rolesRouter";

        public override PollerDescription Description
        {
            get
            {
                return new PollerDescription { PollerType = PollerType, ResultType = typeof(RouterPollerResult).Name };
            }
        }

        /// <summary>
        /// Order matters here: the base reads table columns 1 to 5 as destination, interface index,
        /// next hop, type and mask, and it probes only the first OID during inventory.
        /// </summary>
        public Layer3IpRouteTable()
            : base(new List<string>
                       {
                           OIDs.Topology.Router.IpRouteDest,
                           OIDs.Topology.Router.IpRouteIfIndex,
                           OIDs.Topology.Router.IpRouteNextHop,
                           OIDs.Topology.Router.IpRouteType,
                           OIDs.Topology.Router.IpRouteMask
                       })
        {
        }
    }
}

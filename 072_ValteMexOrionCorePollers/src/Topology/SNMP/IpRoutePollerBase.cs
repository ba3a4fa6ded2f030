/*
 * Base for SNMP pollers that read a device's IP route table and derive subnets from it. Inventory
 * first requires IP forwarding to be enabled, then a walkable first route column. Polling reads
 * the whole table, keeps only complete rows as route data and filters those routes into subnets.
 * The subclass's OID list serves both paths, and its order decides which column holds which route
 * field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using ValteMex.Common.Net;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Models.Discovery;
using ValteMex.Orion.Core.Pollers.Topology.Results;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
    public abstract class IpRoutePollerBase : TopologyPollerBase
    {
        protected override PollerResultBase CreateResultInstance()
        {
            // The result starts with error code 0 and the default outcome. DoPoll sets Success
            // only when the table has rows.
            return new RouterPollerResult { Error = new ResultError(0), Outcome = default(ResultState)};
        }

        private List<string> _oids;

        protected SnmpInventorySettings InventorySettings { get; set; }

        protected IpRoutePollerBase(List<string> oids)
        {
            // An empty list is rejected because inventory probes the first OID and polling reads
            // columns by position.
            if (null == oids || oids.Count == 0)
            {
                throw new ArgumentException("oids");
            }
            _oids = oids;
        }

        /// <summary>
        /// Called by DoPoll
        /// </summary>
        protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
        {
            LogPoll();

            var resultItem = (CreateResultInstance() as RouterPollerResult);
            COID[][] routeTable = GetTable(_oids);

            if (routeTable.Length > 0)
            {
                var results = new List<RouteTableData>(routeTable[0].Length);

                // remove the header row
                for (int i = 1; i < routeTable[0].Length; i++)
                {
                    // Columns 1 to 5 are read as destination, interface index, next hop, type and
                    // mask, in the order the subclass passes its OIDs. A row missing any of the
                    // five cells is dropped rather than partly filled.
                    if (null != routeTable[1][i]
                        && null != routeTable[2][i]
                        && null != routeTable[3][i]
                        && null != routeTable[4][i]
                        && null != routeTable[5][i])
                    {
                        string ipRouteDest = routeTable[1][i].Value;
                        int ipRouteIfIndex = (int)routeTable[2][i].NumberValue;
                        string ipRouteNextHop = routeTable[3][i].Value;
                        int ipRouteType = (int)routeTable[4][i].NumberValue;
                        string ipRouteMask = routeTable[5][i].Value;

                        RouteTableData point = new RouteTableData
                        {
                            IpRouteDest = ipRouteDest,
                            IpRouteIfIndex = ipRouteIfIndex,
                            IpRouteNextHop = ipRouteNextHop,
                            IpRouteMask = ipRouteMask,
                            IpRouteType = ipRouteType
                        };

                        results.Add(point);
                    }
                }

                resultItem.RoutingData = results.ToArray();
                // Subnets come from the same filtered rows, so a dropped row never yields a
                // subnet.
                resultItem.Subnets = GetSubnets(results).ToArray();
                resultItem.Outcome = ResultState.Success;
                resultItem.Error = new ResultError(0);
            }
            else
            {
                // An empty table keeps the default outcome from CreateResultInstance and records
                // error 4000.
                resultItem.Error = new ResultError(4000, "No L3 route entries were collected from device");
            }

            return resultItem;
        }

        /// <summary>
        /// Subnet Routing data parsing
        /// </summary>
        /// <param name="routingData">Routing data to parse the subnets from.</param>
        private List<Subnet> GetSubnets(IEnumerable<RouteTableData> routingData)
        {
            var subnets = new List<Subnet>();
            foreach (var item in routingData)
            {
                IPAddress address;
                if ((item.IpRouteMask == "255.255.255.255") || (item.IpRouteMask == "0.0.0.0") || !IPAddress.TryParse(item.IpRouteDest, out address) || IPAddress.IsLoopback(address))
                    continue;
                if (!HostHelper.IsIpAddress(item.IpRouteDest) || !HostHelper.IsIpAddress(item.IpRouteMask))
                    continue;

                try
                {
                    subnets.Add(new Subnet(item.IpRouteDest, item.IpRouteMask));
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // A route that the Subnet constructor rejects is logged and skipped, so one
                    // bad entry does not fail the whole list.
                    log.Error(string.Format("Error creating subnet from destination {0} and mask {1}", 
                        item.IpRouteDest, item.IpRouteMask), ex);
                }
            }
            return subnets;
        }

        /// <summary>
        /// Called by Inventory
        /// </summary>
        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
        {
            InventorySettings = SettingsHelper.ValidateInventorySettings<SnmpInventorySettings>(inventorySettings);

            // Forwarding is checked before any route walk, so a non-forwarding device is reported
            // unsupported without reading the table.
            if (!GetIpForwarding())
            {
                return InventoryPollerResult.NotSupportedResult;
            }

            try
            {
                // try to walk IpRouteDest table base
                List<COID> oids = GetNextOids(new List<string>(new []{_oids[0]}));

                // if it walk one of them "Walkable" it means that this Poller is supported!
                if (oids.Any(oid => oid.OID.StartsWith(_oids[0])))
                {
                    return InventoryPollerResult.SupportedResult;
                }
            }
            catch (SnmpResponseException ex)
            {
                if (ex.ErrorNumber == 31002)
                {
                    // Wrong community or port
                    return InventoryPollerResult.NotSupportedResult;
                }

                // Any other SNMP error propagates to the caller.
                throw;
            }

            return InventoryPollerResult.NotSupportedResult;
        }

        /// <summary>
        /// IP Forwarding status discovery
        /// </summary>
        /// <returns>if true it is possible to collect subnets</returns>
        private bool GetIpForwarding()
        {
            try
            {
                // Reads the IP-MIB ipForwarding scalar, where 1 means the device forwards packets
                // as a router.
                COID ipForwarding = GetOid("1.3.6.1.2.1.4.1.0");

                return ipForwarding.ValueType == SNMPValueType.Integer && ipForwarding.NumberValue == 1;
            }
            catch (SnmpResponseException ex)
            {
                // Error 31002 counts as forwarding off, so inventory reports not supported instead
                // of throwing.
                if (ex.ErrorNumber == 31002)
                {
                    return false;
                }

                throw;
            }
        }
    }
}

/*
 * Runs Layer 3 topology polling by handing it to up to four other pollers, whose type names come
 * from the settings, and combines what they return into one result. The general layer-3 poll fills
 * its own slot, while the route, IP-forward and CIDR polls merge into a single route result whose
 * routing data is concatenated. Outcome and Error on the combined result follow whichever sub-poll
 * last returned a result of the expected type. Inventory goes to a separate
 * Layer3TopologyInventory, and support is reported only when that inventory succeeds and lists at
 * least one poller type.
 */
using System;
using System.Linq;
using ValteMex.Logging;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Common.Models;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Core.Pollers.Topology.Results;
using ValteMex.Orion.Core.Pollers.Topology.Settings;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
    public class Layer3Topology : TopologyPollerBase
    {
        public const string PollerType = @"N.Topology.SNMP.Layer3Wrapper";
        
        /// <summary>
        /// Gets the poller ink metadata info.
        /// </summary>
        /// <value>The metadata.</value>
        public override PollerDescription Description
        {
            get
            {
                // A new description is built on each read, naming this poller's type and the name
                // of the result type it produces.
                return new PollerDescription { PollerType = PollerType, ResultType = typeof(Layer3TopologyResults).Name };
            }
        }

        /// <summary>
        /// Gets or sets the Layer3 polling settings
        /// </summary>
        protected Layer3TopologyPollerSettings PollerSettings { get; set; }

        /// <summary>
        /// Gets or sets the inventory settings.
        /// </summary>
        /// <value>The inventory settings.</value>
        protected SnmpInventorySettings InventorySettings { get; set; }

        protected override PollerResultBase CreateResultInstance()
        {
            return new Layer3TopologyResults();
        }

        /// <summary>
        /// Perform Layer3 topology polling against SNMP devices
        /// </summary> 
        protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
        {
            // The validated settings are stored in the property so the steps below read the typed
            // form, and each poll overwrites them.
            PollerSettings = pollerSettings.ValidatePollerSettings<Layer3TopologyPollerSettings>();
            // Starts as Failure, so if no sub-poller type is configured, or none returns a result
            // of the expected type, the caller gets a failure with no data.
            var results = new Layer3TopologyResults { Outcome = ResultState.Failure };

           
            if (!String.IsNullOrEmpty(PollerSettings.Layer3PollerType))
            {
                // Each sub-poller runs with this poller's globals, settings and credentials and
                // with null as its third argument; a result of any other type becomes null through
                // the as cast and is ignored.
                var poller = PollerFactory.GetInstance().CreatePoller(PollerSettings.Layer3PollerType);
                results.Layer3Result =
                    poller.DoPoll(Globals, Settings, null, Credentials) as
                    NodeLayer3Result;
                if (results.Layer3Result != null)
                {
                    results.Outcome = results.Layer3Result.Outcome;
                    results.Error = results.Layer3Result.Error;
                }
            }

            // The route poll result becomes the object that the forward and CIDR polls merge into,
            // and its outcome replaces any outcome from the layer-3 poll above.
            if (!String.IsNullOrEmpty(PollerSettings.Layer3IpRoutePollerType))
            {
                var poller = PollerFactory.GetInstance().CreatePoller(PollerSettings.Layer3IpRoutePollerType);
                results.Layer3RouteResult = poller.DoPoll(Globals, Settings, null,
                    Credentials) as RouterPollerResult;
                if (results.Layer3RouteResult != null)
                {
                    results.Outcome = results.Layer3RouteResult.Outcome;
                    results.Error = results.Layer3RouteResult.Error;
                }
            }

            if (!String.IsNullOrEmpty(PollerSettings.Layer3IpForwardPollerType))
            {
                var poller = PollerFactory.GetInstance().CreatePoller(PollerSettings.Layer3IpForwardPollerType);
                var ipfRoute = poller.DoPoll(Globals, Settings, null,
                    Credentials) as RouterPollerResult;
                if (ipfRoute != null)
                {
                    // With no earlier route result, the forwarding result itself becomes the
                    // merged route result, so the CIDR merge below modifies this object.
                    if (results.Layer3RouteResult == null)
                    {
                        results.Layer3RouteResult = ipfRoute;
                    }
                    else if (ipfRoute.RoutingData != null && results.Layer3RouteResult.RoutingData != null && results.Layer3RouteResult.RoutingData.Length > 0 && ipfRoute.RoutingData.Length > 0)
                    {
                        results.Layer3RouteResult.RoutingData = results.Layer3RouteResult.RoutingData.Concat(ipfRoute.RoutingData).ToArray();
                    }
                    else if(ipfRoute.RoutingData != null && ipfRoute.RoutingData.Length > 0)
                    {
                        results.Layer3RouteResult.RoutingData = ipfRoute.RoutingData;
                    }

                    // A successful forwarding-table poll carries its Outcome and Error onto the
                    // merged route result.
                    if (ipfRoute.Outcome == ResultState.Success)
                    {
                        // A failed forwarding poll skips this step, so an earlier route outcome is
                        // not overwritten by that failure.
                        results.Layer3RouteResult.Outcome = ipfRoute.Outcome;
                        results.Layer3RouteResult.Error = ipfRoute.Error;
                    }

                    // Outcome and Error come from the merged route result.
                    results.Outcome = results.Layer3RouteResult.Outcome;
                    results.Error = results.Layer3RouteResult.Error;
                }
            }

            // The CIDR poll follows the same merge rules as the forwarding poll, so when route,
            // forward and CIDR polls all return rows, the merged array holds them in that order.
            if (!String.IsNullOrEmpty(PollerSettings.Layer3IpCidrPollerType))
            {
                var poller = PollerFactory.GetInstance().CreatePoller(PollerSettings.Layer3IpCidrPollerType);
                var ipCidrRoute = poller.DoPoll(Globals, Settings, null,
                    Credentials) as RouterPollerResult;
                if (ipCidrRoute != null)
                {
                    if (results.Layer3RouteResult == null)
                    {
                        results.Layer3RouteResult = ipCidrRoute;
                    }
                    else if (ipCidrRoute.RoutingData != null && results.Layer3RouteResult.RoutingData != null && results.Layer3RouteResult.RoutingData.Length > 0 && ipCidrRoute.RoutingData.Length > 0)
                    {
                        results.Layer3RouteResult.RoutingData = results.Layer3RouteResult.RoutingData.Concat(ipCidrRoute.RoutingData).ToArray();
                    }
                    else if (ipCidrRoute.RoutingData != null && ipCidrRoute.RoutingData.Length > 0)
                    {
                        results.Layer3RouteResult.RoutingData = ipCidrRoute.RoutingData;
                    }

                    if (ipCidrRoute.Outcome == ResultState.Success)
                    {
                        results.Layer3RouteResult.Outcome = ipCidrRoute.Outcome;
                        results.Layer3RouteResult.Error = ipCidrRoute.Error;
                    }

                    // As with forwarding, the overall Outcome and Error are taken from the merged
                    // route result, overriding any outcome from the layer-3 poll.
                    results.Outcome = results.Layer3RouteResult.Outcome;
                    results.Error = results.Layer3RouteResult.Error;
                }
            }

            return results;
        }

        /// <summary>
        /// Does the inventory.
        /// </summary>
        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
        {
            // The validated inventory settings are kept in the property and passed on to the
            // delegated inventory.
            InventorySettings = inventorySettings.ValidateInventorySettings<SnmpInventorySettings>();

            // Defaults to unsupported and failed, and the caller gets exactly this if the
            // delegated inventory returns something other than an InventoryPollersResult.
            var results = new InventoryPollerResult { IsSupported = false, Outcome = ResultState.Failure };

            var layer3Inventory = new Layer3TopologyInventory(); 
            var inventoryPollersResult = layer3Inventory.DoInventory(Globals, Settings, InventorySettings, Credentials) as InventoryPollersResult;

            if (inventoryPollersResult != null)
            {
                results.Outcome = inventoryPollersResult.Outcome;
                // Support needs both success and a non-empty PollerTypes list, so a successful
                // inventory that finds no poller types still reports unsupported.
                results.IsSupported = inventoryPollersResult.Outcome == ResultState.Success && inventoryPollersResult.PollerTypes.Count > 0;
                results.Error = inventoryPollersResult.Error;
            }
            
            return results;
        }

    }
}

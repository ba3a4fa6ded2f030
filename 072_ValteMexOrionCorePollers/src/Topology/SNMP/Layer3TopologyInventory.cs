/*
 * Runs four layer-3 SNMP inventory checks and merges them into one result. Each check gets the
 * same globals, settings, validated inventory settings and credentials, and they run in the order
 * the fields are declared. Poller types from every successful check are combined. The last failure
 * whose error code is neither 31002 nor 0 is remembered. The merged result is an error only when
 * such a failure exists and all four checks returned results with no poller types.
 */
using System.Collections.Generic;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Orion.Core.SharedCredentials;
using ValteMex.Orion.Core.Pollers.Topology.Results;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
    public class Layer3TopologyInventory : SnmpInventoryBase
    {
        /// <summary>
        /// The fields are internal and assignable, so code in the assembly can replace a check
        /// before DoInventory runs.
        /// </summary>
        internal IInventory layer3Inventory = new Layer3SnmpInventory();
        internal IInventory layer3IpRouteInventory = new Layer3IpRouteSnmpInventory();
        internal IInventory layer3IpForwardInventory = new Layer3IpForwardSnmpInventory();
        internal IInventory layer3IpCidrInventory = new Layer3IpCidrSnmpInventory();

        public SnmpInventorySettings InventorySettings { get; set; }

        protected override InventoryResultBase CreateResultInstance()
        {
            return new InventoryPollersResult();
        }
        
        /// <summary>
        /// InventorySettings is validated and stored before any check runs, because every check
        /// receives it.
        /// </summary>
        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
        {
            //here basic snmp settigns
            InventorySettings = SettingsHelper.ValidateInventorySettings<SnmpInventorySettings>(inventorySettings);

            // The initial Error outcome is a placeholder; the final branch always sets the
            // outcome.
            var result = new InventoryPollersResult { Outcome = ResultState.Error};
            // Later qualifying failures overwrite earlier ones. If the route and CIDR checks both
            // fail with real codes, the CIDR error is the one reported.
            ResultError error = null;

            // The as-cast yields null for a result of another type. Such a check adds no poller
            // types and makes the final error condition false.
            var layer3InventoryResult = layer3Inventory.DoInventory(Globals, Settings, InventorySettings, Credentials) as InventoryPollersResult;
            if (layer3InventoryResult != null)
            {
                if (layer3InventoryResult.Outcome == ResultState.Success)
                {
                    result.PollerTypes.AddRange(layer3InventoryResult.PollerTypes);

                }
                else if (layer3InventoryResult.Error != null && layer3InventoryResult.Error.ErrorCode != 31002 && layer3InventoryResult.Error.ErrorCode != 0)
                {
                    // Codes 31002 and 0 are skipped; 31002 is the NoSuchObject code that other
                    // pollers here treat as not supported. A failed result with a null error is
                    // skipped as well.
                    error = layer3InventoryResult.Error;
                }
            }

            var layer3IpRouteInventoryResult = layer3IpRouteInventory.DoInventory(Globals, Settings, InventorySettings, Credentials) as InventoryPollersResult;
            if (layer3IpRouteInventoryResult != null)
            {
                if (layer3IpRouteInventoryResult.Outcome == ResultState.Success)
                {
                    result.PollerTypes.AddRange(layer3IpRouteInventoryResult.PollerTypes);

                }
                else if (layer3IpRouteInventoryResult.Error != null && layer3IpRouteInventoryResult.Error.ErrorCode != 31002 && layer3IpRouteInventoryResult.Error.ErrorCode != 0)
                {
                    error = layer3IpRouteInventoryResult.Error;
                }
            }

            var layer3IpForwardInventoryResult = layer3IpForwardInventory.DoInventory(Globals, Settings, InventorySettings, Credentials) as InventoryPollersResult;
            if (layer3IpForwardInventoryResult != null)
            {
                if (layer3IpForwardInventoryResult.Outcome == ResultState.Success)
                {
                    result.PollerTypes.AddRange(layer3IpForwardInventoryResult.PollerTypes);

                }
                else if (layer3IpForwardInventoryResult.Error != null && layer3IpForwardInventoryResult.Error.ErrorCode != 31002 && layer3IpForwardInventoryResult.Error.ErrorCode != 0)
                {
                    error = layer3IpForwardInventoryResult.Error;
                }
            }

            var layer3IpCidrInventoryResult = layer3IpCidrInventory.DoInventory(Globals, Settings, InventorySettings, Credentials) as InventoryPollersResult;
            if (layer3IpCidrInventoryResult != null)
            {
                if (layer3IpCidrInventoryResult.Outcome == ResultState.Success)
                {
                    result.PollerTypes.AddRange(layer3IpCidrInventoryResult.PollerTypes);

                }
                else if (layer3IpCidrInventoryResult.Error != null && layer3IpCidrInventoryResult.Error.ErrorCode != 31002 && layer3IpCidrInventoryResult.Error.ErrorCode != 0)
                {
                    error = layer3IpCidrInventoryResult.Error;
                }
            }

            // Poller types are counted on failed results too. Example: the first check fails with
            // code 5 and the other three succeed with empty lists, so the result is Error with
            // code 5. If any check returned null or found a type, the result is Success. It is
            // also Success, with an empty list, when every failure was 31002.
            if (
                error != null && 
                layer3InventoryResult != null &&  layer3InventoryResult.PollerTypes.Count == 0 && 
                layer3IpRouteInventoryResult != null && layer3IpRouteInventoryResult.PollerTypes.Count == 0 &&
                layer3IpForwardInventoryResult != null && layer3IpForwardInventoryResult.PollerTypes.Count == 0 &&
                layer3IpCidrInventoryResult != null && layer3IpCidrInventoryResult.PollerTypes.Count == 0)
            {
                result.Outcome = ResultState.Error;
                result.Error = error;
            }
            else
            {
                result.Outcome = ResultState.Success;
            }
            
            return result;
        }  
    }
}

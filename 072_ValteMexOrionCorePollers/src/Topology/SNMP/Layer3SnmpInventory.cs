/*
 * Decides which layer-3 topology pollers an SNMP node supports by passing its single candidate,
 * Layer3IpNetToMedia, to the shared DetectSupportedPollers routine.
 */
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using System.Collections.Generic;
using ValteMex.Logging;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
    public class Layer3SnmpInventory : SnmpInventoryBase
    {
        internal List<TopologyPollerBase> DetectPollers = new List<TopologyPollerBase>()
        {
            new Layer3IpNetToMedia()
        };

        public SnmpInventorySettings InventorySettings { get; set; }

        protected override InventoryResultBase CreateResultInstance()
        {
            return new InventoryPollersResult();
        }

        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
        {
            // The settings must be SnmpInventorySettings. They are kept in the property so they
            // stay readable after the call, and each call overwrites them.
            InventorySettings = inventorySettings.ValidateInventorySettings<SnmpInventorySettings>();

            return DetectSupportedPollers(DetectPollers, InventorySettings, false);
        }
    }
}

/*
 * Inventory for layer-3 IP routing. It validates the incoming inventory settings, keeps them in a
 * public property, and hands them to the base class's supported-poller detection together with a
 * list of candidate pollers.
 */
using System.Collections.Generic;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
	public class Layer3IpRouteSnmpInventory : SnmpInventoryBase
    {
        /// <summary>
        /// An internal, mutable list, so code in the same assembly can replace or extend the
        /// candidates before DoInventory runs.
        /// </summary>
        internal List<TopologyPollerBase> DetectPollers = new List<TopologyPollerBase> { new Layer3IpRouteTable() };

        public SnmpInventorySettings InventorySettings { get; set; }

        protected override InventoryResultBase CreateResultInstance()
        {
            return new InventoryPollersResult();
        }

        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
        {
            InventorySettings = SettingsHelper.ValidateInventorySettings<SnmpInventorySettings>(inventorySettings);
            return DetectSupportedPollers(DetectPollers, InventorySettings, false);
        }
    }
}

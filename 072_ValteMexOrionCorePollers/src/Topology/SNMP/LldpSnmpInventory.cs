/*
 * Runs SNMP inventory for LLDP topology: it validates the settings as SnmpInventorySettings,
 * stores them, and asks DetectSupportedPollers which pollers in DetectPollers the node supports;
 * by default that list holds one LldpTopology.
 */
using System.Collections.Generic;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
    internal class LldpSnmpInventory : SnmpInventoryBase
    {
        
        internal List<LldpTopology> DetectPollers = new List<LldpTopology> { new LldpTopology() };

        public SnmpInventorySettings InventorySettings { get; set; }

        protected override InventoryResultBase CreateResultInstance()
        {
          return new InventoryPollersResult();
        }
 

        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
        {
            // InventorySettings is overwritten on each call, so it reflects the most recent
            // inventory run.
            InventorySettings = SettingsHelper.ValidateInventorySettings<SnmpInventorySettings>(inventorySettings);

            return DetectSupportedPollers(DetectPollers, InventorySettings, false);
        }
    }
}

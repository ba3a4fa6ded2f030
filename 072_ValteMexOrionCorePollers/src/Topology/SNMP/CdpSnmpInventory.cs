/*
 * Detects over SNMP whether the CDP topology poller is supported on a node. DoInventory first
 * validates the incoming settings into SnmpInventorySettings and stores them in InventorySettings.
 * It then hands the one-entry DetectPollers list and those settings to the base class's
 * DetectSupportedPollers and returns its result.
 */
using System.Collections.Generic;
using ValteMex.Logging;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Models.Enums;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Orion.Core.Pollers.Node.Results;
using ValteMex.Orion.Core.Pollers.Topology.Results;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
    class CdpSnmpInventory : SnmpInventoryBase
    {
        internal List<CdpTopology> DetectPollers = new List<CdpTopology>()
        {
            new CdpTopology()
        };
        
        public SnmpInventorySettings InventorySettings { get; set; }

        protected override InventoryResultBase CreateResultInstance()
        {
            return new InventoryPollersResult();
        }

        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
        {
            InventorySettings = SettingsHelper.ValidateInventorySettings<SnmpInventorySettings>(inventorySettings);

            return DetectSupportedPollers(DetectPollers, InventorySettings);
        }
    }
}

/*
 * Detects over SNMP which of four VLAN pollers a node supports. DoInventory validates the incoming
 * settings into SnmpInventorySettings and stores them in InventorySettings. It then passes
 * DetectPollers, in its listed order, with those settings to the base class's
 * DetectSupportedPollers and returns that result unchanged.
 */
using System.Collections.Generic;
using ValteMex.Orion.Core.Models.Enums;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Orion.Core.Pollers.Node.Results;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
    class VlanSnmpInventory : SnmpInventoryBase
    {
        internal List<VlansPollerBase> DetectPollers = new List<VlansPollerBase>()
        {
            new VlansJuniperExVlan(),
            new Vlans3Com(),
            new VlansDot1q(),
            new VlansVtpVlan()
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

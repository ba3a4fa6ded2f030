/*
 * Decides which port pollers apply to an SNMP node. It first requires VlanIDsInventorySettings and
 * then runs the base DetectSupportedPollers over five candidate pollers. The class has no access
 * modifier, so it is internal to its assembly.
 */
using System.Collections.Generic;

using ValteMex.Logging;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Orion.Core.Pollers.Topology.Settings;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
    /// <summary>
    /// We only create an Inventory poller to determine if we should use ports pollers at all
    /// </summary>
    class PortsSnmpInventory : SnmpInventoryBase
    {
        /// <summary>
        /// The candidates are passed to detection in exactly this order.
        /// </summary>
        internal List<PortsPollerBase> DetectPollers = new List<PortsPollerBase>()
        {
            new PortsJuniperExVlan(),
            new Ports3Com(),
            new PortsDot1dBase(),
            new PortsDot1qVlanEgressPorts(),
            new PortsDot1dBaseNoVLANs()
        };

        public VlanIDsInventorySettings InventorySettings { get; set; }

        protected override InventoryResultBase CreateResultInstance()
        {
            return new InventoryPollersResult();
        }

        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
        {
            // The validated settings are kept in a public property that is overwritten on each
            // inventory call, so it reflects only the latest run.
            InventorySettings = inventorySettings.ValidateInventorySettings<VlanIDsInventorySettings>();

            return DetectSupportedPollers(DetectPollers, InventorySettings, false);
        }
    }
}

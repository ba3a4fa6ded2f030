/*
 * Runs SNMP inventory for spanning tree topology by testing a fixed list of candidate pollers
 * against the device and returning the detection result.
 */
using System.Collections.Generic;
using ValteMex.Orion.Core.Pollers.Topology.Settings;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
    internal class StpSnmpInventory : SnmpInventoryBase
    {
        /// <summary>
        /// Holds the single candidate Layer2Dot1DStp; detection considers only the pollers in this
        /// list.
        /// </summary>
        internal List<TopologyPollerBase> detectPollers = new List<TopologyPollerBase>()
        {
            new Layer2Dot1DStp()
        };

        #region Properties

        private SnmpInventorySettings InventorySettings { get; set; }

        #endregion

        #region Inventory

        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
        {
            InventorySettings = SettingsHelper.ValidateInventorySettings<SnmpInventorySettings>(inventorySettings);
            // The settings are validated and stored before detection, which receives them together
            // with the candidate list.
            return DetectSupportedPollers<TopologyPollerBase>(detectPollers, InventorySettings, false);
        }

        protected override InventoryResultBase CreateResultInstance()
        {
            return new InventoryPollersResult();
        }
        #endregion
    }
}

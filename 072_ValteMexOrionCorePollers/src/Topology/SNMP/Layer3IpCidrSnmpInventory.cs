/*
 * An SNMP inventory that validates its settings and asks the base class which of its candidate
 * topology pollers the device supports.
 */
using System.Collections.Generic;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
    public class Layer3IpCidrSnmpInventory : SnmpInventoryBase
    {
        /// <summary>
        /// Holds the candidate pollers tested by DetectSupportedPollers; currently that is one
        /// Layer3IpCidrRoute.
        /// </summary>
        internal List<TopologyPollerBase> DetectPollers = new List<TopologyPollerBase>
                                                  {
                                                      new Layer3IpCidrRoute(),
                                                  };

        public SnmpInventorySettings InventorySettings { get; set; }

        protected override InventoryResultBase CreateResultInstance()
        {
            return new InventoryPollersResult();
        }

        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
        {
            // The settings must validate as SnmpInventorySettings before detection runs, and they
            // are kept on the instance after the call.
            this.InventorySettings = SettingsHelper.ValidateInventorySettings<SnmpInventorySettings>(inventorySettings);
            return this.DetectSupportedPollers(this.DetectPollers, this.InventorySettings, false);
        }
    }
}

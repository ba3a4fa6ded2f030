/*
 * Works out which of four layer-2 forwarding-table pollers a device supports. It passes them, in
 * list order, to DetectSupportedPollers together with the validated VLAN ID inventory settings.
 */
using System.Collections.Generic;
using ValteMex.Logging;
using ValteMex.Orion.Core.Pollers.Topology.Settings;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
	internal class Layer2SnmpInventory : SnmpInventoryBase
	{
		/// <summary>
		/// Each inventory instance builds its own set of candidate pollers.
		/// </summary>
		internal List<Layer2PollerBase> DetectPollers = new List<Layer2PollerBase>()
		{
			new Layer2Dot1qTpFdb(),
			new Layer2Dot1dTpFdb(),
			new Layer2Dot1qTpFdbNoVLANs(),
			new Layer2Dot1dTpFdbNoVLANs(),
		};

		public VlanIDsInventorySettings InventorySettings { get; set; }

		protected override InventoryResultBase CreateResultInstance()
		{
			return new InventoryPollersResult();
		}

		/// <summary>
		/// This method enumerates list of poller types and tries to get corresponding poller types
		/// </summary>
		protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
		{
			// Kept in the property so the settings stay available after the call.
			InventorySettings = SettingsHelper.ValidateInventorySettings<VlanIDsInventorySettings>(inventorySettings);

			return DetectSupportedPollers(DetectPollers, InventorySettings, false);
		}
	}
}

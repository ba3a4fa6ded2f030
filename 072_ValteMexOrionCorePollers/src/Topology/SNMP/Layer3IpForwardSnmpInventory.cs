/*
 * SNMP inventory that validates the incoming settings, keeps them in InventorySettings, and asks
 * the base to detect which entries in DetectPollers are supported. The list holds a single
 * Layer3IpForwardTable poller.
 */
using System.Collections.Generic;
using ValteMex.Logging;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
	public class Layer3IpForwardSnmpInventory : SnmpInventoryBase
	{
		#region P/I

		public SnmpInventorySettings InventorySettings { get; set; }

		#endregion

		#region Detect Pollers

		/// <summary>
		/// Any poller added to this list is checked in the same detection pass.
		/// </summary>
		internal List<TopologyPollerBase> DetectPollers = new List<TopologyPollerBase>
		{
			new Layer3IpForwardTable(),
		};

		#endregion

		#region Overrides

		protected override InventoryResultBase CreateResultInstance()
		{
			return new InventoryPollersResult();
		}

		protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
		{
			InventorySettings = SettingsHelper.ValidateInventorySettings<SnmpInventorySettings>(inventorySettings);

			return DetectSupportedPollers<TopologyPollerBase>(DetectPollers, InventorySettings, false);
		}

		#endregion
	}
}

/*
 * Base class for SNMP pollers that map switch ports to interface indexes per VLAN. Its poll and
 * inventory entry points validate the settings and store them in PollerSettings or
 * InventorySettings. They then call the abstract overloads, which derived classes implement and
 * which read those properties. GetPortMappings gives derived classes a shared way to read one SNMP
 * table into mapping items.
 */
using System;
using System.Collections.Generic;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Core.Pollers.Topology.Results;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Orion.Core.Pollers.Topology.Settings;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
	public abstract class PortsPollerBase : TopologyPollerBase, IInventory
	{
		private string pollerType;

		public override PollerDescription Description { get { return new PollerDescription { PollerType = pollerType, ResultType = typeof(NodePortsMapResult).Name }; } }

		protected VlanIDsPollerSettings PollerSettings { get; set; }
		protected VlanIDsInventorySettings InventorySettings { get; set; }

		/// <summary>
		/// Throws ArgumentNullException for an empty poller type as well as for null.
		/// </summary>
		protected PortsPollerBase(string pollerType)
		{
			if (String.IsNullOrEmpty(pollerType))
				throw new ArgumentNullException("pollerType");

			this.pollerType = pollerType;
		}

		protected override PollerResultBase CreateResultInstance()
		{
			return new NodePortsMapResult();
		}

		protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
		{
			PollerSettings = SettingsHelper.ValidatePollerSettings<VlanIDsPollerSettings>(pollerSettings);

			// Sets MaxReplies to 5 on the shared Globals before every poll, overwriting any
			// earlier value.
			Globals.MaxReplies = 5;

			return DoPoll();
		}

		protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
		{
			InventorySettings = SettingsHelper.ValidateInventorySettings<VlanIDsInventorySettings>(inventorySettings);

			return DoInventory();
		}

		/// <summary>
		/// Appends to the given list without clearing it, so calling this once per VLAN collects
		/// mappings for all VLANs in one list. A null or empty table adds nothing.
		/// </summary>
		protected void GetPortMappings(ref List<PortInterfaceMapItem> mappings, int? vlanID, string ifIndexOID, string portOID)
		{
			COID[][] table = null;
			string ifIndexCorrectedOID = SnmpHelper.CorrectMissingDotInOID(ifIndexOID);
			string portCorrectedOID = SnmpHelper.CorrectMissingDotInOID(portOID);
			table = GetTable(new string[] { ifIndexCorrectedOID, portCorrectedOID });
			if (table != null && table.Length > 0)
			{
				// The row count comes from table[0], while the interface index and port ID come
				// from table[1] and table[2]. Any missing cell is stored as 0.
				for (int x = 0; x < table[0].Length; x++)
				{
					mappings.Add(new PortInterfaceMapItem
					{
						IfIndex = table[1][x] != null ? Convert.ToInt32(table[1][x].NumberValue) : 0,
						PortID = table[2][x] != null ? Convert.ToInt32(table[2][x].NumberValue) : 0,
						VlanID = vlanID,
					});
				}
			}
		}

		protected abstract NodePortsMapResult DoPoll();
		protected abstract InventoryPollerResult DoInventory();
	}
}

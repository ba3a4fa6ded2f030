/*
 * Collects layer-2 forwarding entries over SNMP for each configured VLAN into one
 * NodeLayer2Result, and during inventory checks per-VLAN support for the port column.
 */
using System.Collections.Generic;

using ValteMex.Logging;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Core.Pollers.Topology.Results;
using ValteMex.Orion.Core.Pollers.Topology.SNMP;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
	public class Layer2Dot1dTpFdb : Layer2PollerBase
	{
		public const string PollerType = "N.Topology_Layer2.SNMP.Dot1dTpFdb";

		public Layer2Dot1dTpFdb()
			: base("N.Topology_Layer2.SNMP.Dot1dTpFdb")
		{

		}

		protected override NodeLayer2Result DoPoll()
		{
			var result = new NodeLayer2Result { Outcome = ResultState.NotSupported };
			
			List<Layer2TopologyItem> items = new List<Layer2TopologyItem>();
			// The original community or context is saved once, before InjectVlanInfo is called for
			// each VLAN.
			SaveOriginalCommunityOrContext();
			foreach (int vlan in PollerSettings.VlanIDs)
			{
				InjectVlanInfo(vlan);
				GetL2Entries(ref items, vlan, "1.3.6.1.2.1.17.4.3.1.2", "1.3.6.1.2.1.17.4.3.1.1", "1.3.6.1.2.1.17.4.3.1.3");
			}

			result.Items = items.ToArray();
			// An empty VlanIDs list, or VLANs that return no rows, leave the outcome NotSupported
			// with error 4000.
			if (result.Items.Length > 0)
				result.Outcome = ResultState.Success;
			else
				result.Error = new ResultError(4000, "No L2 entries were collected from device");

			return result;
		}

		protected override InventoryPollerResult DoInventory()
		{
			return DetectOIDSupportForVLANs("1.3.6.1.2.1.17.4.3.1.2", InventorySettings);
		}
	}
}

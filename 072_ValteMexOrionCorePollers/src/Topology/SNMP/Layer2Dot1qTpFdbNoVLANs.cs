using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Orion.Core.Pollers.Topology.Results;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
	/// <summary>
	/// Layer 2 forwarding table poller that reads the dot1q FDB entries with no VLAN context.
	/// </summary>
	public class Layer2Dot1qTpFdbNoVLANs : Layer2PollerBase
	{
		public const string PollerType = "N.Topology_Layer2.SNMP.Dot1qTpFdbNoVLANs";

		public Layer2Dot1qTpFdbNoVLANs() : base(PollerType) { }
		
		#region Layer2PollerBase implementation

		protected override NodeLayer2Result DoPoll()
		{
			var result = new NodeLayer2Result(){Outcome = ResultState.Error};
			// 1. OIDs: 
			//		Port: 1.3.6.1.2.1.17.7.1.2.2.1.2
			//		macAddress: 1.3.6.1.2.1.17.7.1.2.2.1.1
			//		macStatus: 1.3.6.1.2.1.17.7.1.2.2.1.3
			var items = new List<Layer2TopologyItem>();
			// The OIDs are passed as port, MAC address, then status, matching the order listed
			// above.
			GetL2Entries(ref items, null, "1.3.6.1.2.1.17.7.1.2.2.1.2", "1.3.6.1.2.1.17.7.1.2.2.1.1", "1.3.6.1.2.1.17.7.1.2.2.1.3");
			result.Items = items.ToArray();

			// 2. package result in NodeLayer2Result
			if (result.Items.Length > 0)
			{
				result.Outcome = ResultState.Success;
			}
			else
			{
				// An empty table is reported as error 4000 even if the device answered normally.
				result.Error = new ResultError(4000u, "No L2 entries were collected from device");
			}
			
			return result;
		}

		/// <summary>
		/// Supported only if a GetNext on the port column returns a single value still inside that
		/// column.
		/// </summary>
		protected override InventoryPollerResult DoInventory()
		{
			try
			{
				const string oid = "1.3.6.1.2.1.17.7.1.2.2.1.2";
				// if there is no Dot Symbol at the end of provided OID, then it add it
				var correctedOid = SnmpHelper.CorrectMissingDotInOID(oid);
                // NPM-57: Must use Getnexts, because some devices do not follow SNMP protocol and do not support GetResponses
				var res = GetNextOids(new List<string> { correctedOid });
				// if the response starts with the queried OID, then OID is supported
				if (res.Count == 1 && res[0].OID.StartsWith(correctedOid, StringComparison.OrdinalIgnoreCase))
				{
					return InventoryPollerResult.SupportedResult;
				}

				return InventoryPollerResult.NotSupportedResult;

			}
			catch (SnmpResponseException snmpEx)
			{
				// NoSuchObject => not supported result
				// 31002 - SNMP TRAP Error Status: NoSuchObject
				if (snmpEx.ErrorNumber == 31002)
				{
					return InventoryPollerResult.NotSupportedResult;
				}
				// Any other SNMP error propagates to the caller instead of being reported as not
				// supported.
				throw;
			}
		}
		#endregion
	}
}

/*
 * Builds a port-to-interface map annotated with 802.1Q VLAN membership. DoPoll first runs
 * PortsDot1dBaseNoVLANs for the base PortID to IfIndex mappings, then reads the egress and
 * untagged port bitmaps per VLAN. GetPortIDs decodes those bitmaps into port numbers, each with a
 * tagged or untagged flag, and DoPoll emits one item for each base mapping whose PortID is a
 * member. Base mappings that fall in no VLAN are appended unchanged. DoInventory reports support
 * only when both the port mapping and the egress ports columns answer get-next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Collections = System.Collections;
using System.Management;
using System.Security;
using System.Security.Cryptography;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Models.Enums;
using ValteMex.Orion.Core.Pollers.Topology.Results;
using ValteMex.Orion.Pollers.Framework;


namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
	public class PortsDot1qVlanEgressPorts : PortsPollerBase
	{
		public const string PollerType = "N.Topology_PortsMap.SNMP.Dot1qVlanEgressPorts";

		public PortsDot1qVlanEgressPorts()
			: base(PollerType)
		{ }

		protected override NodePortsMapResult DoPoll()
		{

			var result = new NodePortsMapResult { Outcome = ResultState.Down };

			// Get base mappings
			var dot1dBaseNoVLANs = new PortsDot1dBaseNoVLANs();
			// The base poller reuses this poller's globals, settings and credentials; if it fails,
			// this poll ends with its error and a Down outcome.
			var baseMappings = (NodePortsMapResult)dot1dBaseNoVLANs.DoPoll(Globals, Settings, PollerSettings, Credentials);

			if (baseMappings.Outcome != ResultState.Success)
			{
				result.Error = baseMappings.Error;
				return result;
			}

			var mappings = baseMappings.Map;

			// Map finalization
			List<PortInterfaceMapItem> finalMappings = new List<PortInterfaceMapItem>();

			// Get data
			Dictionary<string, COID[]> vlanTableEntries = new Dictionary<string, COID[]>();

			string[] egressPortsOids = new string[] { "1.3.6.1.2.1.17.7.1.4.2.1.4", "1.3.6.1.2.1.17.7.1.4.2.1.5" };

			COID[][] egressPortsTable = GetTable(egressPortsOids);

			// A usable table has three columns, the row OID in column 0 and the egress and
			// untagged bitmaps in 1 and 2; any other shape leaves no VLAN data, so only base
			// mappings are returned.
			if (egressPortsTable != null && egressPortsTable.Length == 3)
			{
				for (int i = 0; i < egressPortsTable[0].Length; i++)
				{
					// Keys are row OIDs, and Dictionary.Add throws if one repeats.
					vlanTableEntries.Add(egressPortsTable[0][i].OID, new COID[] { egressPortsTable[1][i], egressPortsTable[2][i] });

				}
			}

			// Group by vlanID
			IEnumerable<IGrouping<int, COID[]>> grouppedByVlanIDs = vlanTableEntries.GroupBy(p => int.Parse(p.Key.Substring(p.Key.LastIndexOf('.') + 1)),
												p => p.Value)
												.Where(q => VlansPollerBase.IsValidVlanID(q.Key));

			// Entries are grouped by the last OID part, used as the VLAN ID and kept only if
			// IsValidVlanID accepts it; only the last entry of each group is decoded.
			foreach (var vlanIdMembership in grouppedByVlanIDs)
			{
				var lastMembershipData = vlanIdMembership.Last();
                if (lastMembershipData[0] != null && lastMembershipData[1] != null && lastMembershipData[0].HexValue != null && lastMembershipData[1].HexValue != null )
				{
					// An egress bitmap made only of '0' characters has no member ports and is
					// skipped.
					if (lastMembershipData[0].HexValue.Any(ch => ch != '0'))
					{
						var portsOnVLAN = GetPortIDs(lastMembershipData[0].HexValue, lastMembershipData[1].HexValue);

						foreach (var portId in portsOnVLAN)
						{
							// Decoded ports are matched to base mappings by PortID, and ports
							// unknown to the base poller are dropped; the untagged flag picks
							// UntaggedPort, otherwise TaggedPort.
							var p = mappings.FirstOrDefault(p1 => p1.PortID == portId.Key);

							if (p != null)
							{
								finalMappings.Add(new PortInterfaceMapItem
								{
									IfIndex = p.IfIndex,
									PortID = p.PortID,
									VlanID = vlanIdMembership.Key,
									PortType = portId.Value ? VlanPortType.UntaggedPort : VlanPortType.TaggedPort
								});
							};
						}
					}
				}
			}

			// Add non-vlan mappings
			var nonVlanMappings = mappings.Where(p => !finalMappings.Exists(q => q.PortID == p.PortID || q.IfIndex == p.IfIndex));

			// A base mapping is kept only if no VLAN item shares its PortID or its IfIndex.
			finalMappings.AddRange(nonVlanMappings);

			result.Map = finalMappings.ToArray();

			// Check results
			if (result.Map.Length > 0)
			{
				result.Outcome = ResultState.Success;
			}
			else
			{
				result.Error = new ResultError(ResultErrorType.DataProcessingFailure, "No PortID to IfIndex mappings were collected from device");
			}

			return result;
		}

		protected override InventoryPollerResult DoInventory()
		{
			try
			{
				// Both OIDs go through CorrectMissingDotInOID, so the prefix checks below compare
				// against the same strings the get-next request used.
				string oidPortMapping = ValteMex.Orion.Pollers.Framework.SNMP.SnmpHelper.CorrectMissingDotInOID("1.3.6.1.2.1.17.1.4.1.2");
				string oidEgressPorts = ValteMex.Orion.Pollers.Framework.SNMP.SnmpHelper.CorrectMissingDotInOID("1.3.6.1.2.1.17.7.1.4.2.1.4");
				var oidList = GetNextOids(new List<string> { oidPortMapping, oidEgressPorts });
				// Support needs exactly two replies, each starting with its own requested OID,
				// compared case-insensitively.
				if (oidList.Count == 2
					&& oidList[0].OID.StartsWith(oidPortMapping, StringComparison.OrdinalIgnoreCase)
					&& oidList[1].OID.StartsWith(oidEgressPorts, StringComparison.OrdinalIgnoreCase))
					return InventoryPollerResult.SupportedResult;

				return InventoryPollerResult.NotSupportedResult;
			}
			catch (ValteMex.Orion.Pollers.Framework.SNMP.SnmpResponseException e)
			{
				// Error 31002 is reported as not supported; anything else propagates.
				if (e.ErrorNumber == 31002)
					return InventoryPollerResult.NotSupportedResult;
				throw;
			}
		}

		/// <summary>
		/// Each hex character covers four ports, most significant bit first, and the same position
		/// in untaggedPorts gives the untagged flags. For "C0" and "80", 'C' sets bits 8 and 4,
		/// giving ports 1 and 2; the 8 bit of '8' marks port 1 untagged; and '0' skips ports 5 to
		/// 8, giving {1: true, 2: false}.
		/// </summary>
		internal virtual Dictionary<int,bool> GetPortIDs(string allPorts, string untaggedPorts)
		{
			var result = new Dictionary<int, bool>();

			if (PollerBase.log.IsDebugEnabled)
				PollerBase.log.DebugFormat("GetPortIDs({0},{1})", allPorts, untaggedPorts);

			// A null or empty bitmap yields an empty map without reading untaggedPorts.
			if (String.IsNullOrEmpty(allPorts))
				return result;

			try
			{
				
				var i = 0;
				int portNum = 1;

				while (i < allPorts.Length)
				{
					// A '0' character adds no ports but still moves portNum on by four.
					if (allPorts[i] != '0')
					{
						var b = "0123456789ABCDEF".IndexOf(Char.ToUpper(allPorts[i]));
						// untaggedPorts is read at the same position, so it must be at least as
						// long as allPorts; any exception here is logged with the bitmap and
						// rethrown.
						var c = "0123456789ABCDEF".IndexOf(Char.ToUpper(untaggedPorts[i]));

						// Where the set bits are the specific ports that the VLAN is associated with on this port component. 
						// The most significant bit represents the lowest numbered port, 
						// and the least significant bit represents the highest numbered port.  

						// 1000
						if ((b & 8) != 0) 
							result.Add(portNum, (c & 8) != 0);

						// 0100
						if ((b & 4) != 0)
							result.Add(portNum + 1, (c & 4) != 0);
								
						// 0010
						if ((b & 2) != 0)
							result.Add(portNum + 2, (c & 2) != 0);

						// 0001
						if ((b & 1) != 0)
							result.Add(portNum + 3, (c & 1) != 0);

					}

					i++;
					portNum += 4;
				}
			}
			catch (Exception x)
			{
				PollerBase.log.ErrorFormat("GetPortIDs({0}) failed. Details: {1}", allPorts, x.Message);
				throw;
			}



			return result;

		}

	}
}

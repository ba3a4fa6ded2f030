/*
 * Discovers interfaces through the enterprise interface table under 1.3.6.1.4.1.3224.9 instead of
 * the standard interfaces table. DoInventory resets the progress counter and calls
 * IterateInterfacesTableWithProgressReport. That method walks the index column, then fetches name,
 * description, MAC, status and an inbound flow counter with one request per interface, counting
 * each interface it accepts. Every accepted interface then gets status and rediscovery pollers; a
 * traffic poller is added only where the flow counter came back. IterateInterfacesTable and
 * PollValues instead walk the table column by column into a dictionary keyed by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Logging;
using ValteMex.Net.SNMP;
using ValteMex.NPM.Common;
using ValteMex.NPM.Common.Enums;
using ValteMex.NPM.Common.Models.Discovery;
using ValteMex.NPM.Pollers.Helpers;
using ValteMex.NPM.Pollers.Interface.Discovery;
using ValteMex.NPM.Pollers.OIDs;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.NPM.Pollers.Netscreen.Discovery
{
	public class InterfacesSnmpInventory : SnmpInventoryBase, IInventoryProgress
	{
		/// <summary>
		/// This is the callback applied to one interface for one walked value. Inside this class
		/// the name Action refers to this delegate, not System.Action.
		/// </summary>
		private delegate void Action(DiscoveredInterface i, COID value);

		private static readonly Log log = new Log();

		#region Inventory overrides
		/// <summary>
		/// Progress is exposed through IInventoryProgress. The count is reset at the start of each
		/// DoInventory and rises once per accepted interface.
		/// </summary>
		public int DiscoveredElements { get; private set; }

		protected override InventoryResultBase DoInventory(InventorySettingsBase pollerSettings)
		{
			DiscoveredElements = 0;

			log.InfoFormat("Starting SNMP Inventory (Netscreen) for {0}", Settings.TargetIP);

			// The local clock is used only to log the elapsed seconds.
			var start = DateTime.Now;

			var result = new InterfacesSnmpInventoryResult();
			try
			{
				result.Interfaces = IterateInterfacesTableWithProgressReport();
			}
			catch (Exception E)
			{
				// Exceptions from the index walk other than a partial-walk failure arrive here.
				// Failures for a single interface are caught inside the walk. Rethrowing makes the
				// whole inventory fail.
				var message = string.Format("Unable to load SNMP interfaces table (Netscreen) from {0}", Settings.TargetIP);
				log.Debug(message, E);
				throw new Exception(message, E);
			}

			// Each poller is constructed only to read its PollerType name.
			var trafficPoller = new InterfaceStatusPoller().Description.PollerType;
			var recoveryPoller = new InterfaceRedicoveryPoller().Description.PollerType;

			foreach (var entry in result.Interfaces)
			{
				// These are appended after the walk, so an interface that has a traffic poller
				// lists it first.
				entry.Pollers.Add(trafficPoller);
				entry.Pollers.Add(recoveryPoller);

				log.DebugFormat("I:{0} {1} pollers discovered ({2})", entry.InterfaceIndex,
					entry.Pollers.Count(), string.Join(",", entry.Pollers.ToArray()));
			}

			log.InfoFormat("SNMP Inventory (Netscreen) for {0} finished after {1} seconds, {2} interfaces found",
				Settings.TargetIP, (DateTime.Now - start).TotalSeconds, result.Interfaces.Count());

			return result;
		}

		protected override InventoryResultBase CreateResultInstance()
		{
			return new InterfacesSnmpInventoryResult();
		}

		private List<DiscoveredInterface> IterateInterfacesTableWithProgressReport()
		{
			var trafficPoller = new InterfaceStatisticsTrafficPoller().Description.PollerType;

			// Keying by index rejects duplicate indexes. The returned list follows the
			// dictionary's enumeration order, which is not guaranteed to match the walk order.
			var interfaces = new Dictionary<int, DiscoveredInterface>();

			List<COID> interfaceIds = null;
			try
			{
				interfaceIds = GetSubTree(OIDs.NetscreenOids.nsIfIndex);
			}
			catch (SnmpSubTreeResponseException E)
			{
				log.DebugFormat("GetSubTree({0}) failed for node {1}. {3} results can be used. {2}",
					OIDs.NetscreenOids.nsIfIndex, Settings.TargetIP, E, E.PartialResult.Count);
				interfaceIds = E.PartialResult;
			}

			// A walk that returns nothing yields an empty list, not an exception.
			if (interfaceIds == null || interfaceIds.Count == 0)
			{
				return new List<DiscoveredInterface>();
			}

			foreach (var id in interfaceIds)
			{
				try
				{
					int index;
					// The index comes from the OID's last arc, not from the column's value.
					if (!InterfaceInventoryHelper.LastValueFromOID(id.OID, out index))
					{
						log.DebugFormat("Unable to parse index from \"{0}\" on node {1}. Skipping.", id.OID, Settings.TargetIP);
						continue;
					}

					// This exception is caught by the per-interface handler below, so a negative
					// index only skips this row and the walk continues.
					if (index < 0)
					{
						throw new ArgumentException("index");
					}

					// The first row for an index wins.
					if (interfaces.ContainsKey(index))
					{
						log.DebugFormat("Duplicated index {0} on node {1}. Skipping.", index, Settings.TargetIP);
						continue;
					}

					var discovered = new DiscoveredInterface
					{
						InterfaceIndex = index,
						InterfaceType = InterfaceHelper.NetScreenIfType,
						InterfaceSubType = 1,
					};

					// For index 7, the name OID becomes "1.3.6.1.4.1.3224.9.1.1.2.7".
					var suffix = index.ToString();
					var oids = new List<string>
					{
						OIDs.NetscreenOids.nsIfNameDot + suffix,
						OIDs.NetscreenOids.nsIfDescrDot + suffix,
						OIDs.NetscreenOids.nsIfMACDot + suffix,
						OIDs.NetscreenOids.nsIfStatusDot + suffix,
						OIDs.NetscreenOids.nsIfFlowInByteDot + suffix
					};

					// A failure in this request is caught below and drops only this interface.
					var values = TryGetOids(oids);
					foreach (var value in values)
					{
						if (value.OID.StartsWith(OIDs.NetscreenOids.nsIfNameDot))
						{
							discovered.InterfaceName = value.Value;
						}
						else if (value.OID.StartsWith(OIDs.NetscreenOids.nsIfDescrDot))
						{
							discovered.InterfaceAlias = value.Value;
						}
						else if (value.OID.StartsWith(OIDs.NetscreenOids.nsIfMACDot))
						{
							discovered.PhysicalAddress = value.HexValue;
						}
						else if (value.OID.StartsWith(OIDs.NetscreenOids.nsIfStatusDot))
						{
							discovered.OperStatus = (int) InterfaceHelper.NetscreenStatusToIfOperStatus((NsIfStatus) value.NumberValue);
						}
						else if (value.OID.StartsWith(OIDs.NetscreenOids.nsIfFlowInByteDot))
						{
							// Only the presence of the flow counter matters; its value is not
							// read.
							discovered.Pollers.Add(trafficPoller);
						}
					}

					// When verification is enabled and fails, the interface is neither stored nor
					// counted.
					if (ConfigSettings.InterfacesDiscovery_VerifyPolledData)
					{
						if (!InterfaceInventoryHelper.VerifyPolledData(log, discovered))
						{
							continue;
						}
					}

					interfaces[discovered.InterfaceIndex] = discovered;
					DiscoveredElements++;
				}
				catch (Exception E)
				{
					// The log shows the walked column value, which may differ from the index
					// parsed from the OID.
					log.DebugFormat("TryGetOids() failed for node {0} index {1}. {2}",
						Settings.TargetIP, id.NumberValue, E);
				}
			}

			return interfaces.Values.ToList();
		}

		/// <summary>
		/// Only the first walk creates entries, so rows in the other columns whose index was not
		/// seen in the index walk are ignored. If the index walk finds nothing, the other columns
		/// are not walked at all.
		/// </summary>
		private Dictionary<int, DiscoveredInterface> IterateInterfacesTable()
		{
			var trafficPoller = new InterfaceStatisticsTrafficPoller().Description.PollerType;

			var interfaces = new Dictionary<int, DiscoveredInterface>();

			PollValues(interfaces, OIDs.NetscreenOids.nsIfIndex, false, delegate(DiscoveredInterface i, COID value)
			{
				i.InterfaceIndex = InterfaceInventoryHelper.LastValueFromOID(value.OID);
				i.InterfaceType = InterfaceHelper.NetScreenIfType;
				i.InterfaceSubType = 1;
			});

			if (interfaces.Keys.Count == 0)
			{
				return interfaces;
			}

			PollValues(interfaces, OIDs.NetscreenOids.nsIfName, true, delegate(DiscoveredInterface i, COID value)
			{
				i.InterfaceName = value.Value;
			});

			PollValues(interfaces, OIDs.NetscreenOids.nsIfStatus, true, delegate(DiscoveredInterface i, COID value)
			{
				i.OperStatus = (int) InterfaceHelper.NetscreenStatusToIfOperStatus((NsIfStatus) value.NumberValue);
			});

			PollValues(interfaces, OIDs.NetscreenOids.nsIfMAC, true, delegate(DiscoveredInterface i, COID value)
			{
				i.PhysicalAddress = value.HexValue;
			});

			PollValues(interfaces, OIDs.NetscreenOids.nsIfDescr, true, delegate(DiscoveredInterface i, COID value)
			{
				i.InterfaceAlias = value.Value;
			});

			// at this moment we expect all interfaces to have a traffic poller
			PollValues(interfaces, OIDs.NetscreenOids.nsIfFlowInByte, true, delegate(DiscoveredInterface i, COID value)
			{
				i.Pollers.Add(trafficPoller);
			});

			return interfaces;
		}

		/// <summary>
		/// A partial walk uses the rows it received. Any other failure is logged and returns with
		/// the dictionary unchanged. When updateOnly is false, a missing index gets a fresh
		/// DiscoveredInterface before the action runs.
		/// </summary>
		private void PollValues(Dictionary<int, DiscoveredInterface> interfaces,
			string oid, bool updateOnly, Action action)
		{
			List<COID> results = null;
			try
			{
				results = GetSubTree(oid);
			}
			catch (SnmpSubTreeResponseException E)
			{
				log.DebugFormat("GetSubTree({0}) failed for node {1}. {3} results can be used. {2}",
					oid, Settings.TargetIP, E, E.PartialResult.Count);
				results = E.PartialResult;
			}
			catch (Exception E)
			{
				log.DebugFormat("GetSubTree({0}) failed for node {1}. {2}", oid, Settings.TargetIP, E);
				return;
			}

			foreach (var result in results)
			{
				int index;
				if (InterfaceInventoryHelper.LastValueFromOID(result.OID, out index))
				{
					if (!updateOnly && !interfaces.ContainsKey(index))
					{
						interfaces[index] = new DiscoveredInterface();
					}

					// This check is what limits update mode to interfaces that already exist.
					if (interfaces.ContainsKey(index) && action != null)
					{
						action(interfaces[index], result);
					}
				}
				else
				{
					// Unparseable OIDs are logged only in create mode; in update mode they are
					// skipped silently.
					if (!updateOnly)
					{
						log.DebugFormat("Skipping an interface for {0}, unable to parse OID {1}",
							Settings.TargetIP, result.OID);
					}
				}
			}
		}
		#endregion
	}
}

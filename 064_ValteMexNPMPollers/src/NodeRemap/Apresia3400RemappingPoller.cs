/*
 * Collects per-interface remapping data by walking several SNMP columns and merging them into one
 * record per interface index. Each record is then written into a remap result under an "index:0"
 * identifier. The first walk creates the records, and later walks only update records that already
 * exist, so an interface that appears only in a later column is dropped. Any walk failure aborts
 * the whole poll with a Failure result.
 */
using System;
using System.Collections.Generic;
using ValteMex.Logging;
using ValteMex.NPM.Common;
using ValteMex.NPM.Pollers.Helpers;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Net.SNMP;

namespace ValteMex.NPM.Pollers.NodeRemap
{
	public class Apresia3400RemappingPoller : SnmpPollerBase
	{
		private static PollerDescription description = new PollerDescription()
		{
			PollerType = "N.Remap.SNMP.Apresia",
			ResultType = typeof(RemapPollerResult).Name
		};

		/// <summary>
		/// Callback that copies one polled row's value into the matching interface record.
		/// </summary>
		protected delegate void ModifyInterfaceInfo(InterfaceRemapInfo i, COID value);

		protected override PollerResultBase CreateResultInstance()
		{
			return new RemapPollerResult();
		}

		public override PollerDescription Description
		{
			get { return description; }
		}

		protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
		{
			RemapPollerResult result = new RemapPollerResult();
			var interfaces = new Dictionary<int, InterfaceRemapInfo>();

			try
			{
				// This is the only walk with updateOnly false, so it decides which interfaces
				// exist. Its callback stores the index parsed from the row OID. It walks the same
				// subtree that the last walk reads as the interface type.
				PollSubtree(interfaces, "1.3.6.1.2.1.2.2.1.3", false, delegate(InterfaceRemapInfo i, COID value)
				{
					i.IfIndex = InterfaceInventoryHelper.LastValueFromOID(value.OID);
				});

				PollSubtree(interfaces, "1.3.6.1.2.1.2.2.1.2", true, delegate(InterfaceRemapInfo i, COID value)
				{
					i.IfDescr = value.Value;
				});

				PollSubtree(interfaces, "1.3.6.1.2.1.31.1.1.1.1", true, delegate(InterfaceRemapInfo i, COID value)
				{
					i.IfName = value.Value;
				});

				PollSubtree(interfaces, "1.3.6.1.2.1.2.2.1.6", true, delegate(InterfaceRemapInfo i, COID value)
				{
					string hexAddress = value.HexValue;
					if (hexAddress.Length <= 50) // Field limit is 50 chars. Ignore anything longer.
						i.IfPhysAddress = hexAddress;
				});

				PollSubtree(interfaces, "1.3.6.1.2.1.2.2.1.3", true, delegate(InterfaceRemapInfo i, COID value)
				{
					i.IfType = (int)value.NumberValue;
				});
			}
			catch (Exception ex)
			{
				log.Debug("Remapping poll failed - device may not be responding.", ex);
				result.Outcome = ResultState.Failure;
				return result;
			}

			foreach (var iface in interfaces.Values)
			{
				// Sub type 0 is fixed for every interface here, so interface 7 is published under
				// "7:0".
				iface.IfSubType = 0;
				string identifier = RemapHelper.InterfaceIdentifier(iface.IfIndex, iface.IfSubType);

				result.SetProperty(identifier, "IfIndex", iface.IfIndex.ToString());
				result.SetProperty(identifier, "IfName", iface.IfName);
				result.SetProperty(identifier, "IfDescr", iface.IfDescr);
				result.SetProperty(identifier, "IfPhysAddress", iface.IfPhysAddress);
				result.SetProperty(identifier, "IfType", iface.IfType);
				result.SetProperty(identifier, "IfSubType", iface.IfSubType);
			}

			result.Outcome = ResultState.Success;
			return result;
		}

		/// <summary>
		/// Walks one subtree and hands each row to action for the interface whose index is the last
		/// OID component; for example, row "1.3.6.1.2.1.2.2.1.2.7" goes to interface 7.
		/// </summary>
		protected void PollSubtree(Dictionary<int, InterfaceRemapInfo> interfaces, string oid, bool updateOnly, ModifyInterfaceInfo action)
		{
			// An update-only walk with no records could change nothing, so the network request is
			// skipped.
			if (updateOnly && interfaces.Count < 1)
			{
				log.Debug("No interfaces to update, skipping the actual poll.");
				return;
			}

			List<COID> values = null;

			try
			{
				values = GetSubTree(oid);
			}
			catch (Exception ex)
			{
				log.DebugFormat("GetSubTree({0}) failed for node {1}. {2}", oid, this.Settings.TargetIP, ex);
				// Rethrown so the catch in DoPoll turns it into a Failure result.
				throw;
			}

			foreach (COID row in values)
			{
				int ifIndex;

				if (InterfaceInventoryHelper.LastValueFromOID(row.OID, out ifIndex))
				{
					// Only a creating walk adds records; an update walk silently ignores rows for
					// unknown indexes.
					if (!updateOnly && !interfaces.ContainsKey(ifIndex))
						interfaces[ifIndex] = new InterfaceRemapInfo();

					if (interfaces.ContainsKey(ifIndex) && action != null)
						action(interfaces[ifIndex], row);
				}
				else if (!updateOnly)
				{
					// Parse failures are logged only on the creating walk, where they mean an
					// interface gets no record.
					log.DebugFormat("Skipping an interface for {0}, unable to parse OID {1}", this.Settings.TargetIP, row.OID);
				}
			}
		}
	}
}

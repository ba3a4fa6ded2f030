/*
 * Builds the list of interface indexes by walking the ifType column of the standard interfaces
 * table and taking the last arc of each returned OID as the index. If the walk breaks off, the
 * rows already received are used. Rows whose OID does not end in a parseable integer are logged
 * and skipped.
 */
using System;
using System.Collections.Generic;
using ValteMex.Logging;
using ValteMex.Net.SNMP;
using ValteMex.NPM.Pollers.Helpers;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.NPM.Pollers.Interface.Discovery
{
	public class Apresia3400InterfacesSnmpInventory : InterfacesSnmpInventory
	{
		private static readonly Log log = new Log();

		#region Inventory overrides
		protected override List<int> DiscoverInterfaceIndexes()
		{
			List<COID> interfaceTypes = null;

			try
			{
				interfaceTypes = GetSubTree("1.3.6.1.2.1.2.2.1.3");
			}
			catch (SnmpSubTreeResponseException E)
			{
				log.DebugFormat("GetSubTree({0}) failed for node {1}. {3} results can be used. {2}",
					"1.3.6.1.2.1.2.2.1.3", Settings.TargetIP, E, E.PartialResult.Count);
				interfaceTypes = E.PartialResult;
			}

			var ifIndexes = new List<int>();
			foreach (var entry in interfaceTypes)
			{
				int ifIndex;
				if (!InterfaceInventoryHelper.LastValueFromOID(entry.OID, out ifIndex))
				{
					log.DebugFormat("Unable to parse index from \"{0}\" on node {1}. Skipping.",
						entry.OID, Settings.TargetIP);
					continue;
				}

				// No duplicate check is made, so the list keeps the walk's order and content.
				ifIndexes.Add(ifIndex);
			}

			return ifIndexes;
		}
		#endregion
	}
}

/*
 * Sums RAM from the standard Host Resources storage table. It walks the hrStorageType column, and
 * for each row whose type matches one of the listed values it fetches that row's allocation unit,
 * size and used counts. It adds size times unit and used times unit to a running result. The
 * result is successful if at least one row matched; otherwise it is FailedWithRetry and an error
 * is logged. Inventory rejects two specific sysObjectIDs and treats SNMP error 31002 as
 * unsupported; otherwise support depends on whether a real poll succeeds.
 */
using System;
using System.Collections.Generic;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
	public class MemoryHrStorage : SingleMemoryPollerBase
	{
		public const string PollerType = "N.Memory.SNMP.HrStorage";
		public MemoryHrStorage() : base(PollerType) { }

		protected override PollerResultBase DoPoll()
		{
			LogPoll();

			// Starts at zero because HandleRegularVolume adds to these totals for each matching
			// row.
			var result = new BasicMemoryResult
					{
						Outcome = ResultState.FailedWithRetry,
						TotalMemory = 0,
						UsedMemory = 0
					};

			var list = GetSubTree("1.3.6.1.2.1.25.2.3.1.2.");
			bool ret = false;
			foreach (COID oid in list)
			{
				switch (oid.Value)
				{
					case "1.3.6.1.2.1.25.2.1.2":
					case "1.3.6.1.4.1.23.2.27.2.1.3.":
					case "1.3.6.1.4.1.23.2.27.2.1.6.":
					case "1.3.6.1.4.1.23.2.27.2.1.4.":
					case "1.3.6.1.4.1.23.2.27.2.1.5.":
					case "1.3.6.1.4.1.23.2.27.2.1.7.":
					case "1.3.6.1.4.1.23.2.27.2.1.8.":
						// The row index is the last OID segment, e.g. "1.3.6.1.2.1.25.2.3.1.2.7"
						// gives 7; int.Parse throws if that segment is not numeric.
						int index = int.Parse(oid.OID.Substring(oid.OID.LastIndexOf('.') + 1));
						ret = true;
						HandleRegularVolume(index, result);
						break;
					default:
						break;
				}
			}

			if (ret)
			{
				result.Outcome = ResultState.Successful;
				return result;
			}

			result.Outcome = ResultState.FailedWithRetry;

			log.ErrorFormat("{0} on IP: {1} - No RAM volume found", PollerType, Settings.TargetIP);

			return result;
		}

		/// <summary>
		/// Reads allocation units (.4), size (.5) and used (.6) for one row; the result list keeps
		/// the request order, so index 0 is the unit and index 1 the size.
		/// </summary>
		private void HandleRegularVolume(int volumeIndex, BasicMemoryResult result)
		{
			var oidsSubset = GetOids(new List<string>
				{
					"1.3.6.1.2.1.25.2.3.1.4." + volumeIndex,
					"1.3.6.1.2.1.25.2.3.1.5." + volumeIndex,
					"1.3.6.1.2.1.25.2.3.1.6." + volumeIndex
				});
			var size = (long)oidsSubset[1].NumberValue;
			var unit = (long)oidsSubset[0].NumberValue;
			var used = (long)oidsSubset[2].NumberValue;
			var toAdd = (long)Math.Pow(2, 31);
			// A negative value is treated as a signed 32-bit wrap and turned back into its
			// unsigned value: 2^31 - |size| + 2^31 equals 2^32 + size, so -1 becomes 4294967295
			// before it is multiplied by the unit.
			if (size < 0)
			{
				result.TotalMemory += (toAdd - Math.Abs(size) + toAdd) * unit;
			}
			else
			{
				result.TotalMemory += size * unit;
			}

			if (used < 0)
			{
				result.UsedMemory += (toAdd - Math.Abs(used) + toAdd) * unit;
			}
			else
			{
				result.UsedMemory += used * unit;
			}
		}

		protected override InventoryPollerResult DoInventory()
		{
            try
            {
			    // Both identifiers are compared after passing through CorrectMissingDotInOID,
			    // against forms that end with a dot.
			    if (SnmpHelper.CorrectMissingDotInOID(InventorySettings.SysObjectID).Equals("1.3.6.1.4.1.9.1.710.", StringComparison.OrdinalIgnoreCase))
			    {
				    return InventoryPollerResult.NotSupportedResult;
			    }
                if (SnmpHelper.CorrectMissingDotInOID(InventorySettings.SysObjectID).Equals("1.3.6.1.4.1.8072.3.2.15.", StringComparison.OrdinalIgnoreCase))
                {
                    // AIX broken object -> no poll
                    return InventoryPollerResult.NotSupportedResult;
                }
			    // Inventory runs a full poll, so it costs the same SNMP traffic as a normal poll.
			    var result = DoPoll(null);

			    var supported = result.Outcome == ResultState.Successful;
			    return supported ? InventoryPollerResult.SupportedResult : InventoryPollerResult.NotSupportedResult;
            }
		    catch (SnmpResponseException ex)
		    {
		        // Other SNMP errors propagate to the caller.
		        if (ex.ErrorNumber == 31002)
		        {
		            // MIB properties not possible to retrieve
		            return InventoryPollerResult.NotSupportedResult;
		        }
		        throw;
		    }
		}
	}
}

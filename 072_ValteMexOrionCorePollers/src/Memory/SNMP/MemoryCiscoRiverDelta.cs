/*
 * Polls memory over SNMP by walking two vendor subtrees, summing every value under the total
 * subtree and every value under the used subtree, and returns the sums as a basic memory result.
 * The inventory check asks for the next OID after the total prefix and accepts the device only if
 * that OID still lies inside the subtree.
 */
using System;
using System.Collections.Generic;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
	public class MemoryCiscoRiverDelta : MemoryPollerBase
	{
		public const string PollerType = "N.Memory.SNMP.CiscoRiverDelta";

		private const string TotalMemoryOid = "1.3.6.1.4.1.4981.1.20.1.1.1.4.";
		private const string UsedMemoryOid = "1.3.6.1.4.1.4981.1.20.1.1.1.5.";

		public override PollerDescription Description
		{
			get
			{
				return new PollerDescription
				{
					PollerType = PollerType,
                    ResultType = typeof(BasicMemoryResult).Name
				};
			}
		}
		
        protected override PollerResultBase CreateResultInstance()
        {
            return new BasicMemoryResult();
        }

		protected override PollerResultBase DoPoll()
		{
			LogPoll();

			// The sums are built in decimal and converted to double only when the result is built.
			decimal total = new decimal(0), used = new decimal(0);

			// This walk sits outside the try, so a failure while reading the total subtree
			// propagates out of DoPoll.
			List<COID> results = GetSubTree(TotalMemoryOid);

			foreach (var r in results)
				total += r.NumberValue;

			// Used memory is optional. An SNMP response error is swallowed silently, and any other
			// exception is logged. In both cases used keeps whatever had been summed before the
			// failure, or zero if nothing had been summed.
			try
			{
				results = GetSubTree(UsedMemoryOid);
				foreach (var r in results)
					used += r.NumberValue;
			}
			catch (SnmpResponseException)
			{
				// Will not always be supported
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}

			// The outcome is Success even when used could not be read. For example, a total of
			// 1024 with a failed used walk gives TotalMemory 1024 and UsedMemory 0.
			return new BasicMemoryResult
			{
				Outcome = ResultState.Success,
				TotalMemory = (double)total,
				UsedMemory = (double)used
			};
		}

		protected override InventoryPollerResult DoInventory()
		{
			try
			{
				var resultList = GetNextOids(new List<string> { TotalMemoryOid });
				// Exactly one returned OID beginning with the total prefix (compared
				// case-insensitively) shows that the table has at least one row. An OID from
				// beyond the prefix means the table has no rows here.
				if (resultList.Count == 1 && resultList[0].OID.StartsWith(TotalMemoryOid, StringComparison.OrdinalIgnoreCase))
                {
                    return InventoryPollerResult.SupportedResult;
                }
                return InventoryPollerResult.NotSupportedResult;
			}
            catch (SnmpResponseException exception)
            {
                // Error 31002 means not supported. Other SNMP errors are rethrown, and
                // MemoryPollerBase's public DoInventory turns them into an inconclusive result.
                if (exception.ErrorNumber == 31002u)
                {
                    return InventoryPollerResult.NotSupportedResult;
                }
                throw;
            }
		}
	}
}

/*
 * Reads two memory values over SNMP in one request and reports them as a BasicMemoryResult,
 * deriving the total from their sum.
 */
using System;
using ValteMex.Logging;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Pollers.Framework;
using System.Collections.Generic;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
	public class MemoryHuaweiH3cRouter : SingleMemoryPollerBase
	{
		public const string PollerType = "N.Memory.SNMP.HuaweiH3CRouter";

		public MemoryHuaweiH3cRouter()
			: base(PollerType)
		{
		}

		protected override PollerResultBase DoPoll()
		{
			LogPoll();		

			// The two values are read back by index 0 and 1, so both must be returned in request
			// order.
			List<COID> ret = GetOids(new List<string> { "1.3.6.1.4.1.2011.2.2.5.1.0", "1.3.6.1.4.1.2011.2.2.5.2.0" });

			// order by OID
			double usedMemory = RecomputeTotalMemory((double)ret[0].NumberValue);
			double freeMemory = RecomputeFreeMemory((double)ret[1].NumberValue);

			// Recompute
			double totalMemory = usedMemory + freeMemory;
				
			// The first value, after RecomputeTotalMemory, is used as used memory and the second,
			// after RecomputeFreeMemory, as free: used 300 and free 700 give a total of 1000.
			BasicMemoryResult memory = new BasicMemoryResult
			{
				Outcome = ResultState.Success,
				TotalMemory = totalMemory,
				UsedMemory = usedMemory
			};

			return memory;
		}
	}
}

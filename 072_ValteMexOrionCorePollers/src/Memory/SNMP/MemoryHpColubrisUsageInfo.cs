/*
 * Reads four scalar SNMP values in one request, scales each one by 128, and derives used memory as
 * total minus free, free buffers and socket usage. A total below 0.1 is reported as an
 * inconclusive failure with error 31002 and -2 for both memory values.
 */
using System;
using System.Collections.Generic;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
	public class MemoryHpColubrisUsageInfo : MemoryPollerBase
	{
		public const string PollerType = "N.Memory.SNMP.HpColubrisUsageInfo";

		public override PollerDescription Description
		{
			get
			{
				return new PollerDescription
				{
					PollerType = PollerType,
                    ResultType = typeof (BasicMemoryResult).Name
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

			// Any requested value that is absent from the reply leaves its variable at zero.
			List<COID> oids = TryGetOids(new List<string>(4) { "1.3.6.1.4.1.8744.5.21.1.1.9.0", "1.3.6.1.4.1.8744.5.21.1.1.10.0", "1.3.6.1.4.1.8744.5.21.1.1.11.0", "1.3.6.1.4.1.8744.5.21.1.1.12.0" });
			double totalMemory = 0d;
			double free = 0d;
			double freeBuffers = 0d;
			double usedSockets = 0d;

			foreach (COID oid in oids)
			{
				// Values are matched by the prefix of their OID, so the order of the reply does
				// not matter.
				if (oid.OID.StartsWith("1.3.6.1.4.1.8744.5.21.1.1.9.0"))
					totalMemory = RecomputeToBytes((double)oid.NumberValue);
				else if (oid.OID.StartsWith("1.3.6.1.4.1.8744.5.21.1.1.10.0"))
					free = RecomputeToBytes((double)oid.NumberValue);
				else if (oid.OID.StartsWith("1.3.6.1.4.1.8744.5.21.1.1.11.0"))
					freeBuffers = RecomputeToBytes((double)oid.NumberValue);
				else if (oid.OID.StartsWith("1.3.6.1.4.1.8744.5.21.1.1.12.0"))
					usedSockets = RecomputeToBytes((double)oid.NumberValue);
			}
			// A zero or missing total is reported as unsupported rather than computed. Because the
			// outcome is not Success, the default inventory probe in MemoryPollerBase also reports
			// the poller as not supported.
			if (totalMemory < 0.1)
				return new BasicMemoryResult
				{
					Outcome = ResultState.InconclusiveFailure,
					TotalMemory = -2d,
					UsedMemory = -2d,
					Error = new ResultError(31002u, "COLUBRIS-USAGE-INFORMATION-MIB is not supported")
				};
			else
			{
				// For example, raw values 1000, 300, 100 and 50 scale to 128000, 38400, 12800 and
				// 6400, giving 128000 - 38400 - 12800 - 6400 = 70400 used.
				var usedMemoryCorrected = totalMemory - free - freeBuffers - usedSockets;
				return new BasicMemoryResult
				{
					Outcome = ResultState.Success,
					TotalMemory = totalMemory,
					UsedMemory = usedMemoryCorrected
				}; // Return results
			}
		}

		/// <summary>
		/// Multiplies a raw value by 128; for example, 8 becomes 1024.
		/// </summary>
		double RecomputeToBytes(double value)
		{
			return value * 128d;
		}
	}
}

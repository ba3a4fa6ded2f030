/*
 * Polls six 64-bit ifXTable counters for one interface: inbound and outbound octets, unicast
 * packets and multicast packets. Each column OID gets the interface index appended, and all six
 * are fetched in one request. Each returned value is copied into a named property of a statistics
 * result. A failed request returns a Failed result that carries only the index. Otherwise the
 * outcome stays Done, the finish time is stamped, and the values are mapped.
 */
using System;
using System.Collections.Generic;
using ValteMex.Logging;
using ValteMex.Net.SNMP;
using ValteMex.NPM.Pollers.OIDs;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.NPM.Pollers.Interface
{
	public class InterfaceStatisticsTraffic64bPoller : SnmpPollerBase
	{
		private static PollerDescription description = new PollerDescription
		{
			PollerType = "I.StatisticsTraffic64.SNMP.IfXTable",
			ResultType = typeof (NPMPollerResult).Name,
		};

		public override PollerDescription Description
		{
			get { return description; }
		}

		protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
		{
			// This cast throws InvalidCastException if another settings type is passed in, so
			// callers must supply an NPMPollerSetting.
			var setting = (NPMPollerSetting)pollerSettings;

			var result = new NPMPollerStatisticsResult
			{
				Outcome = ResultState.Done,
				Index = setting.InterfaceIndex,
				Counter64 = true,
			};

			// For interface index 3, the first OID requested becomes "1.3.6.1.2.1.31.1.1.1.6.3".
			var suffix = setting.InterfaceIndex.ToString();

			List<COID> coids;
			try
			{
				coids = TryGetOids(new List<string>
				{
					"1.3.6.1.2.1.31.1.1.1.6." + suffix,
					"1.3.6.1.2.1.31.1.1.1.7." + suffix,
					"1.3.6.1.2.1.31.1.1.1.8." + suffix,
					"1.3.6.1.2.1.31.1.1.1.10." + suffix,
					"1.3.6.1.2.1.31.1.1.1.11." + suffix,
					"1.3.6.1.2.1.31.1.1.1.12." + suffix,
				});
			}
			catch (Exception E)
			{
				log.DebugFormat("TryGetOids failed for {0} poller and index {1}. {2}",
					Description.PollerType, suffix, E);
				// The early return leaves PollingFinished unset and all counter properties empty.
				result.Outcome = ResultState.Failed;
				return result;
			}

			// The finish time is stamped once the response has arrived and before any value is
			// mapped.
			result.PollingFinished = DateTime.UtcNow;

			foreach (var coid in coids)
			{
				// The trailing dot makes each prefix match one column number exactly. Any returned
				// OID that matches none of the six is ignored. A counter the device did not return
				// leaves its property unset.
				if (coid.OID.StartsWith("1.3.6.1.2.1.31.1.1.1.6."))
				{
					result.SetProperty("InTotalBytes",
						(UInt64)coid.NumberValue);
				}
				else if (coid.OID.StartsWith("1.3.6.1.2.1.31.1.1.1.7."))
				{
					result.SetProperty("InUniCastPackets",
						(UInt64)coid.NumberValue);
				}
				else if (coid.OID.StartsWith("1.3.6.1.2.1.31.1.1.1.8."))
				{
					result.SetProperty("InMultiCastPackets",
						(UInt64)coid.NumberValue);
				}
				else if (coid.OID.StartsWith("1.3.6.1.2.1.31.1.1.1.10."))
				{
					result.SetProperty("OutTotalBytes",
						(UInt64)coid.NumberValue);
				}
				else if (coid.OID.StartsWith("1.3.6.1.2.1.31.1.1.1.11."))
				{
					result.SetProperty("OutUniCastPackets",
						(UInt64)coid.NumberValue);
				}
				else if (coid.OID.StartsWith("1.3.6.1.2.1.31.1.1.1.12."))
				{
					result.SetProperty("OutMultiCastPackets",
						(UInt64)coid.NumberValue);
				}
			}

			return result;
		}

		protected override PollerResultBase CreateResultInstance()
		{
			return new NPMPollerResult();
		}
	}
}

/*
 * Polls four 32-bit counters for a single interface from the standard ifTable: in-discards,
 * in-errors, out-discards and out-errors. The interface index from the settings is appended to
 * each column OID. A failed fetch yields a Failure result instead of an exception. Each returned
 * value is matched back to its counter by OID prefix and stored as a named property on a
 * statistics result.
 */
using System;
using System.Collections.Generic;
using ValteMex.Logging;
using ValteMex.NPM.UCS;
using ValteMex.Net.SNMP;
using ValteMex.NPM.Common;
using ValteMex.NPM.Common.Models.Discovery;
using ValteMex.NPM.Pollers.Helpers;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.NPM.Pollers.Interface
{
	public class InterfaceStatisticsErrorsPoller : SnmpPollerBase
	{
	    private static PollerDescription description = new PollerDescription()
	    {
	        PollerType = "I.StatisticsErrors32.SNMP.IfTable",
	        ResultType = typeof (NPMPollerResult).Name
	    };
        
        protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
	    {
	        // The cast throws if the framework passes settings of another type.
	        NPMPollerSetting pollerSetting = (NPMPollerSetting)pollerSettings;

	        NPMPollerStatisticsResult result = new NPMPollerStatisticsResult()
	            {
	                Outcome = ResultState.Success,
	                Index = pollerSetting.InterfaceIndex
	            };
	        
	        // Marks the counters as 32-bit values, matching the poller type name.
	        result.Counter64 = false;
	        var interfaceIndex = pollerSetting.InterfaceIndex.ToString();
            List<COID> values = new List<COID>();

            // get results
	        try
	        {
	            values = this.TryGetOids(new List<string>()
	                {
	                    "1.3.6.1.2.1.2.2.1.13." + interfaceIndex, // InDiscardsIndex
	                    "1.3.6.1.2.1.2.2.1.14." + interfaceIndex, // InErrorsIndex
	                    "1.3.6.1.2.1.2.2.1.19." + interfaceIndex, // OutDiscardsIndex
	                    "1.3.6.1.2.1.2.2.1.20." + interfaceIndex, // OutErrorsIndex
	                });
	        }
            catch( Exception ex )
	        {
	            // The exception is logged and swallowed, so the caller sees only the Failure
	            // outcome.
	            log.DebugFormat("TryGetOids failed for {0} poller and index {1}. {2}", description.PollerType, interfaceIndex, ex);
	            result.Outcome = ResultState.Failure;
	            return result;
	        }
	        
	        // The finish time is stamped only on the path where the fetch succeeded.
	        result.PollingFinished = DateTime.UtcNow;

            // process results
	        foreach (var value in values)
	        {
	            // Each prefix ends with a dot, so column 13 cannot also match a longer column such
	            // as 130. A value whose OID matches none of the four prefixes is ignored, and a
	            // counter absent from values is simply not set.
	            if (value.OID.StartsWith("1.3.6.1.2.1.2.2.1.13."))
	                result.SetProperty("InDiscards", (ulong) value.NumberValue);
                else if (value.OID.StartsWith("1.3.6.1.2.1.2.2.1.14."))
	                result.SetProperty("InErrors", (ulong) value.NumberValue);
                else if (value.OID.StartsWith("1.3.6.1.2.1.2.2.1.19."))
	                result.SetProperty("OutDiscards", (ulong) value.NumberValue);
                else if (value.OID.StartsWith("1.3.6.1.2.1.2.2.1.20."))
	                result.SetProperty("OutErrors", (ulong) value.NumberValue);
	        }

	        return result;
	    }

	    public override PollerDescription Description
		{
		    get { return description; }
		}

		protected override PollerResultBase CreateResultInstance()
		{
			return new NPMPollerResult();
		}
	}
}

/*
 * Reads memory figures over SNMP and turns them into a BasicMemoryResult. It fetches three OID
 * values in one request, takes the first as percent utilized and the second as total memory, and
 * uses the third as a fallback when the total is negative. Used memory is derived from the
 * percentage. Description and CreateResultInstance both name BasicMemoryResult, so the declared
 * result type matches what DoPoll returns.
 */
using System;
using System.Collections.Generic;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Logging;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Common;
using ValteMex.Orion.Core.Pollers;
using ValteMex.Orion.Core.Pollers.Memory;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
	/// <summary>
	/// Class implements memory usage poller for juniper ERX routers
	/// </summary>
	public class MemoryJuniperERX : MemoryPollerBase
	{
        /// <summary>
        /// The poller type
        /// </summary>
        public const string PollerType = "N.Memory.SNMP.JuniperERX";

        #region SnmpPollerBase implemenation

		/// <summary>
		/// Handles the actual polling
		/// </summary>
        protected override PollerResultBase DoPoll()
		{
			LogPoll();

			double totalMemory = 0;
            double percentUtilized = 0;

			var oids = GetOids(new List<string>{ 
				"1.3.6.1.4.1.4874.2.2.2.1.1.3.0",
				"1.3.6.1.4.1.4874.2.2.2.1.1.4.0",
				"1.3.6.1.4.1.4874.2.2.2.1.1.23.0",
			});

			// Values are read by position in the list above, so reordering the OIDs changes which
			// value is treated as the percentage and which as the total.
			percentUtilized = Convert.ToDouble(oids[0].NumberValue);
			totalMemory = Convert.ToDouble(oids[1].NumberValue);

			if (totalMemory < 0)
			{
				// A negative total switches to the third value scaled by 1024. For example, 512
				// becomes 524288.
				totalMemory = Convert.ToDouble(oids[2].NumberValue) * 1024;
			}

		    // The used figure is computed in double arithmetic. For example, 40 percent of a 1000
		    // total gives 40 / 100 * 1000 = 400, with no integer truncation.
		    BasicMemoryResult result = new BasicMemoryResult
	        {
                Outcome = ResultState.Success,
	            TotalMemory = totalMemory,
	            UsedMemory = Convert.ToDouble(percentUtilized) / 100 * totalMemory
	        };

	        return result;
		}

        #endregion //SnmpPollerBase implemenation

        #region PollerBase implemenation

        /// <summary>
        /// Gets the description.
        /// </summary>
        public override PollerDescription Description
        {
            get
            {
				return new PollerDescription { PollerType = PollerType, ResultType = typeof(BasicMemoryResult).Name };
            }
        }

        #endregion //PollerBase implemenation

        protected override PollerResultBase CreateResultInstance()
        {
            return new BasicMemoryResult();
        }
    }
}

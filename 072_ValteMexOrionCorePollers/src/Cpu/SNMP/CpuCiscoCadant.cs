/*
 * Reads one CPU load percentage over SNMP from two pairs of device-specific values, each pair
 * holding a total and a free amount. DoPoll tries the first pair and then the second, passing each
 * to ResolveResult, which fills the shared result and reports whether that pair could be used.
 * When the settings ask for SNMPv1, they are replaced by a clone set to SNMP2c before any request
 * is made.
 */
using System.Collections.Generic;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Models.Credentials;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
    public class CpuCiscoCadant : CpuPollerBase
    {
        public const string PollerType = "N.Cpu.SNMP.CiscoCadant";

        public override PollerDescription Description
        {
            get
            {
                return new PollerDescription
                {
                    PollerType = PollerType,
                    ResultType = typeof(MultiCoreCpuLoadResult).Name
                };
            }
        }

        protected override PollerResultBase CreateResultInstance()
        {
            return new MultiCoreCpuLoadResult();
        }

        protected override PollerResultBase DoPoll()
        {
            LogPoll();

            if (Settings.ProtocolVersion == SNMPVersion.SNMP1)
            {
                Settings = (SnmpSettings)Settings.Clone();
                Settings.ProtocolVersion = SNMPVersion.SNMP2c;
            }

            // Starts as NotSupported; ResolveResult overwrites the outcome only when a pair has a
            // positive total.
            var result = new MultiCoreCpuLoadResult { Outcome = ResultState.NotSupported };

            try
            {
                List<COID> firstOids = GetOids(new List<string> { "1.3.6.1.4.1.4998.1.1.5.3.1.1.1.2.20", "1.3.6.1.4.1.4998.1.1.5.3.1.1.1.4.20" });
                if (ResolveResult(firstOids, ref result))
                {
                    return result;
                }
            }
            catch (SnmpResponseException ex)
            {
                // Error 31040 is rethrown; any other SNMP response error on the first pair falls
                // through to the second pair.
                if (ex.ErrorNumber == 31040)
                {
                    throw;
                }
            }

            List<COID> secondOids = GetOids(new List<string> { "1.3.6.1.4.1.4998.1.1.5.3.1.1.1.2.21", "1.3.6.1.4.1.4998.1.1.5.3.1.1.1.4.21" });
            if (ResolveResult(secondOids, ref result))
            {
                return result;
            }

            // Neither pair had a positive total, so a load of -2 is recorded and the outcome is
            // still set to Success.
            result.CpuLoad.Add(-2);
            result.Outcome = ResultState.Success;
            return result;
        }

        /// <summary>
        /// Expects at least two values, with total at index 0 and free at index 1. Load is 100 ×
        /// (total − free) / total in decimal, truncated by the int cast: total 300 and free 100
        /// give 66.67, stored as 66. A zero or negative total returns false and leaves result
        /// untouched, which also keeps the division from running with a zero divisor.
        /// </summary>
        public bool ResolveResult(List<COID> oids, ref MultiCoreCpuLoadResult result)
        {
            decimal total = oids[0].NumberValue;
            decimal free = oids[1].NumberValue;

            if (total <= 0)
            {
                return false;
            }

            int load = (int)(100 * (total - free) / total);
            result.CpuLoad.Add(load);
            result.Outcome = ResultState.Success;
            return true;
        }
    }
}

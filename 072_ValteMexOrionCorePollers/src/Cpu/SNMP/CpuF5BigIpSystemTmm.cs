/*
 * Reads three SNMP values in one request and copies them, by position, into a result holding
 * total, idle and sleep cycle counts. Outcome is set to Success once all three values have been
 * assigned. A static description ties the poller type string to the result type that
 * CreateResultInstance builds.
 */
using System;
using System.Collections.Generic;

using ValteMex.Net.SNMP;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
    public class CpuF5BigIpSystemTmm : CpuPollerBase
    {
        public const string PollerType = "N.Cpu.SNMP.F5BigIpSystemTmm";

        #region Poller overrides

        protected override PollerResultBase CreateResultInstance()
        {
            return new F5TmmCountersCpuResult();
        }


        /// <summary>
        /// Shared by every instance. ResultType is the simple class name of the same type that
        /// CreateResultInstance and DoPoll create.
        /// </summary>
        private static PollerDescription _description = new PollerDescription
                                                            {
                                                                PollerType = PollerType,
                                                                ResultType = typeof(F5TmmCountersCpuResult).Name
                                                            };

        public override PollerDescription Description
        {
            get
            {
                return _description;
            }
        }



        protected override PollerResultBase DoPoll()
        {
            LogPoll();
            var result = new F5TmmCountersCpuResult();

            // List order is load-bearing: index 0 feeds TmTotalCycles, 1 feeds TmIdleCycles and 2
            // feeds TmSleepCycles below, so reordering these strings swaps the fields.
            List<string> OIDNames =  new List<string>{"1.3.6.1.4.1.3375.2.1.1.2.1.41.0",
                                                      "1.3.6.1.4.1.3375.2.1.1.2.1.42.0",
                                                      "1.3.6.1.4.1.3375.2.1.1.2.1.43.0"};

            List<COID> oidsnmp =GetOids(OIDNames);

             
            // The fixed indexes assume GetOids returns one entry per requested OID, in request
            // order. A shorter list makes the List indexer throw ArgumentOutOfRangeException.
            result.TmTotalCycles =(UInt64)oidsnmp[0].NumberValue;
            result.TmIdleCycles =(UInt64)oidsnmp[1].NumberValue;  
            result.TmSleepCycles =(UInt64)oidsnmp[2].NumberValue;
            result.Outcome = ResultState.Success;
            return result;
        }


        #endregion

    }
}

/*
 * Reads seven raw CPU time counters from a net-snmp agent through a single GetOids call and copies
 * them into a RawCountersCpuResult. DoPoll logs the poll, requests the OIDs in a fixed order, and
 * then maps each response to a counter field purely by its position, so the request list and the
 * assignments must stay aligned. The poller description is built once in a static field, and every
 * instance returns that same object.
 */
using System;
using System.Collections.Generic;

using ValteMex.Net.SNMP;

using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
    public class CpuNetSnmpSystemStats : CpuPollerBase
    {
        public const string PollerType = "N.Cpu.SNMP.NetSnmpSystemStats";

        //Create description once - if required.
        private static PollerDescription _description = new PollerDescription()
        {
            PollerType = CpuNetSnmpSystemStats.PollerType,
            ResultType = typeof(RawCountersCpuResult).Name
        };
        
        /// <summary>
        /// Returns an instance of the result object to use for populating with poll results
        /// </summary>
        /// <returns></returns>
        protected override PollerResultBase CreateResultInstance()
        {
            return new RawCountersCpuResult();
        }

        public override PollerDescription Description
        {
            get { return _description; }
        }

        /// <summary>
        /// Returns the poller result of the poll method
        /// </summary>
        /// <returns></returns>
        protected override PollerResultBase DoPoll()
        {
            this.LogPoll();

            var RawResult = new RawCountersCpuResult();
            // The response is read by index below, so the order of this list decides which counter
            // each value goes to. For example, the first entry (ending .53) becomes CpuRawIdle and
            // the fourth (ending .55) becomes CpuRawKernel. Reordering one list without the other
            // silently swaps the counters.
            List<COID> oidResult = this.GetOids(new List<string> // net-snmp oids
                {
                    /*raw*/"1.3.6.1.4.1.2021.11.53.0", 
                    /*raw*/"1.3.6.1.4.1.2021.11.56.0", 
                    /*raw*/"1.3.6.1.4.1.2021.11.50.0", 
                    /*raw*/"1.3.6.1.4.1.2021.11.55.0", 
                    /*raw*/"1.3.6.1.4.1.2021.11.52.0", 
                    /*raw*/"1.3.6.1.4.1.2021.11.54.0", 
                    /*raw*/"1.3.6.1.4.1.2021.11.51.0"
                });

            // Each counter is taken by its position in oidResult and converted from NumberValue to
            // double.
            RawResult.CpuRawIdle = (Double)oidResult[0].NumberValue;
            RawResult.CpuRawInterupt = (Double)oidResult[1].NumberValue;
            RawResult.CpuRawUser = (Double)oidResult[2].NumberValue;
            RawResult.CpuRawKernel = (Double)oidResult[3].NumberValue;
            RawResult.CpuRawSystem = (Double)oidResult[4].NumberValue;
            RawResult.CpuRawWait = (Double)oidResult[5].NumberValue;
            RawResult.CpuRawNice = (Double)oidResult[6].NumberValue;

            // Success is set once all seven values have been copied, and no other outcome is
            // produced here.
            RawResult.Outcome = ResultState.Success;

            return RawResult;
        }
    }

}  // ValteMex.Orion.Core.Pollers.Cpu.SNMP

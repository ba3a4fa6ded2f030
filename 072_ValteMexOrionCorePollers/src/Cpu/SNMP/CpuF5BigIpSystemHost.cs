/*
 * Reads seven device-wide host CPU counters from an F5 BIG-IP in one SNMP request and copies them,
 * cast to ulong, into an F5HostCountersCpuResult. Unlike the multi-OID pollers, it overrides
 * DoPoll directly. It marks the result successful once all seven values are assigned.
 */
using System.Collections.Generic;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
    public class CpuF5BigIpSystemHost : CpuPollerBase
    {
        public const string   PollerType = "N.Cpu.SNMP.F5BigIpSystemHost";

        public override PollerDescription Description
        {
            get { return _description; }
        }

        /// <summary>
        /// Built once per type and returned by Description, so every instance reports the same
        /// poller type and result type name.
        /// </summary>
        private static PollerDescription _description = new PollerDescription()
                                                        {
                                                            PollerType = PollerType,
                                                            ResultType = typeof(F5HostCountersCpuResult).Name
                                                        };


        protected override PollerResultBase CreateResultInstance()
        {
            return new F5HostCountersCpuResult();
        }
        
        /// <summary>
        /// Issues one GetOids call for all counters, so the device is asked for them in one round
        /// trip.
        /// </summary>
        protected override PollerResultBase DoPoll()
        {
            LogPoll();

            var result = new F5HostCountersCpuResult();

            // global for the device
            var resultSubset = GetOids(new List<string>
                                       {
                                           "1.3.6.1.4.1.3375.2.1.1.2.20.6.0",
                                           "1.3.6.1.4.1.3375.2.1.1.2.20.7.0",
                                           "1.3.6.1.4.1.3375.2.1.1.2.20.8.0",
                                           "1.3.6.1.4.1.3375.2.1.1.2.20.9.0",
                                           "1.3.6.1.4.1.3375.2.1.1.2.20.10.0",
                                           "1.3.6.1.4.1.3375.2.1.1.2.20.11.0",
                                           "1.3.6.1.4.1.3375.2.1.1.2.20.12.0"
                                       });
            // Results are read by position, so the order here must match the order of the OID list
            // above; reordering either one puts values in the wrong fields.
            result.SysGlobalHostCpuUser = (ulong)resultSubset[0].NumberValue;
            result.SysGlobalHostCpuNice = (ulong)resultSubset[1].NumberValue;
            result.SysGlobalHostCpuSystem = (ulong)resultSubset[2].NumberValue;
            result.SysGlobalHostCpuIdle = (ulong)resultSubset[3].NumberValue;
            result.SysGlobalHostCpuIrq = (ulong)resultSubset[4].NumberValue;
            result.SysGlobalHostCpuSoftirq = (ulong)resultSubset[5].NumberValue;
            result.SysGlobalHostCpuIowait = (ulong)resultSubset[6].NumberValue;

            result.Outcome = ResultState.Successful;

            return result;
        }
    }
}

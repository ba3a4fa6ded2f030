/*
 * Supplies an SNMP CPU poller to the shared multi-OID base class, picking the root OID for CPU
 * load from the configured statistics collection level on each read.
 */
using ValteMex.Logging;
using ValteMex.Orion.Core.Common.Models;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Core.Pollers.Cpu;
using ValteMex.Orion.Core.Common;

namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
    /// <summary>
    /// Gets CPU performance based on Host HandlingProc0  Utilization
    /// </summary>
    internal class CpuF5BigIpSystemHostMultiCpu : MultiOidCpuPollerBase
    {
        public const string PollerType = @"N.Cpu.SNMP.F5BigIpSystemHostMultiCpu";

        public override string RootCpuLoadOID
        {
            get 
            {
                // The checks run from the highest level down: a level at or above Rapid takes the
                // first OID, one at or above Frequent but below Rapid takes the second, and
                // anything lower falls back to the third.
                if (PollerSettings.StatCollection >= StatCollection.Rapid)
                    return @"1.3.6.1.4.1.3375.2.1.7.5.2.1.35.1.48.";
                else if (PollerSettings.StatCollection >= StatCollection.Frequent)
                    return @"1.3.6.1.4.1.3375.2.1.7.5.2.1.27.1.48.";
                else
                    return @"1.3.6.1.4.1.3375.2.1.7.5.2.1.19.1.48.";
            }
        }

        public CpuF5BigIpSystemHostMultiCpu()
            : base(PollerType)
        {
        }
    }
}

/*
 * Cisco memory poller that reads a total and a free OID through PollTotalFree and rescales the two
 * values by different factors before used memory is derived.
 */
using System;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Logging;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
    public class MemoryCiscoRapid : SingleMemoryPollerBase
    {
        public const string PollerType = "N.Memory.SNMP.CiscoRapid";
        public MemoryCiscoRapid() : base(PollerType) { }

        protected override PollerResultBase DoPoll()
        {
            LogPoll();

            return PollTotalFree("1.3.6.1.4.1.2272.1.1.46.0", "1.3.6.1.4.1.2272.1.1.48.0");
        }

        public override double RecomputeTotalMemory(double value)
        {
            // Total is multiplied by 1024 * 1024, so a raw 512 becomes 536870912.
            return value * 1048576;
        }

        public override double RecomputeFreeMemory(double value)
        {
            // Free is multiplied only by 1024, so a raw 512 becomes 524288.
            return value * 1024;
        }
    }
}

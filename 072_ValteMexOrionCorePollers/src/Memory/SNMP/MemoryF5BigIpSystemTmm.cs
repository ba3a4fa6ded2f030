/*
 * Memory poller that logs the poll, passes two scalar OIDs, each ending in the .0 instance suffix,
 * to PollTotalUsed, and returns that result unchanged.
 */
using System;
using System.Xml.Serialization;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
    public class MemoryF5BigIpSystemTmm : SingleMemoryPollerBase
    {
        public const string PollerType = "N.Memory.SNMP.F5BigIpSystemTmm";

        public MemoryF5BigIpSystemTmm()
            : base(PollerType)
        {
        }

        protected override PollerResultBase DoPoll()
        {
            LogPoll();
            return PollTotalUsed("1.3.6.1.4.1.3375.2.1.1.2.1.44.0", "1.3.6.1.4.1.3375.2.1.1.2.1.45.0");
        }
    }
}

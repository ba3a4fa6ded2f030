using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
    /// <summary>
    /// Memory of the host subsystem of the load balancer, which the dashboard poller combines with the
    /// TMM memory.
    /// </summary>
    public class MemoryF5BigIpSystemHost : SingleMemoryPollerBase
    {
        public const string PollerType = "N.Memory.SNMP.F5BigIpSystemHost";

        public MemoryF5BigIpSystemHost()
            : base(PollerType)
        {
        }

        protected override PollerResultBase DoPoll()
        {
            LogPoll();
            return PollTotalUsed(OIDs.Memory.F5BigIP.sysHostMemoryTotal, OIDs.Memory.F5BigIP.sysHostMemoryUsed);
        }
    }
}

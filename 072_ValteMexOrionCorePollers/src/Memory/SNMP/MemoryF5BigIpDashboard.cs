/*
 * Builds one memory figure by running two other memory pollers with this poller's globals,
 * settings and credentials. Their results are combined only when both succeed. A failed result
 * from either is returned unchanged.
 */
using ValteMex.Orion.Core.Pollers.Memory;
using ValteMex.Orion.Core.SharedCredentials;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
    public class MemoryF5BigIpDashboard : SingleMemoryPollerBase
    {
        public const string PollerType = "N.Memory.SNMP.F5BigIpDashboard";

        public MemoryF5BigIpDashboard() : base(PollerType) { }


        protected override PollerResultBase DoPoll()
        {
            LogPoll();

            // When this poll fails, its result goes back as is and the host poll never runs.
            BasicMemoryResult pollResultMemory = (BasicMemoryResult)new MemoryF5BigIpSystemTmm().DoPoll(Globals, Settings, PollerSettings, Credentials);
            if (pollResultMemory.Outcome != ResultState.Success)
                return pollResultMemory;


            BasicMemoryResult pollResultHost = (BasicMemoryResult)new MemoryF5BigIpSystemHost().DoPoll(Globals, Settings, PollerSettings, Credentials);
            if (pollResultHost.Outcome != ResultState.Success)
                return pollResultHost;


            // Total comes from the host poll. Used is TMM used plus host used minus TMM total.
            // Example: TMM total 4, TMM used 3, host total 16, host used 10 gives used 3 + (10 −
            // 4) = 9 and total 16.
            BasicMemoryResult pollResultCombined = new BasicMemoryResult()
                                                       {
                                                           Outcome = ResultState.Success,
                                                           TotalMemory = (pollResultHost.TotalMemory),
                                                           UsedMemory = pollResultMemory.UsedMemory+ (pollResultHost.UsedMemory-pollResultMemory.TotalMemory)
                                                       };


            return pollResultCombined;

        }
    }
}

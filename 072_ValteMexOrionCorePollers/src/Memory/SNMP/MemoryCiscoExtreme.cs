/*
 * Memory poller whose inventory accepts a device only by its sysObjectID prefix. Its poll logs the
 * request and returns a successful BasicMemoryResult with fixed values, without reading the
 * device.
 */
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Net.SNMP;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
    public class MemoryCiscoExtreme : MemoryPollerBase
    {
        public const string PollerType = "N.Memory.SNMP.CiscoExtreme";

        public MemoryCiscoExtreme()
        {
        }

        public override PollerDescription Description => new PollerDescription
        {
            PollerType = PollerType,
            ResultType = typeof(BasicMemoryResult).Name
        };

        protected override PollerResultBase CreateResultInstance()
        {
            return new BasicMemoryResult();
        }

        protected override PollerResultBase DoPoll()
        {
            LogPoll();
            return new BasicMemoryResult { Outcome = ResultState.Success, TotalMemory = 0, UsedMemory = 0 };
        }

        protected override InventoryPollerResult DoInventory()
        {
            // The prefix includes its trailing dot, so "1.3.6.1.4.1.19160.1" does not match, while
            // "1.3.6.1.4.1.1916.2" does.
            if (InventorySettings.SysObjectID.StartsWith("1.3.6.1.4.1.1916."))
                return InventoryPollerResult.SupportedResult;

            return InventoryPollerResult.NotSupportedResult;
        }
    }
}

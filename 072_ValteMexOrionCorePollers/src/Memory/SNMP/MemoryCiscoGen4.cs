/*
 * Reads memory over SNMP by walking a used-memory subtree and a free-memory subtree, summing the
 * rows of each and multiplying each sum by 1024 before building a CiscoMemoryResult. DoPoll then
 * adds buffer data through the base class's PollBuffers. DoInventory reuses the same walk without
 * buffers and counts the node as supported when the walk succeeds with nonzero used memory.
 */
using System;
using System.Linq;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
    public class MemoryCiscoGen4 : MemoryCiscoGenBase
    {
        public const string PollerType = "N.Memory.SNMP.CiscoGen4";

        public override PollerDescription Description
        {
            get
            {
                return new PollerDescription { PollerType = PollerType, ResultType = typeof(CiscoMemoryResult).Name };
            }
        }

        protected override PollerResultBase CreateResultInstance()
        {
            return new CiscoMemoryResult();
        }

        protected override PollerResultBase DoPoll()
        {
            LogPoll();
            return DoPoll_Internal(true);
        }

        protected CiscoMemoryResult DoPoll_Internal(bool pollBuffers)
        {
            var usedMemoryOIDs = GetSubTree("1.3.6.1.4.1.9.9.109.1.1.1.1.12");
            // If either walk comes back empty, the method returns a Failed result instead of
            // throwing, and DoInventory turns that into NotSupported.
            if (usedMemoryOIDs.Count <= 0)
            {
                log.DebugFormat("Missing usedMemory Oid - {0}", "1.3.6.1.4.1.9.9.109.1.1.1.1.12");
                return new CiscoMemoryResult { Outcome = ResultState.Failed };
            }
            var freeMemoryOIDs = GetSubTree("1.3.6.1.4.1.9.9.109.1.1.1.1.13");
            if (freeMemoryOIDs.Count <= 0)
            {
                log.DebugFormat("Missing freeMemory Oid - {0}", "1.3.6.1.4.1.9.9.109.1.1.1.1.13");
                return new CiscoMemoryResult { Outcome = ResultState.Failed };
            }
            // Every row is summed, so several memory pools are reported as one. For example, used
            // rows 100 and 50 with a free row of 200 give TotalMemory (150+200)*1024 = 358400 and
            // UsedMemory 153600.
            var usedMemory = usedMemoryOIDs.Sum(oid => oid.NumberValue);
            var freeMemory = freeMemoryOIDs.Sum(oid => oid.NumberValue);

            usedMemory *= 1024;
            freeMemory *= 1024;

            var result = new CiscoMemoryResult
                             {Outcome = ResultState.Success, TotalMemory = (double)(usedMemory + freeMemory), UsedMemory = (double)usedMemory};
            // With pollBuffers set to false, PollBuffers is skipped, so inventory only depends on
            // the two memory subtrees.
            return pollBuffers ? PollBuffers(result) : result;
        }

        protected override InventoryPollerResult DoInventory()
        {
            try
            {
                var result = DoPoll_Internal(false);
                // A successful walk whose used memory sums to zero still reports NotSupported.
                return (result != null && result.Outcome == ResultState.Success && result.UsedMemory > 0 ) ? InventoryPollerResult.SupportedResult : InventoryPollerResult.NotSupportedResult;
            }
            catch (SnmpResponseException e)
            {
                // Only noSuchName maps to NotSupported; any other SNMP error is rethrown.
                if (e.ErrorNumber == (uint)ErrorCodes.SnmpErrorNoSuchName)
                {
                    return InventoryPollerResult.NotSupportedResult;
                }
                throw;
            }
        }
    }
}

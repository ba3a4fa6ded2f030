/*
 * Reads total and free real memory with one GETNEXT request, then tries cached and buffer memory
 * with a second one. It reports TotalMemory and UsedMemory multiplied by 1024 in a
 * BasicMemoryResult. Used memory is total minus free, cached and buffer memory, so when the second
 * pair is missing it falls back to total minus free. DoInventory rejects one specific sysObjectID
 * without querying, and otherwise requires both GETNEXT replies to land under the requested OIDs.
 */
using System;
using System.Collections.Generic;
using ValteMex.Net.SNMP;
using static ValteMex.Orion.Core.Pollers.OIDs.Memory.SNMP;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
    public class MemoryNetSnmpReal : SingleMemoryPollerBase
    {
        public const string PollerType = "N.Memory.SNMP.NetSnmpReal";

        public MemoryNetSnmpReal()
            : base(PollerType)
        {
            
        }

        protected override PollerResultBase DoPoll()
        {
            LogPoll();

            Double total = 0;
            Double freeReal = 0;
            Double cachedMem = 0;
            Double bufferMem = 0;
            
            var memResult = new BasicMemoryResult();

            var coids = GetNextOids(new List<string> { NetSnmp.TotalReal, NetSnmp.FreeReal });
            // GETNEXT returns the OID that follows the one requested, so each reply must still
            // start with its requested prefix. A reply past that prefix means the value is absent
            // on the device.
            if (coids[0].OID.StartsWith(NetSnmp.TotalReal) && coids[1].OID.StartsWith(NetSnmp.FreeReal))
            {
                total = (double)coids[0].NumberValue;
                freeReal = (double)coids[1].NumberValue;
                // Cached and buffer values are optional. An SNMP error here is only logged, and
                // both values stay at 0, as they also do when the replies fall outside their
                // prefixes.
                try
                {
                    coids = GetNextOids(new List<string> { NetSnmp.CachedMem, NetSnmp.BufferMem });
                    if (coids[0].OID.StartsWith(NetSnmp.CachedMem) && coids[1].OID.StartsWith(NetSnmp.BufferMem))
                    {
                        cachedMem = (double)coids[0].NumberValue;
                        bufferMem = (double)coids[1].NumberValue;
                    }
                }
                catch (SnmpResponseException e)
                {
                    PollerBase.log.Debug(string.Format("Unable to retrieve cache and buffer values. TargetIP = {0}", Settings.TargetIP), e);
                }

                memResult.Outcome = ResultState.Success;
                memResult.TotalMemory = total * 1024;
                // Example: total 8000, free 2000, cached 1500 and buffer 500 give UsedMemory
                // (8000-2000-1500-500)*1024 = 4096000 and TotalMemory 8192000.
                memResult.UsedMemory = (total - freeReal - cachedMem - bufferMem) * 1024;
                return memResult;
            }
            else
            {
                memResult.Outcome = ResultState.Failed;
                // A failed poll carries -2 in both memory fields, not 0.
                memResult.TotalMemory = -2;
                memResult.UsedMemory = -2;
            }

            return memResult;
        }

        protected override InventoryPollerResult DoInventory()
        {
            try
            {
                //solaris : 1.3.6.1.4.1.8072.3.2.15
                if (ValteMex.Orion.Pollers.Framework.SNMP.SnmpHelper.CorrectMissingDotInOID(InventorySettings.SysObjectID).Equals("1.3.6.1.4.1.8072.3.2.15.", StringComparison.OrdinalIgnoreCase))
                {
                    return InventoryPollerResult.NotSupportedResult;
                }

                var coids = GetNextOids(new List<string> { NetSnmp.TotalReal, NetSnmp.FreeReal });
                // The count check comes first so the indexer is never reached on a short reply
                // list; the prefix comparison here ignores case.
                if (coids.Count == 2 && coids[0].OID.StartsWith(NetSnmp.TotalReal, StringComparison.OrdinalIgnoreCase) && coids[1].OID.StartsWith(NetSnmp.FreeReal, StringComparison.OrdinalIgnoreCase))
                {
                    return InventoryPollerResult.SupportedResult;
                }

                return InventoryPollerResult.NotSupportedResult;
            }
            catch (SnmpResponseException e)
            {
                // Only noSuchName maps to NotSupported; other SNMP errors are rethrown.
                if (e.ErrorNumber == (uint)ErrorCodes.SnmpErrorNoSuchName)
                {
                    return InventoryPollerResult.NotSupportedResult;
                }
                throw;
            }
        }
    }
}

/*
 * Reads the Cisco memory pool used and free counters and a Nexus memory utilization value in one
 * SNMP get-next request. It turns them into a computed memory result. DoPoll sorts the returned
 * OIDs into three nullable slots by base prefix, fails if any slot stays empty, and otherwise
 * derives total memory as free plus used.
 */
using System;
using System.Collections.Generic;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
    public class MemoryCiscoNexus : MemoryPollerBase
    {
        public const string PollerType = "N.Memory.SNMP.MemoryCiscoNexus";

        public override PollerDescription Description
        {
            get
            {
                return new PollerDescription
                       {
                           PollerType = PollerType,
                           ResultType = typeof(ComputedMemoryResult).Name
                       };
            }
        }

        protected override PollerResultBase CreateResultInstance()
        {
            return new ComputedMemoryResult();
        }

        protected override PollerResultBase DoPoll()

        {
            LogPoll();
            // One get-next request covers all three base OIDs, and the prefix checks below decide
            // which value each returned OID supplies.
            List<COID> oids =

                GetNextOids(new List<string>
                                                              {
                                                                  OIDs.Memory.Cisco.CiscoMemoryPoolUsed,
                                                                  OIDs.Memory.Cisco.CiscoMemoryPoolFree,
                                                                  OIDs.Memory.Cisco.NexusCpuStats.MemUtil
                                                              });

            // Each value stays null until a returned OID under its base is seen. If several
            // returned OIDs share a base, the last one seen wins.
            decimal? free = null;
            decimal? used = null;
            decimal? percentUsed = null;

            foreach (COID oid in oids)
            {
                if (oid.OID.StartsWith(OIDs.Memory.Cisco.CiscoMemoryPoolUsed))
                {
                    used = oid.NumberValue;
                }
                if (oid.OID.StartsWith(OIDs.Memory.Cisco.CiscoMemoryPoolFree))
                {
                    free = oid.NumberValue;
                }
                if (oid.OID.StartsWith(OIDs.Memory.Cisco.NexusCpuStats.MemUtil))
                {
                    percentUsed = oid.NumberValue;
                }
            }
            // All three values are required. If any is missing, the result is Failed with no
            // memory figures and no error detail set here.
            if (!free.HasValue || !used.HasValue || !percentUsed.HasValue)
            {
                return new ComputedMemoryResult
                           {
                               Outcome = ResultState.Failed
                           };
            }
            // Total is derived rather than read: used 300 and free 700 give TotalMemory 1000.
            // MemoryUtilization is taken as reported, not computed from those two.
            return new ComputedMemoryResult
                       {
                           Outcome = ResultState.Success,
                           TotalMemory = (double)(free.Value + used.Value),
                           UsedMemory = (double)used.Value,
                           MemoryUtilization = (double)percentUsed.Value
                       };
        }
    }
}

/*
 * Polls storage statistics for one volume over SNMP from the host resources storage table, using
 * the VolumeIndex setting as the row instance. DoPoll requests four values for that row, matches
 * each returned value by OID prefix, and converts size and used from allocation units to bytes
 * through ComputeSize, which also corrects values that came back negative. Missing allocation
 * units fail the poll, while a missing size or used value only leaves that field unset.
 */
using System;
using System.Collections.Generic;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Pollers.Volumes.Results;
using ValteMex.Orion.Core.Pollers.Volumes.Settings;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Volumes.SNMP
{
    public class VolumeStatisticPoller : VolumePollerBase<SnmpVolumeStatisticResult>
    {
        #region Properties
        public const string PollerType = "V.Statistics.SNMP.Generic";
        #endregion

        public VolumeStatisticPoller()
            : base(PollerType)
        { }

        protected override void DoPoll(ref SnmpVolumeStatisticResult result)
        {
            // The volume index becomes the last OID component; index 3, for example, turns the
            // hrStorageSize prefix into 1.3.6.1.2.1.25.2.3.1.5.3.
            string instance = PollerSettings.VolumeIndex.ToString();

            var oIds = new List<string>()
                         {
                             "1.3.6.1.2.1.25.2.3.1.4." + instance, //hrStorageAllocationUnits
                             "1.3.6.1.2.1.25.2.3.1.5." + instance, //hrStorageSize
                             "1.3.6.1.2.1.25.2.3.1.6." + instance, //hrStorageUsed
                             "1.3.6.1.2.1.25.2.3.1.7." + instance, //hrStorageAllocationFailures
                         };

            // Values absent from the returned list leave their matching nullable variable null,
            // and matching by prefix makes the order of the returned values irrelevant.
            var oids = TryGetOids(oIds);

            long? size = null;
            long? used = null;
            long? allocationUnits = null;

            foreach (var coid in oids)
            {
                if (coid.OID.StartsWith("1.3.6.1.2.1.25.2.3.1.7."))
                {
                    // Allocation failures are a plain count, so they are stored without scaling by
                    // allocation units.
                    result.AllocationFailures = Convert.ToInt64(coid.NumberValue); // hrStorageAllocationFailures
                }
                else if (coid.OID.StartsWith("1.3.6.1.2.1.25.2.3.1.5."))
                {
                    size = Convert.ToInt64(coid.NumberValue); // hrStorageSize
                }
                else if (coid.OID.StartsWith("1.3.6.1.2.1.25.2.3.1.6."))
                {
                    used = Convert.ToInt64(coid.NumberValue); // hrStorageUsed
                }
                else if (coid.OID.StartsWith("1.3.6.1.2.1.25.2.3.1.4."))
                {
                    allocationUnits = Convert.ToInt64(coid.NumberValue); // hrStorageAllocationUnits
                }
            }

            // Size and used are both counted in allocation units, so without that multiplier
            // neither can be turned into bytes.
            if (!allocationUnits.HasValue)
            { 
                // we cannot compute the sizes without allocation units
                result.Outcome = ResultState.Failed;
                return;
            }

            if (size.HasValue)
            {
                result.VolumeSize = ComputeSize(size.Value, allocationUnits.Value);
            }

            if (used.HasValue)
            {
                result.VolumeUsed = ComputeSize(used.Value, allocationUnits.Value);
            }

            result.Outcome = ResultState.Success;
        }

        /// <summary>
        /// deals with problems in SNMP sizes as signed integers, 
        /// which results in negative results for 
        /// any volumes bigger than 2^31 (under Unixes, Linux).
        /// </summary>         
        private long ComputeSize(long value, long allocation)
        {
            // A negative value is read as a 32-bit count that wrapped, so -x becomes 2^32 - x; for
            // example, -2 with an allocation of 4096 gives (2147483648 - 2 + 2147483648) * 4096 =
            // 4294967294 * 4096.
            if (value < 0)
            {
                long maxInt = (long)Math.Pow(2, 31);
                return ((maxInt - Math.Abs(value)) + maxInt) * allocation;
            }
            // Non-negative values are scaled directly; for example, 1000 units of 4096 give
            // 4096000.
            return value * allocation;
        }
    }
}

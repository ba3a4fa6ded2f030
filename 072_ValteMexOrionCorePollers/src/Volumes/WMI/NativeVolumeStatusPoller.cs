/*
 * Reports whether a specific Windows logical disk is present by reading Win32_LogicalDisk rows
 * over WMI. BuildQuery selects every logical disk along with its caption, volume name, serial
 * number and size. ReadPollResults scans the rows and returns on the first one that
 * IsVolumeOfInterest accepts for the configured volume, with Status true and Success. If no row
 * matches, the result is NotSupported with Status false, and both results carry a descriptor built
 * from the settings rather than from the row that was read.
 */
using System;
using System.Data;
using System.Management;
using ValteMex.Net.WMI;
using ValteMex.Orion.Core.Pollers.Volumes.Results;
using ValteMex.Orion.Core.Pollers.Volumes.Settings;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Volumes.WMI
{
    internal class NativeVolumeStatusPoller : NativeVolumePollerBase
    {
        #region Properties
        public static readonly string PollerType = "V.Status.WMI.NativeVolume";
        public static readonly string PollerResultType = typeof(VolumeWmiStatusResult).Name;
        #endregion

        /// <summary>
        /// Stores grouping state supplied by the caller; the parameterless constructor leaves it
        /// unset.
        /// </summary>
        public NativeVolumeStatusPoller(VolumeGroupingStateData stateData)
            : base(PollerType, PollerResultType)
        {
            GroupingStateData = stateData;
        }

        public NativeVolumeStatusPoller()
            : base(PollerType, PollerResultType)
        { }

        protected override PollerResultBase CreateResultInstance()
        {
            return new VolumeWmiStatusResult();
        }

        private bool GetThisVolumeResult(IDataReader reader, WmiVolumePollerSetting volPollerSetting, out VolumeWmiStatusResult result)
        {
            result = new VolumeWmiStatusResult();

            var read = GetVolumeDescriptor(reader);
            if (IsVolumeOfInterest(volPollerSetting, read))
            {
                var desc = CreateDefaultVolumeDescriptor(volPollerSetting);
                // The descriptor comes from the settings and not from the row, so it is identical
                // to the one in the fallback result.
                result.VolumeDescriptor = desc.Encode();
            
                reader.ReadNullableValue<UInt64>("Size");
                             
                result.Status = true;
                result.Outcome = ResultState.Success;
                return true;
            }
            return false;
        }

        protected override PollerResultBase ReadPollResults(IDataReader reader, WmiVolumePollerSetting volPollerSetting)
        {
            var initResult = new VolumeWmiStatusResult();
            initResult.VolumeDescriptor = CreateDefaultVolumeDescriptor(volPollerSetting).Encode();
            initResult.Status = false;
            initResult.Outcome = ResultState.NotSupported;
            // The using block disposes the reader that was passed in, including on the early
            // return from inside the loop.
            using (reader)
            {
                while (reader.Read())
                {
                    VolumeWmiStatusResult result;
                    if (GetThisVolumeResult(reader, volPollerSetting, out result))
                    {
                        return result;
                    }
                }
            }
            return initResult;
        }

        protected override SelectQuery BuildQuery(WmiVolumePollerSetting pollerSettings)
        {
            // The query has no condition, so the volume is chosen in code, row by row, in
            // ReadPollResults.
            return WmiQueryBuilder.GetSelectQuery("Win32_LogicalDisk", new[] { "Caption", "VolumeName", "VolumeSerialNumber", "Size" });
        }
    }
}

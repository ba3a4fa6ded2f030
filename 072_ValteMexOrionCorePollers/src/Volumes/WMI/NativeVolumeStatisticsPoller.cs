/*
 * Polls one volume's size, used space and disk performance counters through WMI. DoPoll runs the
 * base class poll and then PollPerformanceData in separate try blocks, so either part can fail and
 * be logged while the other still fills the shared VolumeWmiStatisticsResult. BuildQuery selects
 * Win32_LogicalDisk columns, including the Size and FreeSpace that GetThisVolumeResult reads row
 * by row. When grouping state data is present, the performance query reuses a shallow copy of its
 * connection instead of opening a new one.
 */
using System;
using System.Data;
using System.Management;

using ValteMex.Logging;
using ValteMex.Net.WMI;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Core.Pollers.Volumes.Results;
using ValteMex.Orion.Core.Pollers.Volumes.Settings;

namespace ValteMex.Orion.Core.Pollers.Volumes.WMI
{
    /// <summary>
    /// WMI poller for volume data
    /// </summary>
    
    /// <remarks> This is an internal class because all poller implementations for volumes are marked as internal.
    /// This way we don't allow to use directly the base class for polling.</remarks>
    internal class NativeVolumeStatisticsPoller : NativeVolumePollerBase
    {
        // PollerType - string identifier configured in Database.
        public static readonly string PollerType = "V.Statistics.WMI.NativeVolume";
        public static readonly string PollerResultType = typeof(VolumeWmiStatisticsResult).Name;

        /// <summary>
        /// Stores the grouping state so PollPerformanceData can borrow its connection; the
        /// parameterless constructor leaves it as the base class sets it.
        /// </summary>
        public NativeVolumeStatisticsPoller(VolumeGroupingStateData stateData)
            : base(PollerType, PollerResultType)
        {
            this.GroupingStateData = stateData;
        }

        public NativeVolumeStatisticsPoller()
            : base(PollerType, PollerResultType)
        {

        }

        protected override PollerResultBase CreateResultInstance()
        {
            return new VolumeWmiStatisticsResult();
        }


        /// <summary>
        /// Always assigns a new result. When IsVolumeOfInterest matches the row, the descriptor is
        /// built from the poller settings, not from the row. A non-matching row sets
        /// StatisticsPolled to false and returns false.
        /// </summary>
        private bool GetThisVolumeResult(IDataReader reader, WmiVolumePollerSetting volPollerSetting, out VolumeWmiStatisticsResult result)
        {
            result = new VolumeWmiStatisticsResult();
            WmiVolumeIdentifier curVolumeInfo = GetVolumeDescriptor(reader);

            if (IsVolumeOfInterest(volPollerSetting, curVolumeInfo))
            {
                WmiVolumeIdentifier wmiVol = CreateDefaultVolumeDescriptor(volPollerSetting);

                result.VolumeDescriptor = wmiVol.Encode();

                result.Size = WmiReaderHelper.ReadNullableValue<ulong>(reader, "Size");



                // Retrieving amount of free space (in bytes) available on logical disk.
                ulong freeSpace = WmiReaderHelper.ReadNullableValue<ulong>(reader, "FreeSpace");

                // UsedSpace (overall size - free space) has to be calculated on poller
                // also taking into account possible invalid values for setting it to maximum 64bit integer value
                if (result.Size > freeSpace)
                {
                    // Size 1000 and FreeSpace 250 give 750.
                    result.UsedSpace = (result.Size - freeSpace);
                }
                else
                {
                    // When Size is at or below FreeSpace, for example both 0, an unsigned
                    // subtraction would wrap, so ulong.MaxValue is stored instead.
                    result.UsedSpace = ulong.MaxValue;
                    log.WarnFormat("Skipping Settting Usespace Value for Node:{0} volume:{1} Size:{2} FreeSpace:{3}",Settings.ToString(),volPollerSetting.ToString(),result.Size,freeSpace);
                }

                result.Outcome = ResultState.Success;

                return true;                
            }
            else
            {
                result.StatisticsPolled = false;
                return false;
            }
        }

        /// <summary>
        /// Disposes the reader it is given. Returns the first matching row's result; with no match
        /// it returns the last non-matching result, with StatisticsPolled false, or a fresh result
        /// when there are no rows.
        /// </summary>
        protected override PollerResultBase ReadPollResults(IDataReader reader, WmiVolumePollerSetting volPollerSetting)
        {
            var result = new VolumeWmiStatisticsResult();

            using (reader)
            {
                while (reader.Read())
                { 
                    if (GetThisVolumeResult(reader, volPollerSetting, out result)) 
                    { 
                        return result;
                    }
                }
            }           

            return result;
        }

        protected override SelectQuery BuildQuery(WmiVolumePollerSetting pollerSettings)
        {
            SelectQuery query = WmiQueryBuilder.GetSelectQuery("Win32_LogicalDisk",
                "Caption",
                "VolumeName",
                "VolumeSerialNumber",
                "Size",
                "FreeSpace",
                "DriveType",
                "MediaType");

            return query;
        }

        /// <summary>
        /// Any exception from the base poll, a failed cast included, is logged and the fresh result
        /// kept, so performance data is still polled into it. Failed is set only when neither
        /// StatisticsPolled nor PerformancePolled is true; PollPerformanceData sets Success when it
        /// completes, even after a statistics failure.
        /// </summary>
        protected override PollerResultBase DoPoll(WmiVolumePollerSetting pollerSettings)
        {
            var result = new VolumeWmiStatisticsResult();
            try
            {
                result = (VolumeWmiStatisticsResult)base.DoPoll(pollerSettings);
            }
            catch (Exception ex)
            {
                log.Error("Cannot poll volume statistics.", ex);
            }

            try
            {
                PollPerformanceData(pollerSettings, result);
            }
            catch (Exception ex)
            {
                log.Error("Cannot poll volume performance.", ex);
            }

            if (!result.StatisticsPolled && !result.PerformancePolled)
            {
                result.Outcome = ResultState.Failed;
            }

            return result;
        }

        /// <summary>
        /// Narrows the performance query to the instance whose Name equals the settings' Caption.
        /// Exceptions propagate to DoPoll, so Success is set only after the reader has been read.
        /// </summary>
        private void PollPerformanceData(WmiVolumePollerSetting pollerSettings, VolumeWmiStatisticsResult result)
        {
            SelectQuery logicalDiskPerfQuery = LogicalDiskPerformanceDataHelper.GetLogicalDiskPerfDataQuery();
            WmiQueryBuilder.AddCondition(logicalDiskPerfQuery,
                                         string.Format("Name=\"{0}\"", pollerSettings.Caption),
                                         WmiQueryBuilder.WQLConditionType.And);

            log.DebugFormat("Volume performance WMI query {0}", logicalDiskPerfQuery.QueryString);

            WmiRequest request = CreateWmiRequest(logicalDiskPerfQuery);

            // Null GroupingStateData or a null copy opens a new connection through Manager; in
            // both cases the using block disposes the connection used here.
            WmiConnection connection = GroupingStateData == null ? null : GroupingStateData.Connection.GetShallowCopy();
            if (connection == null) { connection = Manager.OpenConnection(request); }

            using (connection)
            {
                using (IDataReader reader = this.RunPoll(logicalDiskPerfQuery, connection))
                {
                    LogicalDiskPerformanceDataHelper.ReadLogicalDiskPerfResult(reader, result);
                }
            }

            result.Outcome = ResultState.Success;
            log.DebugFormat("Result of volume performance data poll: {0}", result);
        }
    }



}

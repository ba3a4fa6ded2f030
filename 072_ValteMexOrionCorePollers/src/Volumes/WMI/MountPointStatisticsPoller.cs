/*
 * Polls a mount point over WMI in two stages and returns one combined result. Capacity and free
 * space come from a Win32_Volume query built here and read row by row until the requested volume
 * is found. The raw logical-disk performance counters are then queried by the volume's caption
 * into the same result object. Each stage catches and logs its own exceptions, so one failing does
 * not stop the other, and if neither StatisticsPolled nor PerformancePolled is set the outcome is
 * reset. When a VolumeGroupingStateData is given, the performance query uses a copy of its
 * connection; otherwise it opens one for the request.
 */
using System;
using System.Data;
using System.Management;
using ValteMex.Net.WMI;

using ValteMex.Orion.Core.Common.Models;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Core.Pollers.Volumes.Results;
using ValteMex.Orion.Core.Pollers.Volumes.Settings;

namespace ValteMex.Orion.Core.Pollers.Volumes.WMI
{
    internal class MountPointStatisticsPoller : MountPointPollerBase
    {
        public static readonly string PollerType = "V.Statistics.WMI.MountPoint";
        public static readonly string PollerResultType = typeof(VolumeWmiStatisticsResult).Name;

        /// <summary>
        /// The grouping state supplies a shared WMI connection for the performance query; the
        /// parameterless constructor leaves it unset, so that query opens its own connection.
        /// </summary>
        public MountPointStatisticsPoller(VolumeGroupingStateData stateData)
            : base(PollerType, PollerResultType)
        {
            GroupingStateData = stateData;
        }

        public MountPointStatisticsPoller()
            : base(PollerType, PollerResultType)
        {
            
        }

        protected override PollerResultBase CreateResultInstance()
        {
            return new VolumeWmiStatisticsResult();
        }

        /// <summary>
        /// Returns true only for a row whose descriptor matches the requested volume; the
        /// descriptor stored on the result is built from the settings, not read from the row.
        /// </summary>
        private bool GetThisVolumeResult(IDataReader reader, WmiVolumePollerSetting volPollerSetting, out VolumeWmiStatisticsResult result)
        {
            result = new VolumeWmiStatisticsResult();
            var foundVolumeOnNode = GetVolumeDescriptor(reader);

            if (!IsVolumeOfInterest(volPollerSetting, foundVolumeOnNode))
	        {
                result.StatisticsPolled = false;
                return false;
	        }

            var volumeForPolling = CreateDefaultVolumeDescriptor(volPollerSetting);

            result.VolumeDescriptor = volumeForPolling.Encode();

            result.Size = WmiReaderHelper.ReadNullableValue<UInt64>(reader, "Capacity");
            var wmiVolumeFreeSpace = WmiReaderHelper.ReadNullableValue<UInt64>(reader, "FreeSpace");
            // Free space must be strictly below capacity: for example, capacity 100 and free space
            // 40 give used space 60, while free space of 100 or more is treated as invalid.
            if (result.Size > wmiVolumeFreeSpace) // check invalid property values
            {
                result.UsedSpace = result.Size - wmiVolumeFreeSpace;
            }
            else
            {
                // An invalid pair stores UInt64.MaxValue as used space instead of a computed
                // difference and logs a warning with both values.
                result.UsedSpace = UInt64.MaxValue;
                log.WarnFormat("Skipping Settting Usespace Value for Node:{0} volume:{1} Size:{2} FreeSpace:{3}", Settings.ToString(), volPollerSetting.ToString(), result.Size, wmiVolumeFreeSpace);
            }
            
            result.Outcome = ResultState.Success;
            return true;
        }

        /// <summary>
        /// Scans rows until one matches, and the reader is disposed here, so callers must not reuse
        /// it. If no row matches, the method returns the fresh result made for the last row, with
        /// StatisticsPolled false; for an empty reader it returns the result created above.
        /// </summary>
        protected override PollerResultBase ReadPollResults(IDataReader reader, WmiVolumePollerSetting volPollerSetting)
        {
            VolumeWmiStatisticsResult result = new VolumeWmiStatisticsResult();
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
            // Caption, Label and SerialNumber are selected alongside Capacity and FreeSpace, the
            // two values that feed the used-space calculation.
            var query = WmiQueryBuilder.GetSelectQuery("Win32_Volume", new[]
                                                                       	{
                                                                       		"Caption",
                                                                       		"Label",
                                                                       		"SerialNumber",
                                                                       		"Capacity",
                                                                            "FreeSpace"
                                                                       	});

            return query;
        }

        protected override PollerResultBase DoPoll(WmiVolumePollerSetting pollerSettings)
        {
            var result = new VolumeWmiStatisticsResult();

            try
            {
                // The cast expects the base poll to return this class's result type; any
                // exception, including a failed cast, is logged and the empty result created above
                // is kept.
                result = (VolumeWmiStatisticsResult)base.DoPoll(pollerSettings);
            }
            catch (Exception ex)
            {
                log.Error("Cannot poll mount point statistics.", ex);
            }
            
            try
            {
                // Runs even after a failed statistics poll and fills the same result object, so
                // performance data can still be returned.
                PollPerformanceData(pollerSettings, result);
            }
            catch (Exception ex)
            {
                log.Error("Cannot poll mount point performance.", ex);
            }

            // When neither stage reports data, the outcome is reset to the enum default, which
            // discards a Success set by a stage that ran but found no row.
            if (result.StatisticsPolled == false && result.PerformancePolled == false)
            {
                result.Outcome = default(ResultState);
            }

            return result;
        }

        private void PollPerformanceData(WmiVolumePollerSetting pollerSettings, VolumeWmiStatisticsResult result)
        {
            var query = LogicalDiskPerformanceDataHelper.GetLogicalDiskPerfDataQuery();
            // Embedded backslashes and double quotes are escaped so the caption stays inside the
            // quoted WQL string; a null caption becomes empty.
            var caption = EscapeWqlString(pollerSettings.Caption ?? String.Empty);
            // The escaped caption is matched by equality against the Name of the performance
            // counter instance.
            WmiQueryBuilder.AddCondition(query, String.Format("Name=\"{0}\"", caption), WmiQueryBuilder.WQLConditionType.Equal);
            log.DebugFormat("Mount point performance WMI query {0}", query.QueryString);

            var request = CreateWmiRequest(query);
            WmiConnection localConnection = null;

            if (GroupingStateData != null)
            {
                // The copy, not the connection held by the grouping state, is the object the using
                // block below disposes.
                localConnection = GroupingStateData.Connection.GetShallowCopy();
            }

            if (localConnection == null)
            {
                // Also used when the copy taken from the grouping state is null.
                localConnection = Manager.OpenConnection(request);
            }

            using (localConnection)
            using (var reader = RunPoll(query, localConnection))
            {
                LogicalDiskPerformanceDataHelper.ReadLogicalDiskPerfResult(reader, result);
            }
            // Success is set once the query has run, even when no row matched, in which case
            // PerformancePolled stays as it was.
            result.Outcome = ResultState.Success;
            log.DebugFormat("Result of mount point performance data poll: {0}", result);
        }
    }

    internal class LogicalDiskPerformanceDataHelper
    {
        internal static SelectQuery GetLogicalDiskPerfDataQuery()
        {
            var query = WmiQueryBuilder.GetSelectQuery("Win32_PerfRawData_PerfDisk_LogicalDisk", new[]
			{
                "AvgDiskSecPerTransfer",
                "AvgDiskSecPerTransfer_Base",
                "AvgDiskQueueLength",
                "DiskReadsPerSec",
                "DiskWritesPerSec",
                "Frequency_PerfTime",
                "Timestamp_PerfTime",
                "Timestamp_Sys100NS"
			});

            return query;
        }

        /// <summary>
        /// Only the first row is read because the loop returns after it, so a reader with no rows
        /// leaves the result and PerformancePolled unchanged.
        /// </summary>
        internal static void ReadLogicalDiskPerfResult(IDataReader reader, VolumeWmiStatisticsResult result)
        {
            while (reader.Read())
            {
                result.AvgDiskSecPerTransfer = WmiReaderHelper.ReadNullableValue<uint>(reader, "AvgDiskSecPerTransfer");
                result.AvgDiskSecPerTransferBase = WmiReaderHelper.ReadNullableValue<uint>(reader, "AvgDiskSecPerTransfer_Base");
                result.AvgDiskQueueLength = WmiReaderHelper.ReadNullableValue<UInt64>(reader, "AvgDiskQueueLength");

                result.DiskReadsPerSec = WmiReaderHelper.ReadNullableValue<uint>(reader, "DiskReadsPerSec");
                result.DiskWritesPerSec = WmiReaderHelper.ReadNullableValue<uint>(reader, "DiskWritesPerSec");

                result.FrequencyPerfTime = WmiReaderHelper.ReadNullableValue<UInt64>(reader, "Frequency_PerfTime");
                result.TimestampPerfTime = WmiReaderHelper.ReadNullableValue<UInt64>(reader, "Timestamp_PerfTime");
                result.TimestampSys100NS = WmiReaderHelper.ReadNullableValue<UInt64>(reader, "Timestamp_Sys100NS");
                result.PerformancePolled = true;
                return;
            }
        }
    }
}

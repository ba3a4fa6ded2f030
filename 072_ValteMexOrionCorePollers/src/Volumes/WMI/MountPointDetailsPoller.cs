using System.Collections.Generic;
using System.Data;
using System.Management;
using ValteMex.Net.WMI;
using ValteMex.Orion.Core.Pollers.Volumes.Results;
using ValteMex.Orion.Core.Pollers.Volumes.Settings;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Volumes.WMI
{
    /// <summary>
    /// This class tries to discover and match a volume using its WMI DeviceID.
    /// </summary>
    internal class MountPointDetailsPoller : MountPointPollerBase
    {
        /// <summary>
        /// The poller type
        /// </summary>
        public static readonly string PollerType = "V.Details.WMI.MountPoint";

        /// <summary>
        /// The result type
        /// </summary>
        public static readonly string ResultType = typeof (VolumeWmiDetailsResult).Name;

        /// <summary>
        /// Initializes a new instance of the <see cref="MountPointDetailsPoller"/> class.
        /// </summary>
        /// <param name="stateData">The state data.</param>
        public MountPointDetailsPoller(VolumeGroupingStateData stateData)
            : base(PollerType, ResultType)
        {
            // The state data is kept for the grouping logic in the base class.
            this.GroupingStateData = stateData;
        }

        #region PollerBase implementation

        /// <summary>
        /// Initializes a new instance of the <see cref="MountPointDetailsPoller"/> class.
        /// </summary>
        public MountPointDetailsPoller() : base(PollerType, ResultType)
        {
        }

        /// <summary>
        /// Creates the result instance.
        /// </summary>
        /// <returns></returns>
        protected override PollerResultBase CreateResultInstance()
        {
            return new VolumeWmiDetailsResult();
        }

        #endregion //PollerBase implementation

        /// <summary>
        /// Gets the volume details based on passed reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns></returns>
        public static VolumeWmiDetailsResult GetRecordVolumeDetails(IDataReader reader)
        {
            // Each record is treated as a found mount point with a successful outcome. Its
            // descriptor is built from the reader's current row.
            return new VolumeWmiDetailsResult
                       {
                           VolumeFound = true, 
                           NewVolumeDescriptor = GetVolumeDescriptor(reader).Encode(),
                           VolumeType = ValteMex.Common.Snmp.VolumeType.MountPoint.ToString(),
                           Outcome = ResultState.Success
                       };

        }

        /// <summary>
        /// Reads all poll results.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns></returns>
        public static List<VolumeWmiDetailsResult> ReadAllPollResults(IDataReader reader)
        {
            // Overload for callers that don't need the count.
            int junk = 0;
            return ReadAllPollResults(reader, ref junk);
        }

        /// <summary>
        /// Reads all poll results.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="discoveredVolumesCount">The discovered volumes count.</param>
        /// <returns></returns>
        public static List<VolumeWmiDetailsResult> ReadAllPollResults(IDataReader reader, ref int discoveredVolumesCount)
        {
            // discoveredVolumesCount is added to, not reset, so the caller's starting value
            // carries through.
            var results = new List<VolumeWmiDetailsResult>();

            // Rows that are not mount points are skipped, so an empty or non-matching reader gives
            // an empty list.
            while (reader.Read())
            {
                if (IsMountPoint(reader))
                {
                    results.Add(GetRecordVolumeDetails(reader));
                    discoveredVolumesCount++;
                }
            }

            return results;
        }

        /// <summary>
        /// Reads the result from fetched records.
        /// </summary>
        /// <param name="results">The results.</param>
        /// <param name="volPollerSetting">The vol poller setting.</param>
        /// <returns></returns>
        public VolumeWmiDetailsResult ReadResultFromFetchedRecords(List<VolumeWmiDetailsResult> results, WmiVolumePollerSetting volPollerSetting)
        {
            var defaultVolumeDescriptor = CreateDefaultVolumeDescriptor(volPollerSetting);
            // If nothing matches, the result reports Fail with VolumeFound false.
            var result = new VolumeWmiDetailsResult() { VolumeFound = false, Outcome = ResultState.Fail };

            // The loop does not stop at the first match. When several records match, the last one
            // wins.
            foreach (var record in results)
            {
                // Test if the discovered volume has the same device ID than the node's monitored volume device ID
                if (IsVolumeOfInterest(volPollerSetting, WmiVolumeIdentifier.From(record.NewVolumeDescriptor)))
                {
                    // VolumeDescriptor keeps the monitored volume's identity, while
                    // NewVolumeDescriptor carries the descriptor that was discovered.
                    result.VolumeDescriptor = defaultVolumeDescriptor.Encode();
                    result.NewVolumeDescriptor = record.NewVolumeDescriptor;
                    result.VolumeFound = record.VolumeFound;
                    result.VolumeType = record.VolumeType;
                    result.Outcome = ResultState.Success;
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the poll results.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="volPollerSetting">The volume poller setting.</param>
        /// <returns></returns>
        protected override PollerResultBase ReadPollResults(IDataReader reader, WmiVolumePollerSetting volPollerSetting)
        {
            // All records are read first and matched afterwards, so the reader is fully consumed.
            var results = ReadAllPollResults(reader);
            return ReadResultFromFetchedRecords(results, volPollerSetting);
        }

        /// <summary>
        /// Gets the volume details query.
        /// </summary>
        /// <returns></returns>
        public static SelectQuery GetVolumeDetailsQuery()
        {
            //Remember: Win32_MountPoints need a special handling since there's no way for querying them directly.
            return WmiQueryBuilder.GetSelectQuery("Win32_Volume", "Caption", "Label", "SerialNumber");
        }

        /// <summary>
        /// Builds the query.
        /// </summary>
        /// <param name="pollerSettings">The poller settings.</param>
        /// <returns></returns>
        protected override SelectQuery BuildQuery(WmiVolumePollerSetting pollerSettings)
        {
            return GetVolumeDetailsQuery();
        }
    }
}

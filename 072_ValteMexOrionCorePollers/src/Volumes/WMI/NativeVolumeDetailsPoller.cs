/*
 * Reads Windows logical disks through WMI and reports details for the one volume a poll is
 * configured for. BuildQuery always asks for the same seven columns. ReadPollResults turns every
 * returned row into a details result and then keeps the last row that matches the configured
 * volume. The row-reading and query helpers are public and static, so they work without a poller
 * instance.
 */
using System.Collections.Generic;
using System.Data;
using System.Management;
using ValteMex.Net.WMI;
using ValteMex.Orion.Core.Pollers.Volumes.Results;
using ValteMex.Orion.Core.Pollers.Volumes.Settings;
using ValteMex.Orion.Pollers.Framework;


namespace ValteMex.Orion.Core.Pollers.Volumes.WMI
{
    internal class NativeVolumeDetailsPoller : NativeVolumePollerBase
    {
        public static readonly string PollerType = "V.Details.WMI.NativeVolume";
        public static readonly string ResultType = typeof(VolumeWmiDetailsResult).Name;

        /// <summary>
        /// The parameterless constructor leaves GroupingStateData unset.
        /// </summary>
        public NativeVolumeDetailsPoller(VolumeGroupingStateData stateData)
            : base(PollerType, ResultType)
        {
            GroupingStateData = stateData;
        }

        public NativeVolumeDetailsPoller()  : base(PollerType, ResultType) { }
        
        protected override PollerResultBase CreateResultInstance()
        {
            return new VolumeWmiDetailsResult();
        }

        /// <summary>
        /// The reader must already be on a row, after Read returned true. DriveType must be
        /// present, while MediaType may be null; VolumeType is the string form of whatever
        /// GetDriveType returns for the pair.
        /// </summary>
        public static VolumeWmiDetailsResult GetRecordVolumeDetails(IDataReader reader)
        {
            var item = new VolumeWmiDetailsResult();

            item.VolumeFound = true;
            item.NewVolumeDescriptor = GetVolumeDescriptor(reader).Encode();

            uint driveType = WmiReaderHelper.ReadValue<uint>(reader, @"DriveType");
            uint? mediaType = WmiReaderHelper.ReadNullableValue<uint>(reader, @"MediaType");

            item.VolumeType = WmiVolumeHelper.GetDriveType(driveType, mediaType).ToString();

            item.Outcome = ResultState.Success;

            return item;
        }

        /// <summary>
        /// Same as the counting overload, but the count is thrown away.
        /// </summary>
        public static List<VolumeWmiDetailsResult> ReadAllPollResults(IDataReader reader)
        {
            int discoveredVolumesCount = 0;
            return ReadAllPollResults(reader, ref discoveredVolumesCount);
        }

        /// <summary>
        /// The count is added to the caller's value, not reset. A caller passing 3 with a two-row
        /// reader gets 5 back.
        /// </summary>
        public static List<VolumeWmiDetailsResult> ReadAllPollResults(IDataReader reader, ref int discoveredVolumesCount)
        {
            var results = new List<VolumeWmiDetailsResult>();
            while (reader.Read())
            {

                results.Add(GetRecordVolumeDetails(reader));
                discoveredVolumesCount++;
            }

            return results;
        }

        public VolumeWmiDetailsResult ReadResultFromFetchedRecords(
            List<VolumeWmiDetailsResult> results,
            WmiVolumePollerSetting volPollerSetting)
        {
            // default descriptor of the polled volume, used when the volume is found in the results
            WmiVolumeIdentifier result = NativeVolumePollerBase.CreateDefaultVolumeDescriptor(volPollerSetting);

            // Returned as is when no row matches, with VolumeFound false and the default outcome.
            var res = new VolumeWmiDetailsResult()
                        {
                            VolumeFound = false,
                            Outcome = default(ResultState)
                        };

            // The loop never breaks, so when several rows match, the last one decides the result.
            foreach (VolumeWmiDetailsResult eachRes in results)
            {               

                if (NativeVolumePollerBase.IsVolumeOfInterest(volPollerSetting, WmiVolumeIdentifier.From(eachRes.NewVolumeDescriptor)))
                {
                    // VolumeDescriptor gets the configured default descriptor, while
                    // NewVolumeDescriptor gets the descriptor of the matching row.
                    res.VolumeDescriptor = result.Encode();
                    res.NewVolumeDescriptor = eachRes.NewVolumeDescriptor;
                    res.VolumeFound = eachRes.VolumeFound;
                    res.VolumeType = eachRes.VolumeType;
                    res.Outcome = ResultState.Success;
                }
            }

            return res;
            
        }

        /// <summary>
        /// The whole reader is consumed before filtering starts.
        /// </summary>
        protected override PollerResultBase ReadPollResults(IDataReader reader, WmiVolumePollerSetting volPollerSetting)
        {
            List<VolumeWmiDetailsResult> results = ReadAllPollResults(reader);
            return ReadResultFromFetchedRecords(results, volPollerSetting);
        }
        
        public static SelectQuery GetVolumeDetailsQuery()
        {
            // DriveType and MediaType are needed by GetRecordVolumeDetails; the other columns feed
            // the descriptor built from each row.
            SelectQuery query = WmiQueryBuilder.GetSelectQuery("Win32_LogicalDisk", new []
                {
                    "Caption", 
                    "VolumeName", 
                    "VolumeSerialNumber",
                    "Size",
                    "FreeSpace",
                    "DriveType",
                    "MediaType"
                });

            return query;
        }
        
        /// <summary>
        /// The settings are ignored; every volume uses the same query, and selection happens after
        /// reading.
        /// </summary>
        protected override SelectQuery BuildQuery(WmiVolumePollerSetting pollerSettings)
        {
            return GetVolumeDetailsQuery();
        }
    }
}

using ValteMex.Orion.Core.Common;
using ValteMex.Orion.Core.Pollers.Memory;
using ValteMex.Orion.Core.Pollers.Memory.WMI;
using ValteMex.Orion.Core.Pollers.Volumes.Results;
using ValteMex.Orion.Core.Pollers.Volumes.Settings;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Volumes.WMI
{
    /// <summary>
    /// Poller that uses the WmiMemoryWindowsPoller to retrieve volume statistics for physical memory volumes.
    /// </summary>
    internal class VolumePhysicalMemoryStatisticsPoller : VolumePollerBase
    {
        /// <summary>
        /// The volume caption used.
        /// </summary>
        public const string VolumeCaption = "Physical Memory";
        
        /// <summary>
        /// The volume type for this volume poller.
        /// </summary>
        public const string VolumeType = "RAM";
        
        /// <summary>
        /// A constant defining components of this volume descriptor.
        /// </summary>
        public static readonly string VolumeDescriptor =
            VolumePropertiesHelper.Encode(VolumeCaption, null, null);

        /// <summary>
        /// The unique identifier of this poller.
        /// </summary>
        public static readonly string PollerType = "V.Statistics.WMI.PhysicalMemoryVolume";

        /// <summary>
        /// The result type which will be returned from this poller.
        /// </summary>
        public static readonly string PollerResultType = typeof (VolumeWmiStatisticsResult).Name;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:VolumePhysicalMemoryStatisticsPoller"/> class.
        /// </summary>
        public VolumePhysicalMemoryStatisticsPoller(VolumeGroupingStateData stateData) : base(PollerType, PollerResultType)
        {
            // The state data lets this poller share a connection with others in the same grouping.
            GroupingStateData = stateData;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:VolumePhysicalMemoryStatisticsPoller"/> class.
        /// </summary>
        public VolumePhysicalMemoryStatisticsPoller() : base(PollerType, PollerResultType)
        {
        }

        /// <summary>
        /// Creates the result instance.
        /// </summary>
        /// <returns></returns>
        protected override PollerResultBase CreateResultInstance()
        {
            return new VolumeWmiStatisticsResult();
        }

        /// <summary>
        /// Does the poll operation.
        /// </summary>
        /// <param name="pollerSettings">The poller settings we'll use.</param>
        /// <returns></returns>
        protected override PollerResultBase DoPoll(WmiVolumePollerSetting pollerSettings)
        {
            // Reuses the Windows memory poller on the shared connection so physical memory is read
            // once and reported as a volume.
            var poller = new WmiMemoryWindowsPoller(GetSharedConnection());
            // Poller settings are null; the cast assumes the Windows poller always returns a
            // BasicMemoryResult.
            var result = (BasicMemoryResult) poller.DoPoll(Globals, Settings, null, Credentials);

            // The fixed descriptor built from "Physical Memory" is what ties this result to its
            // RAM volume.
            return VolumeWmiStatisticsResult.CopyFromMemoryResult(VolumeDescriptor, result);
        }
    }
}

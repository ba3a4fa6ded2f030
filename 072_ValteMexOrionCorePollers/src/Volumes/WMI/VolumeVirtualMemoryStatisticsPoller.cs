/*
 * Presents Windows virtual memory as a volume: it runs the WMI virtual memory poller over the
 * connection returned by GetSharedConnection, then copies the memory result into a volume
 * statistics result tagged with a fixed descriptor.
 */
using ValteMex.Net.WMI;
using ValteMex.Orion.Core.Pollers.Memory;
using ValteMex.Orion.Core.Common;
using ValteMex.Orion.Core.Pollers.Memory.WMI;
using ValteMex.Orion.Core.Pollers.Volumes.Results;
using ValteMex.Orion.Core.Pollers.Volumes.Settings;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Volumes.WMI
{
    internal class VolumeVirtualMemoryStatisticsPoller : VolumePollerBase
    {
        #region Properties
        public const string VolumeCaption = "Virtual Memory";
        public const string VolumeType = "VirtualMemory";

        /// <summary>
        /// Encoded once from the fixed caption with the other two parts null, so every result from
        /// this poller carries the same descriptor.
        /// </summary>
        public static readonly string VolumeDescriptor = VolumePropertiesHelper.Encode(VolumeCaption, null, null);

        public static readonly string PollerType = "V.Statistics.WMI.VirtualMemoryVolume";
        public static readonly string PollerResultType = typeof(VolumeWmiStatisticsResult).Name;

        public WmiConnection Connection { get; set; }
        #endregion

        public VolumeVirtualMemoryStatisticsPoller(VolumeGroupingStateData stateData)
            : base(PollerType, PollerResultType)
        {
            GroupingStateData = stateData;
        }
        /// <summary>
        /// Chains to the other constructor with null grouping state.
        /// </summary>
        public VolumeVirtualMemoryStatisticsPoller()
            : this(null)
        { }

        protected override PollerResultBase CreateResultInstance()
        {
            return new VolumeWmiStatisticsResult();
        }

        protected override PollerResultBase DoPoll(WmiVolumePollerSetting pollerSettings)
        {
            var memoryPoller = new WmiMemoryVirtualPoller(GetSharedConnection());
            // The direct cast throws InvalidCastException if the memory poller returns a different
            // result type; the memory poller receives null settings.
            var basicMemoryResult = (BasicMemoryResult)memoryPoller.DoPoll(Globals, Settings, null, Credentials);
            return VolumeWmiStatisticsResult.CopyFromMemoryResult(VolumeDescriptor, basicMemoryResult);
        }
    }
}

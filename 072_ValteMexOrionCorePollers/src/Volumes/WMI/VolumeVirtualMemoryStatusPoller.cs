/*
 * Reports virtual memory as a volume status. DoPoll runs a WMI virtual-memory poller over the
 * shared connection with this poller's globals, settings and credentials. It then copies the
 * returned memory figures into a volume status result. That result is tagged with a fixed
 * descriptor built from the caption and two nulls.
 */
using System;
using System.Data.SqlTypes;
using System.Management;
using ValteMex.Net.WMI;
using ValteMex.Orion.Core.Common;
using ValteMex.Orion.Core.Pollers.Memory;
using ValteMex.Orion.Core.Pollers.Memory.WMI;
using ValteMex.Orion.Core.Pollers.Volumes.Results;
using ValteMex.Orion.Core.Pollers.Volumes.Settings;
using ValteMex.Orion.Pollers.Framework;
using BasicMemoryResult = ValteMex.Orion.Core.Pollers.Memory.BasicMemoryResult;

namespace ValteMex.Orion.Core.Pollers.Volumes.WMI
{
    internal class VolumeVirtualMemoryStatusPoller : VolumePollerBase
    {
        public const string VolumeCaption = "Virtual Memory";
        /// <summary>
        /// Built once when the type is initialized and shared by every result this poller returns.
        /// </summary>
        public static readonly string VolumeDescriptor = VolumePropertiesHelper.Encode(VolumeCaption, null, null);
        public static readonly string PollerType = "V.Status.WMI.VirtualMemoryVolume";
        public static readonly string PollerResultType = typeof(VolumeWmiStatusResult).Name;

        public VolumeVirtualMemoryStatusPoller(VolumeGroupingStateData stateData)
            : base(PollerType, PollerResultType)
        {
            GroupingStateData = stateData;
        }

        /// <summary>
        /// Passes null, so this instance has no grouping state data.
        /// </summary>
        public VolumeVirtualMemoryStatusPoller() : this(null) { }
        
        protected override PollerResultBase CreateResultInstance()
        {
            return new VolumeWmiStatusResult();
        }

        protected override PollerResultBase DoPoll(WmiVolumePollerSetting pollerSettings)
        {
            var wmiMemoryVirtualPoller = new WmiMemoryVirtualPoller(GetSharedConnection());

            // The explicit cast throws InvalidCastException if the inner poller returns anything
            // other than a BasicMemoryResult. The inner poller gets null where poller settings
            // would go.
            BasicMemoryResult memoryStatus = (BasicMemoryResult) wmiMemoryVirtualPoller.DoPoll(Globals,
                                                                                               Settings,
                                                                                               null,
                                                                                               Credentials);

            VolumeWmiStatusResult result = VolumeWmiStatusResult.CopyFromMemoryResult(VolumeDescriptor, memoryStatus);
            
            return result;
        }

    }
}

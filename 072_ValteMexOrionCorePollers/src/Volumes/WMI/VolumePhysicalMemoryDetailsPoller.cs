/*
 * Reports physical memory as a volume. It runs the WMI Windows memory poller on a connection
 * obtained through the base class, then copies that memory result into a volume details result
 * under a fixed descriptor and the RAM volume type. The constructor that takes grouping state
 * stores it for the base class, and the parameterless one leaves it unset.
 */
using System;

using ValteMex.Orion.Core.Common;
using ValteMex.Orion.Core.Common.Models;

using ValteMex.Orion.Core.Pollers.Memory;
using ValteMex.Orion.Core.Pollers.Memory.WMI;

using ValteMex.Orion.Core.Pollers.Volumes.Results;
using ValteMex.Orion.Core.Pollers.Volumes.Settings;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Volumes.WMI
{
    internal class VolumePhysicalMemoryDetailsPoller : VolumePollerBase
    {
        /// <summary>
        /// Encoded once from the fixed caption with the other two parts null, and attached to every
        /// result this poller returns.
        /// </summary>
        public static readonly string VolumeDescriptor = VolumePropertiesHelper.Encode("Physical Memory", null, null);
        public const string VolumeCaption = @"Physical Memory";
        public static readonly string PollerType = @"V.Details.WMI.PhysicalMemoryVolume";
        public static readonly string PollerResultType = typeof(VolumeWmiStatusResult).Name;
        public const string VolumeType = @"RAM";

        public VolumePhysicalMemoryDetailsPoller(VolumeGroupingStateData stateData)
            : base(PollerType, PollerResultType)
        {
            GroupingStateData = stateData;
        }

        public VolumePhysicalMemoryDetailsPoller()
            : base(PollerType, PollerResultType)
        {
            
        }

        protected override PollerResultBase CreateResultInstance()
        {
            return new VolumeWmiStatusResult();
        }

        protected override PollerResultBase DoPoll(WmiVolumePollerSetting pollerSettings)
        {
            VolumePropertiesHelper.Encode(VolumeCaption, null, null);

            var memPoller = new WmiMemoryWindowsPoller(GetSharedConnection());

            // The cast requires the memory poller to return a BasicMemoryResult; any other result
            // type throws InvalidCastException, which this method does not catch.
            var result = (BasicMemoryResult) memPoller.DoPoll(Globals, Settings, null, Credentials);

            // The caller receives this details result rather than the memory result, so consumers
            // of volume data see the memory figures under the physical memory descriptor.
            var volDetailResults = VolumeWmiDetailsResult.CopyFromMemoryResult(VolumeDescriptor, VolumeType, result);

            return volDetailResults;
        }
    }
}

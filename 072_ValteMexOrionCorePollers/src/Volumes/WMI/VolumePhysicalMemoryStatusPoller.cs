using System;
using System.Management;
using ValteMex.Net.WMI;
using ValteMex.Orion.Core.Common;
using ValteMex.Orion.Core.Pollers.Memory;
using ValteMex.Orion.Core.Pollers.Memory.WMI;
using ValteMex.Orion.Core.Pollers.Volumes.Results;
using ValteMex.Orion.Core.Pollers.Volumes.Settings;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Volumes.WMI
{
    /// <summary>
    /// WMI poller for the status of a volume of type "physical memory".
    /// </summary>
	internal class VolumePhysicalMemoryStatusPoller : VolumePollerBase
    {
        #region Constructors

        /// <summary>
        /// Create a physical memory poller with the given volume poller settings.
        /// </summary>
        public VolumePhysicalMemoryStatusPoller(VolumeGroupingStateData stateData)
            : base(PollerType, PollerResultType)
        {
            GroupingStateData = stateData;
        }

        /// <summary>
        /// Create a physical memory poller with default volume poller settings.
        /// </summary>
        public VolumePhysicalMemoryStatusPoller()
            : base(PollerType, PollerResultType)
        {
        }

        #endregion

        #region PollerBase Members

        /// <summary>
        /// CreateResultInstance
        /// </summary>
        /// <returns></returns>
        protected override PollerResultBase CreateResultInstance()
        {
            return new VolumeWmiStatusResult();
        }

		/// <inheritdoc />
		protected override PollerResultBase DoPoll(WmiVolumePollerSetting pollerSettings)
        {
            // The memory poller reuses this poller's shared WMI connection instead of opening a
            // second one to the same host.
            var _poller = new WmiMemoryWindowsPoller(GetSharedConnection());

            // Poller settings are passed as null because physical memory needs no per-volume
            // setting. The cast assumes the memory poller always returns a BasicMemoryResult; any
            // other type throws InvalidCastException.
            var _delegatedResult = (BasicMemoryResult)_poller.DoPoll(Globals, Settings, null, Credentials);

            // Reshapes the memory result into a volume status stamped with the fixed
            // physical-memory descriptor.
            var _status = VolumeWmiStatusResult.CopyFromMemoryResult(VolumeDescriptor, _delegatedResult);

            return _status;
        }

        #endregion

		/// <summary>
		/// Caption constant for this specific volume type.
		/// </summary>
        public const String VolumeCaption = "Physical Memory";

        /// <summary>
        /// Descriptor for this specific volume type.
        /// </summary>
        public static readonly String VolumeDescriptor = VolumePropertiesHelper.Encode(VolumeCaption, null, null);

        /// <summary>
        /// Poller type constant for this poller.
        /// </summary>
        public static readonly String PollerType = "V.Status.WMI.PhysicalMemoryVolume";

        /// <summary>
        /// Result type constant for this poller
        /// </summary>
        public static readonly String PollerResultType = typeof(VolumeWmiStatusResult).Name;
    }
}

/*
 * Gets discovery details for one volume by choosing a specialised poller from the volume's caption
 * and returning that poller's result unchanged. Both entry points, DoPoll and PerformProxyDoPoll,
 * end in the static PerformDoPoll. PerformDoPoll checks the settings, builds a new delegate poller
 * and runs it with the given global settings, node settings, volume settings and credentials.
 */
using System;
using ValteMex.Net.WMI;
using ValteMex.Orion.Core.Pollers.Memory.WMI;
using ValteMex.Orion.Core.Pollers.Volumes.Results;
using ValteMex.Orion.Core.Pollers.Volumes.Settings;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.WMI;
using ResultState = ValteMex.Orion.Pollers.Framework.ResultState;

namespace ValteMex.Orion.Core.Pollers.Volumes.WMI
{
	/// <summary>
	/// WMI poller for discovery details of a single volume.
	/// </summary>
    public class VolumeDetailsPoller : VolumeProxyBase
    {
        #region Constructors

        /// <summary>
        /// Create a volume details poller with default wmi global and node settings and with the given volume poller settings.
        /// </summary>
        public VolumeDetailsPoller(VolumeGroupingStateData stateData)
            : base(PollerType, ResultType)
        {
            // The grouping state is stored on the instance, but DoPoll forwards null. A grouping
            // state reaches the delegate only through PerformProxyDoPoll.
            GroupingStateData = stateData;
        }

        /// <summary>
        /// Create a volume details poller with default wmi global and node settings and default volume poller settings.
        /// </summary>
        public VolumeDetailsPoller()
            : base(PollerType, ResultType)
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
            return new VolumeWmiDetailsResult();
        }

		/// <inheritdoc />
		protected override PollerResultBase DoPoll(WmiVolumePollerSetting pollerSettings)
        {
            // Runs the delegate with this poller's own global settings, node settings and
            // credentials, and with no grouping state.
            return PerformDoPoll(Globals, Settings, pollerSettings, Credentials, null);
        }

        private static VolumePollerBase CreatePoller(WmiVolumePollerSetting volPollerSetting, VolumeGroupingStateData groupingStateData)
        {
            VolumePollerBase poller = null;
            // Checks run in this order and compare case-insensitively: the physical memory caption
            // constant, then "Virtual Memory", then the mount point test. Anything else is treated
            // as a native volume. For example, "virtual memory" selects the virtual memory details
            // poller.
            if (String.Equals(volPollerSetting.Caption, VolumePhysicalMemoryStatusPoller.VolumeCaption,
                              StringComparison.OrdinalIgnoreCase))
            {
                poller = new VolumePhysicalMemoryDetailsPoller(groupingStateData);
            }
            else if (String.Equals(volPollerSetting.Caption, "Virtual Memory",
                              StringComparison.OrdinalIgnoreCase))
            {
                poller = new VolumeVirtualMemoryDetailsPoller(groupingStateData);
            }
            else if (MountPointPollerBase.IsMountPoint(volPollerSetting.Caption))
            {
                poller = new MountPointDetailsPoller(groupingStateData);
            }
            else
            {
                // native volume
                poller = new NativeVolumeDetailsPoller(groupingStateData);
            }
            return poller;
        }

        private static PollerResultBase PerformDoPoll(WmiGlobalSettings globalSettings, WmiSettings nodeSettings, WmiVolumePollerSetting volPollerSetting, SharedCredentials.Credential credentials, VolumeGroupingStateData groupingStateData)
        {
            // Checked before CreatePoller, which reads the caption.
            if (volPollerSetting == null)
            {
                throw new ArgumentNullException("volPollerSetting", "Volume Poller requires poller settings");
            }

            // A new delegate is built on each call, so no poller state carries over between polls.
            var poller = CreatePoller(volPollerSetting, groupingStateData);
           
            return poller.DoPoll(globalSettings, nodeSettings, volPollerSetting, credentials);
        }

		/// <inheritdoc />
		protected override PollerResultBase PerformProxyDoPoll(WmiGlobalSettings globalSettings, WmiSettings nodeSettings, WmiVolumePollerSetting volPollerSetting, SharedCredentials.Credential credentials, VolumeGroupingStateData groupingStateData)
		{
			// Follows the same path as DoPoll, but uses the caller-supplied settings, credentials
			// and grouping state.
			return PerformDoPoll(globalSettings, nodeSettings, volPollerSetting, credentials, groupingStateData);
		}
        #endregion

        /// <summary>	
        /// Poller type constant for this poller.
        /// </summary>
        public static readonly String PollerType = "V.Details.WMI.Windows";

        /// <summary>
        /// Result type constant for this poller
        /// </summary>
        public static readonly String ResultType = typeof(VolumeWmiDetailsResult).Name;
    }
}

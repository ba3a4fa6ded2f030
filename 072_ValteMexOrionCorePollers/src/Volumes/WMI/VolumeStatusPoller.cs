/*
 * Polls the status of one WMI volume by handing the work to a specialised poller chosen from the
 * volume's caption. The direct DoPoll override and the proxy entry point from the base class both
 * go through PerformDoPoll. That method validates the settings, picks a physical memory, virtual
 * memory, mount point or native volume poller, and returns that poller's result unchanged.
 * Grouping state reaches the chosen poller only through the proxy path.
 */
using System;
using ValteMex.Logging;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.WMI;
using ValteMex.Orion.Core.Pollers.Volumes.Results;
using ValteMex.Orion.Core.Pollers.Volumes.Settings;
using ValteMex.Orion.Core.SharedCredentials;

namespace ValteMex.Orion.Core.Pollers.Volumes.WMI
{
	public class VolumeStatusPoller :  VolumeProxyBase
	{
		#region Constructors and Properties

		public VolumeStatusPoller(VolumeGroupingStateData stateData)
			: base(PollerType, PollerResultType)
		{
            GroupingStateData = stateData;
		}

		public VolumeStatusPoller()
			: base(PollerType, PollerResultType)
		{
		}

		#endregion

		#region VolumePollerBase Overrides

		public static readonly string PollerType = "V.Status.WMI.Windows";
		public static readonly string PollerResultType = typeof(VolumeWmiStatusResult).Name;

		protected override PollerResultBase CreateResultInstance()
		{
			return new VolumeWmiStatusResult();
		}

		/// <summary>
		/// Passes no grouping state, so the selected poller is built with null grouping data.
		/// </summary>
		protected override PollerResultBase DoPoll(WmiVolumePollerSetting pollerSettings)
		{
			return PerformDoPoll(this.Globals, this.Settings, pollerSettings, this.Credentials);
		}
		#endregion

		/// <summary>
		/// Caption matches are ordinal and case-insensitive and are tested in order. A caption of
		/// virtual memory selects the virtual memory poller before the mount point check runs. Any
		/// caption matching none of the three tests falls through to the native volume poller.
		/// </summary>
		private static VolumePollerBase CreatePoller(WmiVolumePollerSetting volPollerSetting, VolumeGroupingStateData groupingStateData)
		{
			VolumePollerBase poller = null;

			// Check to see if it is a virtual/pagefile, mountpoint, or a volume
			//NOTE: physical memory type is identifiable by the usage of Caption
            if (String.Equals(volPollerSetting.Caption, "Physical Memory", StringComparison.OrdinalIgnoreCase))
			{
                poller = new VolumePhysicalMemoryStatusPoller(groupingStateData);
			}
            else if (string.Equals(volPollerSetting.Caption, "Virtual Memory", StringComparison.OrdinalIgnoreCase))
			{
                poller = new VolumeVirtualMemoryStatusPoller(groupingStateData);
			}
            else if (MountPointPollerBase.IsMountPoint(volPollerSetting.Caption))
			{
                poller = new MountPointStatusPoller(groupingStateData);
			}
            else // assume the caption is referring to a raw volume
			{
				poller = new NativeVolumeStatusPoller(groupingStateData);
			}

			return poller;
		}

		/// <summary>
		/// Throws ArgumentNullException for missing poller settings before any poller is created. A
		/// new delegate poller is built for every call.
		/// </summary>
		private static PollerResultBase PerformDoPoll(WmiGlobalSettings globalSettings, WmiSettings nodeSettings, WmiVolumePollerSetting volPollerSetting, Credential credentials, VolumeGroupingStateData groupingStateData = null)
		{
			if (volPollerSetting == null)
			{
				throw new ArgumentNullException("volPollerSetting", "Volume Poller requires poller settings");
			}

            var poller = CreatePoller(volPollerSetting, groupingStateData);

			return poller.DoPoll(globalSettings, nodeSettings, volPollerSetting, credentials);
		}

		protected override PollerResultBase PerformProxyDoPoll(WmiGlobalSettings globalSettings, WmiSettings nodeSettings, WmiVolumePollerSetting volPollerSetting,
			Credential credentials, VolumeGroupingStateData groupingStateData)
		{
            return PerformDoPoll(globalSettings, nodeSettings, volPollerSetting, credentials, groupingStateData);
		}
	}
}

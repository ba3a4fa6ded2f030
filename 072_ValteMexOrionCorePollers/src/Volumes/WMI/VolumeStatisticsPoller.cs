/*
 * Routes a WMI volume statistics poll to a specialized poller chosen from the volume caption:
 * physical memory, virtual memory, mount point, or otherwise a native volume. Both DoPoll and the
 * proxy entry point PerformProxyDoPoll go through PerformDoPoll. PerformDoPoll checks the
 * settings, builds the matching poller and returns that poller's result unchanged. The direct
 * DoPoll path passes null grouping state, while the proxy path forwards the
 * VolumeGroupingStateData it receives.
 */
using System;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Core.Pollers.Volumes.Results;
using ValteMex.Orion.Core.Pollers.Volumes.Settings;
using ValteMex.Orion.Core.SharedCredentials.Credentials;
using ValteMex.Logging;
using ValteMex.Orion.Pollers.Framework.WMI;
using ValteMex.Orion.Core.SharedCredentials;

namespace ValteMex.Orion.Core.Pollers.Volumes.WMI
{
    public class VolumeStatisticsPoller : VolumeProxyBase
    {
        public static readonly string PollerType = "V.Statistics.WMI.Windows";
        public static readonly string PollerResultType = typeof (VolumeWmiStatisticsResult).Name;

        /// <summary>
        /// The state is stored in GroupingStateData, but DoPoll does not read it and passes null
        /// instead.
        /// </summary>
        public VolumeStatisticsPoller(VolumeGroupingStateData stateData)
            : base(PollerType, PollerResultType)
        {
            GroupingStateData = stateData;
        }

        public VolumeStatisticsPoller(): base(PollerType, PollerResultType)
        {
        }

        protected override PollerResultBase CreateResultInstance()
        {
            return new VolumeWmiStatisticsResult();
        }

        protected override PollerResultBase DoPoll(WmiVolumePollerSetting pollerSettings)
        {
            return PerformDoPoll(Globals, Settings, pollerSettings, Credentials, null);
        }

        private static VolumePollerBase CreatePoller(WmiVolumePollerSetting volPollerSetting, VolumeGroupingStateData groupingStateData)
        {
            VolumePollerBase volPoller = null;
            // Captions are compared ignoring case, so "physical memory" also matches. The two
            // memory captions are tested before IsMountPoint, so a caption matching both goes to a
            // memory poller.
            if (String.Equals(volPollerSetting.Caption, "Physical Memory", StringComparison.OrdinalIgnoreCase))
            {
                volPoller = new VolumePhysicalMemoryStatisticsPoller(groupingStateData);
            }
            else if (String.Equals(volPollerSetting.Caption, "Virtual Memory", StringComparison.OrdinalIgnoreCase))
            {
                volPoller = new VolumeVirtualMemoryStatisticsPoller(groupingStateData);
            }
            else if (MountPointPollerBase.IsMountPoint(volPollerSetting.Caption))
            {
                volPoller = new MountPointStatisticsPoller(groupingStateData);
            }
            else
            {
                // Any caption matching none of the earlier tests falls through to the native
                // volume poller.
                volPoller = new NativeVolumeStatisticsPoller(groupingStateData);
            }
            return volPoller;
        }

        private static PollerResultBase PerformDoPoll(WmiGlobalSettings globalSettings, WmiSettings nodeSettings, WmiVolumePollerSetting volPollerSetting,
            Credential credentials, VolumeGroupingStateData groupingStateData)
        {
            // A null setting throws before any poller is created.
            if(volPollerSetting == null)
                throw new ArgumentNullException("volPollerSetting", "Volume Poller requires poller settings");

            VolumePollerBase volPoller = CreatePoller(volPollerSetting, groupingStateData);
            // A fresh poller is built for every call and receives the same global settings, node
            // settings and credentials.
            return volPoller.DoPoll(globalSettings, nodeSettings, volPollerSetting, credentials);   
        }

        protected override PollerResultBase PerformProxyDoPoll(WmiGlobalSettings globalSettings, WmiSettings nodeSettings, 
            WmiVolumePollerSetting volPollerSetting, Credential credentials, VolumeGroupingStateData groupingStateData)
        {
            return PerformDoPoll(globalSettings, nodeSettings, volPollerSetting, credentials, groupingStateData);
        }
    }
}

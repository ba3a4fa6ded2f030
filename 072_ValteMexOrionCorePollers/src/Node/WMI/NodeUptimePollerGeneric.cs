/*
 * Reads node uptime over WMI by querying Win32_OperatingSystem for LastBootUpTime and
 * LocalDateTime and storing both, together with a UTC timestamp, in a WinNodeUptimeResult. The
 * protected constructor lets derived pollers reuse this logic under their own poller type.
 * Inventory decides support only from the Windows version in the settings and does not query the
 * device.
 */
using System;
using ValteMex.Logging;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Net.WMI;
using ValteMex.Orion.Pollers.Framework.WMI;
using ValteMex.Orion.Core.Pollers.Node.Results;
using ValteMex.Orion.Common;

namespace ValteMex.Orion.Core.Pollers.Node.WMI
{
    public class NodeUptimePollerGeneric : NodePollerBase
    {
        public static readonly string PollerType = "N.Uptime.WMI.Generic";

        public NodeUptimePollerGeneric()
            : base(PollerType, typeof(WinNodeUptimeResult).Name)
        {
        }

        protected NodeUptimePollerGeneric(string pollerType)
            : base(pollerType, typeof(WinNodeUptimeResult).Name)
        {
        }

        protected override PollerResultBase CreateResultInstance()
        {
            return new WinNodeUptimeResult();
        }

        protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
        {
            if (log.IsDebugEnabled)
                log.DebugFormat("Job for {0} starting.", Settings.TargetIP);

            // The cast holds because CreateResultInstance returns WinNodeUptimeResult. A subclass
            // overriding it must keep returning that type.
            var uptimeResult = (WinNodeUptimeResult)CreateResultInstance();

            // this query will do for Windows 2000 and above
            string[] propertyNames = new string[] { "LastBootUpTime", "LocalDateTime" };
            var query = WmiQueryBuilder.GetSelectQuery("Win32_OperatingSystem", propertyNames);

            var request = CreateWmiRequest(query);
            // The reader is disposed before the connection when the block ends, including when an
            // exception is thrown.
            using (WmiConnection wmiConnection = Manager.OpenConnection(request))
            using (var uptimeReader = Manager.Query(request, wmiConnection))
            {
                // Only the first row is used, and both properties must be non-null. Read() runs
                // first because of short-circuit evaluation, so the indexers are only touched
                // after a row is loaded.
                if (uptimeReader.Read() && uptimeReader[propertyNames[0]] != null && uptimeReader[propertyNames[1]] != null)
                {
                    uptimeResult.LastBoot = WmiReaderHelper.ReadValue<DateTime>(uptimeReader, propertyNames[0]);
                    uptimeResult.LocalTime = WmiReaderHelper.ReadValue<DateTime>(uptimeReader, propertyNames[1]);
                    // LocalTime comes from the target's clock, while Timestamp comes from this
                    // process's UTC clock.
                    uptimeResult.Timestamp = DateTime.UtcNow;
                    uptimeResult.Outcome = ResultState.Success;
                }
                else
                {
                    log.DebugFormat("NodeUptimePollerBase.DoPoll() Ignoring null results.");
                    // A missing row or null values give Error, leaving the time fields unset.
                    uptimeResult.Outcome = ResultState.Error;
                }
            }

            return uptimeResult;
        }

        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
        {
            //for Windows 2000 and above
            var wmiSettings = inventorySettings.ValidateInventorySettings<WmiInventorySettings>();
            bool isSupported = OSVersionHelper.IsWindows2000OrAbove(wmiSettings.WindowsVersion);
            
            // Outcome is Success even when the node is unsupported, because IsSupported carries
            // the answer.
            return new InventoryPollerResult
            {
                IsSupported = isSupported,
                Outcome = ResultState.Success
            };
        }
    }
}

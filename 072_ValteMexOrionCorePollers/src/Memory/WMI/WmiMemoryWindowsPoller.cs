/*
 * Queries Win32_OperatingSystem over WMI for visible and free physical memory and returns total
 * and used memory in bytes as a BasicMemoryResult. A connection given to the constructor is reused
 * and left open. Without one, DoPoll opens a connection through Manager and disposes it after the
 * query. Inventory runs no query: it decides support from the Windows version in the settings.
 * Each poll's duration is recorded by the base class and also added to a WMI memory performance
 * counter.
 */
using System;
using System.Management;
using ValteMex.Orion.Common;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Net.WMI;

namespace ValteMex.Orion.Core.Pollers.Memory.WMI
{
    public class WmiMemoryWindowsPoller : MemoryPollerBase
    {
        public const string PollerType = "N.Memory.WMI.Windows";

        public WmiMemoryWindowsPoller(WmiConnection connection) : base(PollerType, typeof(BasicMemoryResult).Name)
        { 
            // DoPoll checks GroupingCachedConnection to decide whether it owns the connection and
            // must dispose it.
            GroupingCachedConnection = connection; 
        }

        public WmiMemoryWindowsPoller()
            : base(PollerType, typeof(BasicMemoryResult).Name)
        {
        }

        protected override PollerResultBase CreateResultInstance()
        {
            return new BasicMemoryResult();
        }

        protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
        {
            BasicMemoryResult results = new BasicMemoryResult();
            var queryMemory = WmiQueryBuilder.GetSelectQuery("Win32_OperatingSystem", new[] { "TotalVisibleMemorySize", "FreePhysicalMemory" });
            var request = CreateWmiRequest(queryMemory);
            var connection = GroupingCachedConnection ?? Manager.OpenConnection(request);
            // The connection is disposed after the query only if it was opened here.
            using (GroupingCachedConnection == null ? connection : null)
            {
                using (var reader = Manager.Query(request, connection))
                {
                    // If several rows come back, the last one wins. If none come back, both values
                    // keep their defaults and the result is still marked Success.
                    while (reader.Read())
                    {
                        var totalVisibleMemory = WmiReaderHelper.ReadValue<UInt64>(reader, "TotalVisibleMemorySize"); //WMI returns in KB
                        var freePhysicalMemory = WmiReaderHelper.ReadValue<UInt64>(reader, "FreePhysicalMemory"); //WMI returns in KB
                        results.TotalMemory = totalVisibleMemory;
                        // For example, 8,000,000 KB total and 3,000,000 KB free give 5,000,000 KB
                        // used before conversion.
                        results.UsedMemory = totalVisibleMemory - freePhysicalMemory;
                    }
                }
            }
            // Conversion to bytes runs after the reader and connection are disposed; for example,
            // 5,000,000 KB becomes 5,120,000,000 bytes.
            ConvertResultToBytes(ref results);
            results.Outcome = ResultState.Success;
            return results;
        }

        private void ConvertResultToBytes(ref BasicMemoryResult memResult)
        {
            // WMI returns in KB, we need bytes
            memResult.TotalMemory = memResult.TotalMemory * 1024;
            memResult.UsedMemory = memResult.UsedMemory * 1024;
        }

        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
        {
            WmiInventorySettings settings = SettingsHelper.ValidateInventorySettings<WmiInventorySettings>(inventorySettings);
            // IsSupported comes straight from IsWindows2000OrAbove, while Outcome is Success
            // either way.
            var queryResults = OSVersionHelper.IsWindows2000OrAbove(settings.WindowsVersion);
            //All Windows versions, from 2000 to Win7, using WMI perfmon are guaranteed to return stuff.
            return new InventoryPollerResult { IsSupported = queryResults, Outcome = ResultState.Success };
        }

        protected override void RecordDuration(long elapsedTicks)
        {
            // The base recording runs first, then the WMI memory duration counter is increased by
            // the same elapsed ticks.
            base.RecordDuration(elapsedTicks);
            PollerPerfCounters.Instance.IncreaseAvgWmiMemoryPollerDuration(elapsedTicks);
        }
    }
}

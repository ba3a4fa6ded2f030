/*
 * Polls per-processor CPU load over WMI and reports whether the node's Windows version supports
 * that poll. DoPoll queries the formatted processor performance class for PercentProcessorTime,
 * filters out the aggregate total row, and appends one integer per returned row to a
 * MultiCoreCpuLoadResult. DoInventory runs no query; it decides support from the Windows version
 * carried in the inventory settings.
 */
using System;
using System.Data;
using System.Management;
using ValteMex.Net.WMI;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Common;

namespace ValteMex.Orion.Core.Pollers.Cpu.WMI
{
    public class WmiPreFormattedCpuPoller : CpuPollerBase
    {
        #region Properties

        public const string PollerType = "N.Cpu.WMI.Windows";

        #endregion

        public WmiPreFormattedCpuPoller()
            : base(PollerType, typeof(MultiCoreCpuLoadResult).Name)
        { }

        protected override PollerResultBase CreateResultInstance()
        {
            return new MultiCoreCpuLoadResult();
        }

        #region Poll

        protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
        {
            var result = new MultiCoreCpuLoadResult();

            var query = WmiQueryBuilder.GetSelectQuery("Win32_PerfFormattedData_PerfOS_Processor",
                                                       new[] {"PercentProcessorTime"});

            // The WQL filter drops rows whose Name contains Total, so the list holds only
            // per-processor values and not the combined figure.
            const string dismissTotal = "NOT NAME LIKE \"%Total%\"";
            WmiQueryBuilder.AddCondition(query, dismissTotal, WmiQueryBuilder.WQLConditionType.AND);

            var request = CreateWmiRequest(query);

            // Disposing the reader at the end of the block releases the query results even if a
            // conversion throws partway through.
            using (IDataReader reader = Manager.Query(request))
            {
                while (reader.Read())
                {
                    ulong percentProcessorTime = reader.ReadValue<ulong>("PercentProcessorTime");
                    // Each row adds one entry in the reader's row order; an empty result set still
                    // reports Success with an empty list.
                    result.CpuLoad.Add(SafeConvertoToIn32(percentProcessorTime));
                }
            }

            result.Outcome = ResultState.Success;
            return result;
        }

        /// <summary>
        /// Convert.ToInt32 throws OverflowException for values above Int32.MaxValue, and that is
        /// rethrown as WmiInvalidFieldException naming the PercentProcessorTime field and wrapping
        /// the original exception.
        /// </summary>
        private int SafeConvertoToIn32(ulong percentProcessorTime)
        {
            try
            {
                return Convert.ToInt32(percentProcessorTime);
            }
            catch (Exception ex)
            {
                string message = string.Format("ErrorConverting percentProcessorTime to int32 value:{0} exception:{1}",
                    percentProcessorTime, ex.Message);
                throw new WmiInvalidFieldException(message, "PercentProcessorTime", ex);
            }
        }

        #endregion

        #region Inventory

        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
        {
            WmiInventorySettings wmiSettings = SettingsHelper.ValidateInventorySettings<WmiInventorySettings>(inventorySettings);
            // Support depends only on whether the settings' Windows version is XP or later; the
            // outcome is Success either way.
            bool isSupported = OSVersionHelper.IsWindowsXPOrAbove(wmiSettings.WindowsVersion);

            return new InventoryPollerResult() { IsSupported = isSupported, Outcome = ResultState.Success};
        }
        #endregion
    }
}

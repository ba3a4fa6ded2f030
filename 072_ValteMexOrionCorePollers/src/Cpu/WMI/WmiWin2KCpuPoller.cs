using System;
using System.Data;
using ValteMex.Net.WMI;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Common;

namespace ValteMex.Orion.Core.Pollers.Cpu.WMI
{
    /// <summary>
    /// Reports one load value per processor from Win32_Processor.LoadPercentage, for the 5.0 kernel generation,
    /// which has no formatted processor counters.
    /// </summary>
    public class WmiWin2KCpuPoller : CpuPollerBase
    {
        public const string PollerType = "N.Cpu.WMI.Win2K";

        public WmiWin2KCpuPoller()
            : base(PollerType, typeof(MultiCoreCpuLoadResult).Name)
        { }

        protected override PollerResultBase CreateResultInstance()
        {
            return new MultiCoreCpuLoadResult();
        }

        protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
        {
            var result = new MultiCoreCpuLoadResult();
            var query = WmiQueryBuilder.GetSelectQuery("Win32_Processor", new[] { "LoadPercentage" });

            using (IDataReader reader = Manager.Query(CreateWmiRequest(query)))
            {
                while (reader.Read())
                {
                    result.CpuLoad.Add(Convert.ToInt32(reader.ReadNullableValue<ushort>("LoadPercentage")));
                }
            }

            result.Outcome = ResultState.Success;
            return result;
        }

        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
        {
            WmiInventorySettings wmiSettings = SettingsHelper.ValidateInventorySettings<WmiInventorySettings>(inventorySettings);
            bool isSupported = OSVersionHelper.IsWindows2000OrBelow(wmiSettings.WindowsVersion);

            return new InventoryPollerResult() { IsSupported = isSupported, Outcome = ResultState.Success };
        }
    }
}

/*
 * Finds which WMI CPU pollers a node supports. It validates the inventory settings, requires a
 * Windows version, then hands three candidate pollers to the base detection routine in a fixed
 * order of preference.
 */
using System;
using System.Collections.Generic;
using ValteMex.Orion.Core.Pollers.Node.Settings;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.WMI;

namespace ValteMex.Orion.Core.Pollers.Cpu.WMI
{
    public class CpuWmiInventory : WmiInventoryBase
    {
        #region Pollers

        public WmiInventorySettings InventorySettings { get; set; }

        // we can add new pollers for inventory here, PreFormatted poller is first, because it is the preferred one
        internal List<CpuPollerBase> DetectPollers = new List<CpuPollerBase>
        {
            new WmiPreFormattedCpuPoller(),
            new WmiWin2KCpuPoller(),
            new WmiRawCounterCpuPoller()
        };

        #endregion

        protected override InventoryResultBase CreateResultInstance()
        {
            return new InventoryPollersResult();
        }

        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
        {
            // The validated settings are kept on the public property, so they stay readable after
            // the inventory run.
            InventorySettings = SettingsHelper.ValidateInventorySettings<WmiInventorySettings>(inventorySettings);

            // The check runs before any candidate poller is tried, so missing version data fails
            // fast with ArgumentException.
            if (InventorySettings.WindowsVersion == null)
                throw new ArgumentException("Missing Version in inventorySettings", "inventorySettings");

            // The list goes over in its declared order, preformatted poller first. The false
            // argument is passed through unchanged.
            return DetectSupportedPollers(DetectPollers, InventorySettings, false);
        }

    }
}

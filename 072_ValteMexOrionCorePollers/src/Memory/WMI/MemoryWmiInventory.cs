/*
 * Runs inventory for WMI memory pollers. It validates the inventory settings, requires a Windows
 * version in them, and passes a fixed list of two candidate pollers to the base detection routine,
 * which decides which of them apply.
 */
using System;
using System.Collections.Generic;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.WMI;

namespace ValteMex.Orion.Core.Pollers.Memory.WMI
{
	public class MemoryWmiInventory : WmiInventoryBase
	{
		public WmiInventorySettings InventorySettings { get; set; }

		// detect types of supported pollers
		internal List<MemoryPollerBase> DetectPollers = new List<MemoryPollerBase> 
		{
			new WmiMemoryWindowsPoller(),
			new WmiMemoryVirtualPoller()
		};
		
        protected override InventoryResultBase CreateResultInstance()
        {
            return new InventoryPollersResult();
        }

        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
		{
			// The validated settings are stored on the public property before the version check,
			// so they stay assigned even when that check throws.
			InventorySettings = SettingsHelper.ValidateInventorySettings<WmiInventorySettings>(inventorySettings);

			// A settings object of the right type but with no Windows version throws
			// ArgumentException here, before any poller is tried.
			if (InventorySettings.WindowsVersion == null)
                throw new ArgumentException("Missing Version in inventorySettings", "inventorySettings");

			return DetectSupportedPollers(DetectPollers, InventorySettings, false);
		}
	}
}

/*
 * Runs CPU inventory over SNMP. DoInventory checks the inventory settings, stores them, and
 * insists on a device SysObjectID. It then hands a fixed list of candidate CPU pollers to the base
 * class's DetectSupportedPollers, whose answer becomes the result. CreateResultInstance supplies
 * InventoryPollersResult as the result type for this inventory.
 */
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
    /// <summary>
    /// Class used to on date CPU inventory with SNMP pollers. It detects all CPU pollers by trying to do poll and validating the result.
    /// </summary>
    public class CpuSnmpInventory : SnmpInventoryBase
    {
        /// <summary>
        /// Gets or sets the inventory settings used by the current inventory.
        /// </summary>
        public SnmpInventorySettings InventorySettings { get; set; }

        /// <inheritdoc />
        protected override InventoryResultBase CreateResultInstance()
        {
            return new InventoryPollersResult();
        }

        /// <inheritdoc />
        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
        {
            // The validated settings are kept in the public property as well as passed on below,
            // so they stay readable on the instance after the call.
            this.InventorySettings = SettingsHelper.ValidateInventorySettings<SnmpInventorySettings>(inventorySettings);
            // Null and empty SysObjectID are both rejected, and this check runs before any
            // candidate poller is tried.
            if (string.IsNullOrEmpty(this.InventorySettings.SysObjectID))
            {
                throw new ArgumentException("Missing SysObjectID in inventorySettings", "inventorySettings");
            }

            // The same InventorySettings object validated above is the one the detection step
            // receives, together with every poller in the list below.
            return DetectSupportedPollers(this.DetectPollers, this.InventorySettings, false);
        }

        internal List<CpuPollerBase> DetectPollers = new List<CpuPollerBase>
        {
            new CpuF5BigIpSystemHostMultiCpu(),
            new CpuF5BigIpSystemHost(),
			new CpuHrProcessorLoad(),
            new CpuCiscoGen3(),
            new CpuCiscoGen2(),
            new CpuCiscoGen1(),
			new CpuNetSnmpSystemStats(),
#pragma warning disable 612,618
            new CpuNetSnmpCpuIdle(),
#pragma warning restore 612,618
            new CpuCiscoExtreme(),
            new CpuCiscoFoundry(),
            new CpuCiscoNexus(),
            new CpuCiscoRapid(),
            new CpuCiscoRiverDelta(),
            new CpuJuniperSSGNetScreen(),
            new CpuJuniperJunOS(),
            new CpuJuniperERX(),
            new CpuHpColubrisUsageInfo(),
			new CpuApresiaAeos(),
            new CpuAlaxala6700s(),
            new CpuAlaxala6600s(),
            new CpuAlaxala6300s(),
            new CpuAlaxala3640s(),
            new CpuAlaxala3630s(),
            new CpuAlaxala2530s(),
            new CpuAlaxala2430s(),
            new CpuAlaxala1250s(),
            new CpuAlaxala1240s(),
			new CpuHuaweiH3cSwitch(),
            new CpuHuaweiH3cRouter(),
            new CpuH3CGen1(),
			new CpuH3CGen2(),
            new CpuCiscoCadant()
        };
    }
}

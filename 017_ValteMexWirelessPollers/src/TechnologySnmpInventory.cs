/*
 * Runs the wireless technology inventory for one target. It validates the settings as
 * TechnologySnmpInventorySettings, passes the candidate pollers in DetectWirelessPollers to
 * DetectSupportedPollers, and returns the poller types it reports in an InventoryPollersResult
 * marked Success.
 */
using System.Collections.Generic;
using System.Linq;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Wireless.Pollers
{
    public class TechnologySnmpInventory : SnmpInventoryBase
    {

        /// <summary>
        /// Only pollers listed here are offered to DetectSupportedPollers, so a new poller type has
        /// to be added to this list to be detected.
        /// </summary>
        internal List<TechnologySnmpPollerBase> DetectWirelessPollers =
            new List<TechnologySnmpPollerBase>
            {
                new CiscoWirelessControllerPoller(),
                new CiscoWirelessAPPoller(),

                new ArubaWirelessControllerPoller(),

                new MeruWirelessControllerPoller(),

                new HP760WirelessControllerPoller(),
                new HPWirelessAPPoller(),
                new HP420WirelessAPPoller(),
                new ORiNOCOWirelessAPPoller(),
                new GenericWirelessAPPoller(),
            };

        protected override InventoryResultBase CreateResultInstance()
        {
            return new InventoryPollersResult();
        }

        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
        {
            var settings = SettingsHelper.ValidateInventorySettings<TechnologySnmpInventorySettings>(inventorySettings);

            log.InfoFormat("Starting Wireless Technology Inventory for {0} ({1}, \"{2}\", \"{3}\")",
                   Settings.TargetIP, settings.SysObjectID, settings.SysName, settings.SysDescription);

            var result = new InventoryPollersResult { Outcome = ResultState.Success };

            result.PollerTypes.AddRange(DetectSupportedPollers(DetectWirelessPollers, settings, false).PollerTypes);

            // The guard avoids building the joined type list when info logging is off.
            if (log.IsInfoEnabled)
                log.InfoFormat("Wireless Technology Inventory for {0} finished. {1} technologies found : {2}",
                    Settings.TargetIP, result.PollerTypes.Count, string.Join(", ", result.PollerTypes.ToArray()));

            return result;
        }
    }
}

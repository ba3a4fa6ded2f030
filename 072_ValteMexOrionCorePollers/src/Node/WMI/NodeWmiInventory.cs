/*
 * Inventories a Windows node over WMI in three stages. First a generic details poll learns the OS
 * version, then detection runs over the details pollers and then over the uptime pollers, both
 * using that version. Poller types found by the detection stages are collected into PollerTypes.
 * Any stage that throws logs the exception, marks the result as Error and returns the partial
 * inventory. A detection stage that finishes without Success adds nothing but does not stop the
 * run.
 */
using System;
using System.Collections.Generic;
using ValteMex.Logging;
using ValteMex.Orion.Core.Pollers.Node.Settings;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Orion.Core.Pollers.Node.Results;
using ValteMex.Orion.Pollers.Framework.WMI;
using ValteMex.Net.WMI;

namespace ValteMex.Orion.Core.Pollers.Node.WMI
{
    public class NodeWmiInventory : WmiInventoryBase
    {
        /// <summary>
        /// These candidates are handed as listed to DetectSupportedPollers, which decides which of
        /// them are reported.
        /// </summary>
        internal List<NodePollerBase> DetectDetailsPollers = new List<NodePollerBase>()
        {
            new NodeDetailsPollerVista(),
            new NodeDetailsPollerXP(),
            new NodeDetailsPollerGeneric()
        };

        internal List<NodePollerBase> DetectUptimePollers = new List<NodePollerBase>()
        {
            new NodeUptimePollerXP(),
            new NodeUptimePollerGeneric()
        };

        protected override InventoryResultBase CreateResultInstance()
        {
            return new WinNodeInventoryResult();
        }

        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
        {
            WinNodeInventoryResult inventory = new WinNodeInventoryResult();
            List<string> pollerTypes = new List<string>();

            // The generic poller is run directly with this inventory's Globals, Settings and
            // Credentials, because Details.Version is needed by both detection stages.
            NodeDetailsPollerGeneric pollerGeneric = new NodeDetailsPollerGeneric();
            bool collectMac = inventorySettings.ValidateInventorySettings<NodeDetailsInventorySettings>().CollectMAC;
            try
            {
                // If the poll returns another result type, the cast throws and is handled like any
                // other failure of this stage.
                inventory.Details = (WinNodeDetailsResult)pollerGeneric.DoPoll(Globals, Settings, new NodeDetailsPollerSettings(collectMac), Credentials);
            }
            catch (Exception ex)
            {
                log.Debug(string.Format("Node Details poll failed for IP {0}", Settings.TargetIP), ex);
                inventory.Outcome = ResultState.Error;
                return inventory;
            }

            InventoryPollersResult detectionResult;

            try
            {
                // The uptime detection below uses the same version and the same false flag.
                detectionResult = DetectSupportedPollers(DetectDetailsPollers, new WmiInventorySettings(inventory.Details.Version), false);
                if (detectionResult.Outcome == ResultState.Success)
                {
                    pollerTypes.AddRange(detectionResult.PollerTypes);
                }
            }
            catch (Exception ex)
            {
                log.Debug(string.Format("Node Details Pollers detection failed for IP {0}", Settings.TargetIP), ex);
                inventory.Outcome = ResultState.Error;
                return inventory;
            }

            try
            {
                detectionResult = DetectSupportedPollers(DetectUptimePollers, new WmiInventorySettings(inventory.Details.Version), false);
                if (detectionResult.Outcome == ResultState.Success)
                {
                    pollerTypes.AddRange(detectionResult.PollerTypes);
                }
            }
            catch (Exception ex)
            {
                log.Debug(string.Format("Node Uptime Pollers detection failed for IP {0}", Settings.TargetIP), ex);
                inventory.Outcome = ResultState.Error;
                return inventory;
            }

            // PollerTypes may be empty while Outcome is still Success when neither detection stage
            // succeeded.
            inventory.PollerTypes = pollerTypes;
            inventory.Outcome = ResultState.Success;
            return inventory;
        }
    }
}

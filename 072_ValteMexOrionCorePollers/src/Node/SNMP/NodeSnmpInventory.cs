/*
 * Runs SNMP node inventory. It polls node details first, and only if that succeeds asks the base
 * class which pollers in DetectPollers the node supports.
 */
using System.Collections.Generic;
using ValteMex.Orion.Core.Models.Enums;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Orion.Core.Pollers.Node.Results;
using ValteMex.Orion.Core.Pollers.Node.Settings;

namespace ValteMex.Orion.Core.Pollers.Node.SNMP
{
    public class NodeSnmpInventory : SnmpInventoryBase
    {
        internal List<NodePollerBase> DetectPollers = new List<NodePollerBase>()
        {
            new NodeDetailsPoller(),
            new NodeUptimePoller(),
        };
    
        protected override InventoryResultBase CreateResultInstance()
        {
            return new NodeInventoryResult();
        }

        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
        {
            NodeInventoryResult ret = new NodeInventoryResult();;
            NodeDetailsInventorySettings nodeInventorySettings = SettingsHelper.ValidateInventorySettings<NodeDetailsInventorySettings>(inventorySettings);
            // Only CollectMAC from the validated inventory settings reaches the details poller,
            // together with this inventory's globals, SNMP settings and credentials.
            ret.Details = (NodeDetailsResult)new NodeDetailsPoller().DoPoll(
                this.Globals, this.Settings, new NodeDetailsPollerSettings(nodeInventorySettings.CollectMAC), this.Credentials);
            // A failed details poll is returned at once with its outcome and error. Poller
            // detection never runs and PollerTypes stays unset.
            if (ret.Details.Outcome != ResultState.Success)
            {
                ret.Outcome = ret.Details.Outcome;
                ret.Error = ret.Details.Error;
                return ret;
            }
            // On success the details result is kept, and the outcome, error and poller types come
            // from detection.
            InventoryPollersResult result = base.DetectSupportedPollers<NodePollerBase>(DetectPollers, null, true);
            ret.PollerTypes = result.PollerTypes;
            ret.Outcome = result.Outcome;
            ret.Error = result.Error;
            return ret;
        }
    }
}

/*
 * Runs a layer 2 topology poll by delegating to sub-pollers whose type names come from
 * Layer2TopologyPollerSettings, each created through PollerFactory and run with this poller's
 * globals, settings and credentials. The VLAN poll runs first because its VLAN IDs feed the items
 * and ports pollers. The items, CDP, LLDP and STP results can each set the combined outcome to
 * Success, and the ports poll runs last, only once some step has succeeded. Inventory is forwarded
 * to Layer2TopologyInventory, and support is reported when that inventory finds at least one
 * poller type.
 */
using System.Linq;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Common;
using ValteMex.Orion.Core.Pollers.Topology.Results;
using ValteMex.Orion.Core.Pollers.Topology.Settings;
using ValteMex.Orion.Core.SharedCredentials;
using ValteMex.Orion.Pollers.Framework;
using System.Xml.Serialization;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
    public class Layer2Topology : TopologyPollerBase
    {
        #region Properties
        public const string PollerType = "N.Topology.SNMP.Layer2Wrapper";

        public override PollerDescription Description
        {
            get
            {
                return new PollerDescription()
                {
                    PollerType = PollerType,
                    ResultType = typeof (Layer2TopologyResults).Name
                };
            }
        }

        /// <summary>
        /// Filled at the start of each DoPoll from the validated settings; every sub-poller type
        /// name is read from here.
        /// </summary>
        protected Layer2TopologyPollerSettings PollerSettings { get; set; }

        protected SnmpInventorySettings InventorySettings { get; set; }
        #endregion

        protected override PollerResultBase CreateResultInstance()
        {
            return new Layer2TopologyResults();
        }

        protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
        {
            PollerSettings = SettingsHelper.ValidatePollerSettings<Layer2TopologyPollerSettings>(pollerSettings);
            var result = new Layer2TopologyResults();
            // Starts as Failed, and only the branches below set Success, so a later failed
            // sub-poll never undoes an earlier success.
            result.Outcome = ResultState.Failed;

            if (!string.IsNullOrEmpty(PollerSettings.VlanPollerType))
            {
                var vlanPoller = PollerFactory.GetInstance().CreatePoller(PollerSettings.VlanPollerType);
                // The 'as' cast leaves VlansResult null if the sub-poller returns another result
                // type; a null or failed VLAN result is tolerated by the checks that follow.
                result.VlansResult = vlanPoller.DoPoll(Globals, Settings, null, Credentials) as NodeVlansResult;
            }

            // the case of using Layer2TopologyPollerSettings wrapper is for Port Statistics
            if (!string.IsNullOrEmpty(PollerSettings.VlanPollerType)
                && !string.IsNullOrEmpty(PollerSettings.PortsPollerType)
                && string.IsNullOrEmpty(PollerSettings.ItemsPollerType)
                && string.IsNullOrEmpty(PollerSettings.CdpPollerType)
                && string.IsNullOrEmpty(PollerSettings.LldpPollerType)
                && string.IsNullOrEmpty(PollerSettings.StpPollerType)
                && result.VlansResult != null && result.VlansResult.Outcome == ResultState.Success)
            {
                // With only the VLAN and ports poller types configured, a successful VLAN poll is
                // the only way to reach Success, and that is what lets the ports poll at the end
                // run.
                result.Outcome = ResultState.Success;
            }

            // VLAN IDs come from a successful VLAN poll and otherwise fall back to VLAN 1 alone;
            // for example, VLANs 1, 10 and 20 give {1, 10, 20}, while a missing or failed VLAN
            // result gives {1}.
            var vlanIDsPollerSetting = new VlanIDsPollerSettings()
            {
                VlanIDs = result.VlansResult != null && result.VlansResult.Outcome == ResultState.Success
                              ? result.VlansResult.Vlans.Select(n => n.VlanID).ToArray()
                              : new int[] {1}
            };

            if (!string.IsNullOrEmpty(PollerSettings.ItemsPollerType))
            {
                var layer2Poller = PollerFactory.GetInstance().CreatePoller(PollerSettings.ItemsPollerType);
                // The items poller receives the VLAN ID list as its settings, whereas the CDP,
                // LLDP and STP pollers receive null.
                result.Layer2Result = layer2Poller.DoPoll(Globals, Settings, vlanIDsPollerSetting, Credentials) as NodeLayer2Result;
                if (result.Layer2Result != null && result.Layer2Result.Outcome == ResultState.Success)
                {
                    result.Outcome = ResultState.Success;
                }
            }

            if (!string.IsNullOrEmpty(PollerSettings.CdpPollerType))
            {
                var cdpPoller = PollerFactory.GetInstance().CreatePoller(PollerSettings.CdpPollerType);
                result.CdpResult = cdpPoller.DoPoll(Globals, Settings, null, Credentials) as NodeCdpResult;
                if (result.CdpResult != null && result.CdpResult.Outcome == ResultState.Success)
                {
                    result.Outcome = ResultState.Success;
                }
            }

            if (!string.IsNullOrEmpty(PollerSettings.LldpPollerType))
            {
                var lldpPoller = PollerFactory.GetInstance().CreatePoller(PollerSettings.LldpPollerType);
                result.LldpResult = lldpPoller.DoPoll(Globals, Settings, null, Credentials) as NodeLldpResult;
                if (result.LldpResult != null && result.LldpResult.Outcome == ResultState.Success)
                {
                    result.Outcome = ResultState.Success;
                }
            }

            if (!string.IsNullOrEmpty(PollerSettings.StpPollerType))
            {
                var stpPoller = PollerFactory.GetInstance().CreatePoller(PollerSettings.StpPollerType);
                result.SPTreeResult = stpPoller.DoPoll(Globals, Settings, null, Credentials) as SpanningTreeResult;
                if (result.SPTreeResult != null && result.SPTreeResult.Outcome == ResultState.Success)
                {
                    result.Outcome = ResultState.Success;
                }
            }

            // Ports are mapped only when an earlier step set Success, using the same VLAN ID list;
            // the ports result does not change Outcome.
            if (result.Outcome == ResultState.Success && !string.IsNullOrEmpty(PollerSettings.PortsPollerType))
            {
                var portsPoller = PollerFactory.GetInstance().CreatePoller(PollerSettings.PortsPollerType);
                result.PortsResult = portsPoller.DoPoll(Globals, Settings, vlanIDsPollerSetting, Credentials) as NodePortsMapResult;
            }

            return result;
        }

        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
        {
            InventorySettings = SettingsHelper.ValidateInventorySettings<SnmpInventorySettings>(inventorySettings);
            // Starts as unsupported and Failed, and is returned unchanged when the delegated
            // inventory does not yield an InventoryPollersResult.
            var res = new InventoryPollerResult()
                          {
                              IsSupported = false,
                              Outcome = ResultState.Failed,
                          };

            var inventoryResult = new Layer2TopologyInventory().DoInventory(Globals, Settings, InventorySettings, Credentials) as InventoryPollersResult;
            if (inventoryResult != null)
            {
                res.Outcome = inventoryResult.Outcome;
                // Support requires both a successful delegated inventory and at least one listed
                // poller type, so a success with an empty list still reports unsupported; Outcome
                // and Error are copied through as they are.
                res.IsSupported = (inventoryResult.Outcome == ResultState.Success && inventoryResult.PollerTypes.Count > 0);
                res.Error = inventoryResult.Error;
            }

            return res;
        }
    }
}

/*
 * Collects layer 2 forwarding entries over SNMP by injecting each configured VLAN id in turn and
 * reading three table columns through GetL2Entries into one shared list. The result succeeds only
 * if at least one entry was gathered; otherwise it stays Failed with a NoL2EntriesCollected error.
 * Inventory checks support of the first column through DetectOIDSupportForVLANs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Orion.Core.Pollers.Topology.Results;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
    public class Layer2Dot1qTpFdb : Layer2PollerBase
    {
        public const string PollerType = "N.Topology_Layer2.SNMP.Dot1qTpFdb";

        public Layer2Dot1qTpFdb()
            : base(PollerType)
        {
        }

        protected override NodeLayer2Result DoPoll()
        {
            NodeLayer2Result result = new NodeLayer2Result
                                          {
                                              Outcome = ResultState.Failed
                                          };

            List<Layer2TopologyItem> l2Results = new List<Layer2TopologyItem>();

            // if the community string was changed (which can be caused in vlan poller),
            // injected VLANids will not work for non-cisco devices when it is not restored
            SaveOriginalCommunityOrContext();

            // loop through all discovered VLANids and retrieve L2 table
            foreach (int vlanId in PollerSettings.VlanIDs)
            {
                InjectVlanInfo(vlanId);
                // l2Results is passed by ref, so entries from every VLAN accumulate in the one
                // list.
                GetL2Entries(ref l2Results, vlanId, "1.3.6.1.2.1.17.7.1.2.2.1.2", "1.3.6.1.2.1.17.7.1.2.2.1.1","1.3.6.1.2.1.17.7.1.2.2.1.3");
            }

            result.Items = l2Results.ToArray();
            // An empty VlanIDs list yields no entries and therefore ends in the error branch.
            if (result.Items.Length > 0)
            {
                result.Outcome = ResultState.Success;
            }
            else
            {
                result.Error = new ResultError((UInt32)Orion.ErrorCodes.NoL2EntriesCollected,
                                               "No L2 entries were collected from device");
            }

            return result;
        }

        protected override InventoryPollerResult DoInventory()
        {
            return DetectOIDSupportForVLANs("1.3.6.1.2.1.17.7.1.2.2.1.2", InventorySettings);
        }
    }
}

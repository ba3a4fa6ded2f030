/*
 * Collects VLANs from Juniper EX switches by reading vendor table columns directly. It first
 * builds one VLAN item per row of the VLAN table and records which VLAN ID each row index holds.
 * For a normal poll it then reads a port table and looks up each row's index in that map. Matching
 * rows can mark a VLAN suspended and attach an interface index. Inventory polls stop after the
 * first table.
 */
using System.Collections.Generic;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Models.Enums;
using ValteMex.Orion.Core.Pollers.Topology.Results;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
    public class VlansJuniperExVlan : VlansPollerBase
    {
        public const string PollerType = "N.Topology_Vlans.SNMP.JuniperExVlan";

        /// <see cref="VlansPollerBase"/>
        protected override string[] VlanInventoryOIDs
        {
            get { return new[] {"1.3.6.1.4.1.2636.3.40.1.5.1.5.1.2", "1.3.6.1.4.1.2636.3.40.1.5.1.6.1.7"}; }
        }

        /// <summary>
        /// Constructor needs to know own Poller type
        /// </summary>
        public VlansJuniperExVlan() : base(PollerType)
        {
        }

        /// <summary>
        /// Poll VLANs from SNMP data source
        /// </summary>
        /// <param name="resultList">Result list to which the polled data will be added</param>
        protected override void DoPollInternal(List<VlanItem> resultList)
        {
            // Maps the index part of each VLAN row's OID to its VLAN ID, so that port rows can be
            // tied back to a VLAN.
            var dicTempIndexToVlanId = new Dictionary<int, int>();
            //Juniper EX does not follow MIB so we need to querry it manualy
            string[] vlanBaseOIDs;
            COID[][] vlanBaseTable;

            //VLAN data
            vlanBaseOIDs = new[] { "1.3.6.1.4.1.2636.3.40.1.5.1.5.1.2", "1.3.6.1.4.1.2636.3.40.1.5.1.5.1.5" };
            vlanBaseTable = GetTable(vlanBaseOIDs);
            // A length of 3 means column 0 plus the two requested columns. Any other shape skips
            // the table and leaves the list unchanged.
            if (vlanBaseTable != null && vlanBaseTable.Length == 3)
            {
                for (int i = 0; i < vlanBaseTable[0].Length; i++)
                {
                    // Only rows with a VLAN ID are kept. A missing name becomes null.
                    if (vlanBaseTable[2][i] != null)
                    {
                        resultList.Add(new VlanItem
                                           {
                                               VlanID = (int)vlanBaseTable[2][i].NumberValue,
                                               VlanStatus = VlanStatus.Active, // detailed status for all VLANs is determined next
                                               VlanName = vlanBaseTable[1][i] != null ? vlanBaseTable[1][i].Value : null,
                                               VlanTag = null,
                                               VlanIfIndex = null
                                           });
                        // A repeated row index overwrites the earlier entry.
                        dicTempIndexToVlanId[SnmpHelper.GetIndexFromOid(vlanBaseTable[2][i])] = (int)vlanBaseTable[2][i].NumberValue;
                    }
                }
            }

            //For VLANS we need more informartion, so we do not do it for inventory
            if (PollerSettings.InventoryPoll)
                return;

            //VLAN port data
            vlanBaseOIDs = new[] { "1.3.6.1.4.1.2636.3.40.1.5.1.6.1.7", "1.3.6.1.4.1.2636.3.40.1.5.1.6.1.8" };
            vlanBaseTable = GetTable(vlanBaseOIDs);
            if (vlanBaseTable != null && vlanBaseTable.Length == 3)
            {
                for (int i = 0; i < vlanBaseTable[0].Length; i++)
                {
                    // The index is taken from column 0. Rows whose index was not seen in the VLAN
                    // table are ignored.
                    int tempIndex = SnmpHelper.GetIndexFromOid(vlanBaseTable[0][i]);
                    if (dicTempIndexToVlanId.ContainsKey(tempIndex))
                    {
                        var vlanId = dicTempIndexToVlanId[tempIndex];

                        // Find returns the first item with that ID, so if two items share an ID,
                        // only the first is updated.
                        VlanItem vlanItem = resultList.Find(p => p.VlanID == vlanId);
                        if (vlanItem != null)
                        {
                            if (vlanBaseTable[1][i] != null)
                            {
                                // port is suspended
                                if(vlanBaseTable[1][i].NumberValue == 2)
                                {
                                    // Once a VLAN is set to suspended, later rows for the same
                                    // VLAN do not set it back to active.
                                    vlanItem.VlanStatus = VlanStatus.Suspended;
                                }
                            }
                            if (vlanBaseTable[2][i] != null)
                            {
                                // The last non-null value wins. For example, if map entry 5 points
                                // to VLAN 100, a port row at index 5 with values 2 and 17 leaves
                                // VLAN 100 suspended with interface index 17.
                                vlanItem.VlanIfIndex = (int)vlanBaseTable[2][i].NumberValue;
                            }
                        }
                    }
                }
            }
        }
    }
}

/*
 * Polls VLAN data from a VTP VLAN table over SNMP and adds one VlanItem per VLAN to the caller's
 * list. An inventory poll walks only the VLAN-name column and takes each VLAN ID from the OID
 * index. A regular poll reads the state, name, type and ifIndex columns as a table, converts the
 * numeric state to a VlanStatus, and drops non-positive ifIndex values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Common;
using ValteMex.Orion.Core.Models.Enums;
using ValteMex.Orion.Core.Pollers.Topology.Results;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
    public class VlansVtpVlan : VlansPollerBase
    {
        public const string PollerType = "N.Topology_Vlans.SNMP.VtpVlan";

        public VlansVtpVlan() : base(PollerType)
        {
        }

        protected override string[] VlanInventoryOIDs
        {
            get
            {
                return new[] {"1.3.6.1.4.1.9.9.46.1.3.1"};
            }
        }

        protected override void DoPollInternal(List<VlanItem> resultList)
        {
            if (PollerSettings.InventoryPoll)
            {
                var vtpVlanNames = GetSubTree(SnmpHelper.CorrectMissingDotInOID("1.3.6.1.4.1.9.9.46.1.3.1.1.4"));
                // The VLAN ID comes from the index part of each returned OID, and the name comes
                // from the varbind value.
                resultList.AddRange(vtpVlanNames.Select(p => new VlanItem
                                                                {
                                                                    VlanID = SnmpHelper.GetIndexFromOid(p),
                                                                    VlanName =p.Value
                                                                }));
            }
            else
            {
                // get data for polled vlans
                var oidsToPoll = new[]
                                     {
                                         // vtpVlanState
                                         "1.3.6.1.4.1.9.9.46.1.3.1.1.2",
                                         
                                         // vtpVlanName
                                         "1.3.6.1.4.1.9.9.46.1.3.1.1.4",

                                         // vtpVlanType
                                         "1.3.6.1.4.1.9.9.46.1.3.1.1.6",

                                         // vtpVlanIfIndex
                                         "1.3.6.1.4.1.9.9.46.1.3.1.1.18"
                                     };
                // The code reads column 0 for the row OID and columns 1 to 4 for state, name, type
                // and ifIndex, matching the order of oidsToPoll.
                var table = GetTable(oidsToPoll);

                // A null table or a table with any other column count adds nothing, so the list is
                // left unchanged without an error.
                if (table != null && table.Length == 5)
                {
                    for (int i = 0; i < table[0].Length; i++)
                    {
                        // last number part of OID vtpVlanState.X is VlanID
                        var parts = table[0][i].OID.Split('.');
                        int vlanID = int.Parse(parts[parts.Length - 1]);

                        // A missing ifIndex cell gives null, and a present cell is parsed as an
                        // integer.
                        int? ifIndex = table[4][i] == null ? (int?) null : int.Parse(table[4][i].Value);
                        // Missing state, name or type cells become Unknown, null and null, so a
                        // row is still added when only the state column has a value.
                        resultList.Add(new VlanItem
                                       {
                                           VlanID = vlanID,
                                           VlanStatus =
                                               table[1][i] != null ? 
                                               TranslateCiscoVlanState((int)table[1][i].NumberValue) :
                                               VlanStatus.Unknown,
                                           VlanName = table[2][i] != null ? table[2][i].Value : null,
                                           VlanTag = table[3][i] != null ? table[3][i].Value : null,

                                           // SWIS doesn't accept 0 ifIndex foreign keys
                                           VlanIfIndex = ifIndex > 0 ? ifIndex : null
                                       });
                    }
                }
            }
        }

        /// <summary>
        /// Translates Cisco vtp vlan state indication to a similar
        /// ValteMex.Orion.Core.Models.Enums.VlanStatus enum instance.
        /// </summary>
        /// <param name="ciscoStatus">
        /// The value of Cisco vtpVlanState
        /// </param>
        /// <returns>
        /// An instance of ValteMex.Orion.Core.Models.Enums.VlanStatus
        /// </returns>
        private static VlanStatus TranslateCiscoVlanState(int ciscoStatus)
        {
            // Maps vtpVlanState codes: 1 gives LinksUp, 2 gives LinksDown, and 3 and 4 both give
            // Suspended.
            switch (ciscoStatus)
            {
                // operational
                case 1:
                    return VlanStatus.LinksUp;

                // mtuTooBigForDevice
                case 2:
                    return VlanStatus.LinksDown;

                // mtuTooBigForTrunk
                case 3:
                // suspended
                case 4:
                    return VlanStatus.Suspended;
            }

            // Any other code, such as 0 or 5, falls through to Unknown.
            return VlanStatus.Unknown;
        }
    }
}

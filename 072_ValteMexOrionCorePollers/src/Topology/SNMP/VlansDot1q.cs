/*
 * Lists VLANs from two SNMP tables. It walks the current table for VLAN indexes, optionally
 * filtered, and walks the static table for names. It then adds one active VlanItem per distinct
 * index, taking the name from the static table when it has a row with the same index. Both table
 * OIDs are also exposed for inventory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Models.Enums;
using ValteMex.Orion.Core.Pollers.Topology.Results;
using ValteMex.Orion.Pollers.Framework.SNMP;


namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
    public class VlansDot1q : VlansPollerBase
    {
        public const string PollerType = "N.Topology_Vlans.SNMP.Dot1q";

        private const string VlanCurTableOid = "1.3.6.1.2.1.17.7.1.4.2.1.3";
        private const string VlanStaticTableOid = "1.3.6.1.2.1.17.7.1.4.3.1.1";

        protected override string[] VlanInventoryOIDs => new[] { VlanCurTableOid, VlanStaticTableOid };

        public VlansDot1q()
            : base(PollerType)
        { }

        protected override void DoPollInternal(List<VlanItem> resultList)
        {
            // The corrected OID form is used both for logging and for the walk.
            var vlanCurTable = SnmpHelper.CorrectMissingDotInOID(VlanCurTableOid);
            LogPoll(vlanCurTable);
            Func<COID, bool> filterCriteria = null;

            // When CollectAll is false, only rows whose index passes IsValidVlanID are kept. The
            // static table is always read in full.
            if (!PollerSettings.CollectAll)
                filterCriteria = (oid) => IsValidVlanID(SnmpHelper.GetIndexFromOid(oid));

            var vlanCurOids = GetSubTree(vlanCurTable, filterCriteria);

            var vlanStaticTable = SnmpHelper.CorrectMissingDotInOID(VlanStaticTableOid);
            LogPoll(vlanStaticTable);

            var vlanStaticOids = GetSubTree(vlanStaticTable);

            // Distinct ensures that an index appearing in several current-table rows produces a
            // single item.
            var indexes = vlanCurOids.Select(_ => SnmpHelper.GetIndexFromOid(_)).Distinct();

            // OID's value of curTable (VLAN index) is numerical
            // and OID's value of staticTable (VLAN name) is a string
            var names = vlanStaticOids.ToDictionary(_ => SnmpHelper.GetIndexFromOid(_), p => p.Value);

            foreach (var idx in indexes)
            {
                // Every listed VLAN is marked Active.
                var item = new VlanItem() { VlanID = idx, VlanStatus = VlanStatus.Active };

                // An index with no static-table row keeps its default name. Static-table rows
                // whose index does not appear in the current table are ignored.
                if (names.ContainsKey(idx))
                    item.VlanName = names[idx];

                resultList.Add(item);
            }
        }
    }
}

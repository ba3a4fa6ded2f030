/*
 * Maps bridge port numbers to interface indexes per VLAN and tags each port as trunk, access or
 * undefined. DoPoll first reads the trunk table and then saves the original community or context.
 * For each configured VLAN it injects that VLAN's settings before collecting mappings into one
 * shared list. Ports are classified from the trunk dictionary afterwards, and the poll succeeds
 * only when at least one mapping was found.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Models.Enums;
using ValteMex.Orion.Core.Pollers.Topology.Results;
using ValteMex.Orion.Core.SharedCredentials.Credentials;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
    public class PortsDot1dBase : PortsPollerBase
    {
        public const string PollerType = "N.Topology_PortsMap.SNMP.Dot1dBase";

        public PortsDot1dBase()
            : base(PollerType)
        {            
        }


        protected override NodePortsMapResult DoPoll()
        {
            var result = new NodePortsMapResult { Outcome = ResultState.Failed };

            var portInterfaceMap = new List<PortInterfaceMapItem>();
            // This table is read before any InjectVlanInfo call, so it is queried before any
            // VLAN-specific settings are injected.
            var ciscoVlanTrunkInterfaces = GetCiscoVlanTrunkInterfaces();

            this.SaveOriginalCommunityOrContext();

            foreach (int vlanID in PollerSettings.VlanIDs)
            {
                InjectVlanInfo(vlanID);

                GetPortMappings(ref portInterfaceMap, vlanID, "1.3.6.1.2.1.17.1.4.1.2", "1.3.6.1.2.1.17.1.4.1.1");
            }

            //check if port is trunk
            foreach (var item in portInterfaceMap)
            {
                if (ciscoVlanTrunkInterfaces.ContainsKey(item.IfIndex))
                {
                    // Interfaces missing from the trunk table become Undefined, including every
                    // port on a device where that table could not be read.
                    item.PortType = ciscoVlanTrunkInterfaces[item.IfIndex] ? VlanPortType.Trunk : VlanPortType.Access;
                }
                else
                {
                    item.PortType = VlanPortType.Undefined;
                }
            }

            result.Map = portInterfaceMap.ToArray();
            if (result.Map.Length > 0)
            {
                result.Outcome = ResultState.Success;
            }
            else
            {
                result.Error = new ResultError(4000u, "No PortID to IfIndex mappings were collected from device");
            }            
            return result;
        }

        protected override InventoryPollerResult DoInventory()
        {
            return DetectOIDSupportForVLANs("1.3.6.1.2.1.17.1.4.1.2", InventorySettings);
        }

        private Dictionary<int, bool> GetCiscoVlanTrunkInterfaces()
        {
            var result = new Dictionary<int, bool>();

            try
            {                                
                // get ports which are trunks
                var tables = base.GetTable(new[] { OIDs.Topology.CiscoTrunk.vtpVlanTunkPortDynamicState_BulbTableColumn, OIDs.Topology.CiscoTrunk.vtpVlanTunkPortDynamicStatus_BulbTableColumn });
                // The table holds one column more than was requested: column 0 supplies the
                // interface index through its OID, and columns 1 and 2 hold the two requested
                // values.
                if (tables != null && tables.Length == 3)
                {
                    for (int i = 0; i < tables[0].Length; i++)
                    {
                        decimal state = tables[1][i].NumberValue;
                        decimal status = tables[2][i].NumberValue;

                        // Example: state 1 or 5 is a trunk whatever the status; state 3 with
                        // status 1 is a trunk, while state 3 with status 2 is not.
                        bool isTrunk = (state == 1) || (state == 5) || (((state == 3) || (state == 4)) && (status == 1));

                        // A repeated index makes Dictionary.Add throw ArgumentException and a
                        // non-numeric index makes int.Parse throw; neither exception is caught
                        // here.
                        result.Add(int.Parse(tables[0][i].OID), isTrunk);
                    }
                }
            }
            catch (SnmpTableResponseException)
            {
                // column missing → this is not Cisco device, returning empty dictionary
            }            

            return result;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Orion.Core.Models.Enums;
using ValteMex.Orion.Core.Pollers.Topology.Results;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Net.SNMP;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
    public class PortsJuniperExVlan : PortsPollerBase
    {
        public const string PollerType = "N.Topology_PortsMap.SNMP.JuniperExVlan";

        public PortsJuniperExVlan() : 
            base(PollerType)
		{

		}

		/// <summary>
		/// Polls port mapping to ifIndex on a Juniper EX device
        /// Repeats what is done in dot1dBaseNoVLANs and adds information on 
        /// PortID to VLAN mapping for tagged ports. Does not overwrite any
        /// VLAN PortID mapping already collected.
		/// </summary>
		/// <returns></returns>
        protected override NodePortsMapResult DoPoll()
        {
            var result = new NodePortsMapResult { Outcome = ResultState.Failed };
            
            // 1. Poll with Dot1dBase poller
            var nonVlanPoller = new PortsDot1dBaseNoVLANs();
            // Runs the plain dot1dBase poller with this poller's own globals, settings and
            // credentials, so its PortID to IfIndex map is the base for the VLAN data.
            var basePollResult = (NodePortsMapResult)nonVlanPoller.DoPoll(Globals, Settings, PollerSettings, Credentials);

            // Without a base map there is no PortID to IfIndex lookup for VLAN rows, so the inner
            // error is passed on and the result stays Failed.
            if (basePollResult.Outcome != ResultState.Success)
            {
                result.Error = basePollResult.Error;
                return result;
            }

            var newMapping = basePollResult.Map;

            var finalMappings = new List<PortInterfaceMapItem>();

            // 2. Collect VLAN id mapping from the EX VLAN table, keyed by the VLAN index
            var vlanPortOIDS = new[]
             {
                 "1.3.6.1.4.1.2636.3.40.1.5.1.5.1.5",
                 "1.3.6.1.4.1.2636.3.40.1.5.1.5.1.4"
             };
            var vlanIndices = new Dictionary<int, int>();
            // GetTable is expected to return the index column plus one column per OID, so a table
            // of any other shape is skipped and every VLAN ID ends up null.
            var table = GetTable(vlanPortOIDS);
            if (table != null && table.Length == 3)
            {
                for (var x = 0; x < table[0].Length; x++)
                {
                    if (table[1][x] != null && table[2][x] != null)
                    {
                        // Keyed by the second column's value (the VLAN index used in the port
                        // subtree) and mapped to the first column's value; a later row with the
                        // same key overwrites an earlier one.
                        vlanIndices[(int) (table[2][x].NumberValue)] = (int) (table[1][x].NumberValue);
                    }
                }
            }

            // 3.  Collect VLAN information from table. PortId mapping is correct by 
            //      ifIndex, VLAN is not correct by ifIndex but correct by PortIds   
            var subtree = GetSubTree(SnmpHelper.CorrectMissingDotInOID("1.3.6.1.4.1.2636.3.40.1.5.1.7.1.5"));
            foreach (var oid in subtree)
            {
                // The OID suffix is read as <vlanIndex>.<portId>; int.Parse throws if either part
                // is not numeric.
                var parts = oid.OID.Split(new[] {'.'});

                // last index is portId
                var portId = int.Parse(parts[parts.Length - 1]);

                // second to last index is the VLAN index
                var vlanId = int.Parse(parts[parts.Length - 2]);

                // look up the first port with this portId
                var item = newMapping.FirstOrDefault(p => p.PortID == portId);
                if (item != null)
                {
                    // Any value other than 1, including values outside the expected set, is
                    // treated as Tagged.
                    var portType = oid.NumberValue == 1 ? VlanPortType.Access : VlanPortType.Tagged;
                    finalMappings.Add(new PortInterfaceMapItem
                        {
                            IfIndex = item.IfIndex,
                            PortID = portId,
                            PortType = portType,
                            // if VlanIndices does not contain the index, then create a null entry since there is a slot already for the information
                            VlanID = (!vlanIndices.ContainsKey(vlanId)) ? null : (int?) (vlanIndices[vlanId]),
                        });
                }
            }

            // 4.  Add remaining ports that were not collected with VLAN information
            finalMappings.AddRange(newMapping.Where(p => !finalMappings.Exists(q => q.PortID == p.PortID || q.IfIndex == p.IfIndex)));

            result.Map = finalMappings.ToArray();
            if (result.Map.Length > 0)
            {
                result.Outcome = ResultState.Success;

            }
            else
            {
                result.Error = new ResultError(4000, "No PortID to IfIndex mappings were collected from device");
            }

		    return result;
		}
		
		/// <summary>
		/// Looks for Juniper Ex device.
		/// </summary>
		/// <returns></returns>
        protected override InventoryPollerResult DoInventory()
        {
		    try
		    {
                var oids = new List<string>
                    {
                        SnmpHelper.CorrectMissingDotInOID("1.3.6.1.2.1.17.1.4.1.1"),
                        SnmpHelper.CorrectMissingDotInOID("1.3.6.1.4.1.2636.3.40.1.5.1.5.1.4"),
                        SnmpHelper.CorrectMissingDotInOID("1.3.6.1.4.1.2636.3.40.1.5.1.7.1.5")
                    };
                var results = GetNextOids(oids);
                // GetNextOids returns the next OID after each root, so a result outside its root
                // means that column is empty; all three columns must hold data.
                if (results.Count != 3 || !results[0].OID.StartsWith(oids[0], StringComparison.OrdinalIgnoreCase) || !results[1].OID.StartsWith(oids[1], StringComparison.OrdinalIgnoreCase) || !results[2].OID.StartsWith(oids[2], StringComparison.OrdinalIgnoreCase))
                    return InventoryPollerResult.NotSupportedResult;

		        return InventoryPollerResult.SupportedResult;
		    }
		    catch (SnmpResponseException ex)
		    {
		        // The device answers NoSuchName when it lacks these objects, which means
		        // unsupported rather than failed; other SNMP errors propagate.
		        if (ex.ErrorNumber == 31002) // NoSuchName
		            return InventoryPollerResult.NotSupportedResult;

		        throw;
		    }
		}
    }
}

/*
 * Builds a port-to-interface map with VLAN and port type for one switch family. DoPoll first runs
 * PortsDot1dBaseNoVLANs with the same settings and credentials to get the base port/ifIndex map.
 * It then walks a vendor port-VLAN column and a VLAN type column, reads hybrid tables when any
 * hybrid type appears, and emits one item per port listed in each VLAN row. Ports that no VLAN row
 * produced are appended from the base map. DoInventory probes three columns with one get-next.
 */
using ValteMex.Net.SNMP;
using ValteMex.Orion.Common;
using ValteMex.Orion.Core.Models.Enums;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using System;
using System.Collections.Generic;
using System.Linq;

using ValteMex.Orion.Core.Pollers.Topology.Results;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
    public class Ports3Com : PortsPollerBase
    {
        public const string PollerType = "N.Topology_PortsMap.SNMP.3Com";

        public Ports3Com()
            : base(Ports3Com.PollerType)
        {
        }

        protected override NodePortsMapResult DoPoll()
        {
            var result = new NodePortsMapResult() { Outcome = ResultState.Errored };
            var dot1dBaseNoVLANs = new PortsDot1dBaseNoVLANs();
            // The base poller shares this poller's globals, settings, poller settings and
            // credentials, and any failure there ends this poll with the same error.
            var dot1dBasePortResult = (NodePortsMapResult)dot1dBaseNoVLANs.DoPoll(Globals, Settings, PollerSettings, Credentials);
            if (dot1dBasePortResult.Outcome != ResultState.Success)
            {
                result.Error = dot1dBasePortResult.Error;
                return result;
            }

            // Each entry pairs a bridge PortID with an IfIndex; VLAN rows below keep only ports
            // found in this list.
            var unlabeledPorts = dot1dBasePortResult.Map;

            System.Collections.Generic.List<PortInterfaceMapItem> finalMappings = new List<PortInterfaceMapItem>();
            const string OIDPortVLAN = "1.3.6.1.4.1.43.45.1.2.23.1.2.1.1.1.3";
            const string OIDVLANType = "1.3.6.1.4.1.43.45.1.2.23.1.1.1.1.5";

            // Keys are the OID index of each row and values are the port IDs decoded from its hex
            // bitmap; ToDictionary throws ArgumentException if an index repeats.
            var untaggedPortsByVLANIndex = this.GetSubTree(SnmpHelper.CorrectMissingDotInOID(OIDPortVLAN)).ToDictionary(p => SnmpHelper.GetIndexFromOid(p), p => this.GetPortIDsStandard(p.HexValue));

            // Raw integers are cast straight to the nested enum, so values outside 1 to 4 pass
            // through and later map to Unknown.
            var vLANIndexTypes = this.GetSubTree(SnmpHelper.CorrectMissingDotInOID(OIDVLANType)).ToDictionary(p => SnmpHelper.GetIndexFromOid(p), p => (VlanPortType3ComEnum)((int)p.NumberValue));

            var taggedHybridPortsByVLANIndex = new Dictionary<int, Dictionary<int, bool>>();
            // The hybrid tables are read only when at least one row reports Hybrid.
            if (vLANIndexTypes.ContainsValue(VlanPortType3ComEnum.Hybrid))
            {
                const string OID3ComHybridPortsTrunkedTable = "1.3.6.1.4.1.43.45.1.2.23.1.1.3.1.2";
                const string OID3ComHybridPortsUntrunkedTable = "1.3.6.1.4.1.43.45.1.2.23.1.1.3.1.3";
                const string OID3ComHybridPortElements3EnabledTable = "1.3.6.1.4.1.43.45.1.2.23.1.1.3.1.4";
                const string OID3ComHybridPortElements4EnabledTable = "1.3.6.1.4.1.43.45.1.2.23.1.1.3.1.5";

                var table = this.GetTable(new string[]
                                              {
                                                  OID3ComHybridPortsTrunkedTable,
                                                  OID3ComHybridPortsUntrunkedTable,
                                                  OID3ComHybridPortElements3EnabledTable,
                                                  OID3ComHybridPortElements4EnabledTable
                                              });
                // The rows are read only when five arrays come back: the first supplies each row's
                // index, and the other four are decoded as port bitmaps in order.
                if (table != null && table.Length == 5)
                {
                    for (int index = 0; index < table[0].Length; index++)
                    {
                        var vlanIndex = SnmpHelper.GetIndexFromOid(table[0][index]);

                        // Maps a port ID to a flag; later writes win, so a port set true from the
                        // second array and false from the fourth ends false.
                        var taggedPortsWxC = new Dictionary<int, bool>();

                        foreach (var portID in this.GetPortIDs(table[1][index].HexValue))
                        {
                            taggedPortsWxC[portID] = true;
                        }

                        foreach (var portID in this.GetPortIDs(table[2][index].HexValue))
                        {
                            // Ports from this array and from the fifth are shifted by 2048 so they
                            // do not overlap the IDs from the other two arrays; for example, port
                            // 3 is stored as 2051.
                            taggedPortsWxC[portID + 2048] = true;
                        }

                        foreach (var portID in this.GetPortIDs(table[3][index].HexValue))
                        {
                            taggedPortsWxC[portID] = false;
                        }

                        foreach (var portID in this.GetPortIDs(table[4][index].HexValue))
                        {
                            taggedPortsWxC[portID + 2048] = false;
                        }

                        // Add throws if two rows share an index.
                        taggedHybridPortsByVLANIndex.Add(vlanIndex, taggedPortsWxC);
                    }
                }
            }

            foreach (var untaggedPortsByVLAN in untaggedPortsByVLANIndex)
            {
                // A port listed under several VLAN rows yields one map item per row.
                foreach (var portId in untaggedPortsByVLAN.Value)
                {
                    // Ports missing from the base map are skipped and get no item here.
                    var indexedPort = unlabeledPorts.FirstOrDefault(p => p.PortID == portId);
                    if (indexedPort != null)
                    {
                        VlanPortType vLANPortType = VlanPortType.Unknown;
                        // The type lookup uses the port's IfIndex as the key, not the VLAN row
                        // key, and the type stays Unknown when that IfIndex has no entry.
                        if (vLANIndexTypes.ContainsKey(indexedPort.IfIndex))
                        {
                            var vLANPortType3Com = vLANIndexTypes[indexedPort.IfIndex];
                            if (vLANPortType3Com == VlanPortType3ComEnum.Hybrid)
                            {
                                // For Hybrid, the outer key is the IfIndex and the inner key is
                                // the VLAN row key; true gives Trunk, false gives Access, and a
                                // missing entry stays Unknown.
                                if (taggedHybridPortsByVLANIndex.ContainsKey(indexedPort.IfIndex) && taggedHybridPortsByVLANIndex[indexedPort.IfIndex].ContainsKey(untaggedPortsByVLAN.Key))
                                {
                                    vLANPortType = taggedHybridPortsByVLANIndex[indexedPort.IfIndex][untaggedPortsByVLAN.Key] ? VlanPortType.Trunk : VlanPortType.Access;
                                }
                            }
                            else
                            {
                                // Hybrid never reaches here, so ConvertPortType only sees Trunk,
                                // Access, Fabric or unlisted values in this call.
                                vLANPortType = this.ConvertPortType(vLANPortType3Com);
                            }
                        }

                        finalMappings.Add(
                            new PortInterfaceMapItem()
                            {
                                PortID = portId,
                                VlanID = untaggedPortsByVLAN.Key,
                                IfIndex = indexedPort.IfIndex,
                                PortType = vLANPortType
                            });
                    }

                }
            }

            // Add unassigned ports
            finalMappings.AddRange(unlabeledPorts.Where(p => !finalMappings.Exists(q => q.PortID == p.PortID || q.IfIndex == p.IfIndex)));

            // The map is set but Outcome stays Errored as set at the top of DoPoll.
            result.Map = finalMappings.ToArray();
            return result;
        }

        protected override InventoryPollerResult DoInventory()
        {
            InventoryPollerResult result;
            try
            {
                var baseOid = SnmpHelper.CorrectMissingDotInOID("1.3.6.1.2.1.17.1.4.1.2");
                var VLANTypeOid = SnmpHelper.CorrectMissingDotInOID("1.3.6.1.4.1.43.45.1.2.23.1.1.1.1.5");
                var PortLinkTypeOid = SnmpHelper.CorrectMissingDotInOID("1.3.6.1.4.1.43.45.1.2.23.1.2.1.1.1.3");

                // One get-next for the three column roots; each answer must still fall inside the
                // column it was asked for.
                List<COID> nextOids = this.GetNextOids(new List<string> { baseOid, VLANTypeOid, PortLinkTypeOid });

                if (nextOids.Count == 3 && nextOids[0].OID.StartsWith(baseOid, StringComparison.OrdinalIgnoreCase) &&
                    nextOids[1].OID.StartsWith(VLANTypeOid, StringComparison.OrdinalIgnoreCase) && nextOids[2].OID.StartsWith(PortLinkTypeOid, StringComparison.OrdinalIgnoreCase))
                {
                    return InventoryPollerResult.SupportedResult;
                }
                return InventoryPollerResult.NotSupportedResult;
            }
            catch (SnmpResponseException exception)
            {
                // Error 31002 turns into NotSupported; all other SNMP response errors propagate.
                if (exception.ErrorNumber != 31002)
                {
                    throw;
                }

                return InventoryPollerResult.NotSupportedResult;
            }
        }

        private IEnumerable<int> GetPortIDs(string allPorts)
        {
            // The shared GetPortIDs overload receives 5, a step of -4 for odd indexes and 12 for
            // even ones, and an adder that reads the four low bits high to low as portId+3, +2,
            // +1, +0; for example value 9 adds portId+3 and portId.
            return this.GetPortIDs(allPorts, 5, (int index) => (index % 2 == 1 ? -4 : 12), (List<int> list, int portId, int value) =>
            {
                if ((value & 8) != 0)
                {
                    list.Add(portId + 3);
                }
                if ((value & 4) != 0)
                {
                    list.Add(portId + 2);
                }
                if ((value & 2) != 0)
                {
                    list.Add(portId + 1);
                }
                if ((value & 1) != 0)
                {
                    list.Add(portId);
                }
            });
        }

        private List<int> GetPortIDsStandard(string allPorts)
        {
            // Differs from the decoder above: it passes 1 and a constant step of 4, and reads bits
            // high to low as portId, +1, +2, +3, so value 12 (bits 8 and 4) adds portId and
            // portId+1.
            return this.GetPortIDs(allPorts, 1, (int index) => 4, (List<int> list, int portId, int value) =>
            {
                if ((value & 8) != 0)
                {
                    list.Add(portId);
                }
                if ((value & 4) != 0)
                {
                    list.Add(portId + 1);
                }
                if ((value & 2) != 0)
                {
                    list.Add(portId + 2);
                }
                if ((value & 1) != 0)
                {
                    list.Add(portId + 3);
                }
            });
        }

        private VlanPortType ConvertPortType(VlanPortType3ComEnum portType3Com)
        {
            // Both Trunk and Hybrid give Trunk; Fabric and any unlisted value give Unknown.
            switch (portType3Com)
            {
                case VlanPortType3ComEnum.Access:
                    return VlanPortType.Access;
                case VlanPortType3ComEnum.Trunk:
                case VlanPortType3ComEnum.Hybrid:
                    return VlanPortType.Trunk;
                default:
                    return VlanPortType.Unknown;
            }
        }

        /// <summary>
        /// Values match the integers read from the VLAN type column through the cast in DoPoll.
        /// </summary>
        private enum VlanPortType3ComEnum
        {
            Trunk = 1,
            Access = 2,
            Hybrid = 3,
            Fabric = 4
        }
    }
}

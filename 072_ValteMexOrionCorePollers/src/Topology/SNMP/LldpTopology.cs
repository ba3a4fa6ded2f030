/*
 * Collects LLDP neighbour data over SNMP, one item per local port and remote index, with remote
 * port ID, port description, system name and, where available, a management address and interface
 * index. DoPoll first reads the remote management address table into a map keyed by (local port
 * number, remote index), then reads the remote systems table and joins each row to that map by the
 * same pair parsed from the row OID. PortToIPAddressMap returns the same map keyed by port alone.
 * DoInventory requires both tables to answer get-next before reporting support.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Collections = System.Collections;
using System.Management;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Pollers.Topology.Results;
using System.Text.RegularExpressions;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
    public class LldpTopology : TopologyPollerBase
    {
        public const string PollerType = "N.Topology_LLDP.SNMP.lldpRemoteSystemsData";

        public override PollerDescription Description => new PollerDescription
        {
            PollerType = PollerType,
            ResultType = typeof(NodeLldpResult).Name
        };

        protected SnmpInventorySettings InventorySettings { get; set; }

        protected override PollerResultBase CreateResultInstance()
        {
            return new NodeLldpResult();
        }

        protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
        {
            LogPoll();

            var result = new NodeLldpResult {Outcome = ResultState.Down}; // assume worst case
            // The result has three columns, the row OID in column 0 and the two requested columns
            // after it, which is the shape the map builder reads.
            var remoteManAddrOids = GetTable(new [] { "1.0.8802.1.1.2.1.4.2.1.3.", "1.0.8802.1.1.2.1.4.2.1.4." }); 
            Dictionary<Tuple<int, int>, LldpRemoteManAddrEntry> portIPAddressMap = PortToIPAddressMapByLocalPortNumberRemIndex(remoteManAddrOids);
            var all = GetTable(new[]
                {
                    "1.0.8802.1.1.2.1.4.1.1.7.",
                    "1.0.8802.1.1.2.1.4.1.1.8.",
                    "1.0.8802.1.1.2.1.4.1.1.9.",
                    "1.0.8802.1.1.2.1.4.1.1.5."
                });
            // Column 0 supplies the OID from which port number and index are parsed; columns 1 to
            // 4 follow the order of the OIDs above.
            result.Items = new LldpTopologyItem[all[0].Length];
            if (all.Length > 0)
            {
                // Any character above U+007F makes a value be emitted in its hex form, for the
                // port ID and system name but not the port description.
                var regexNonASCII = new Regex(@"[^\u0000-\u007F]");
                for (var i = 0; i < all[0].Length; i++)
                {
                    var remote = all[3][i];
                    var remoteLoc = all[4][i];
                    // The system name comes from column 3 when present and non-empty, else from
                    // column 4, else empty; either source switches to hex when it holds non-ASCII
                    // characters.
                    var remoteSysName = remote != null && !string.IsNullOrEmpty(remote.Value) ? (regexNonASCII.IsMatch(remote.Value) ? remote.HexValue : remote.Value): (remoteLoc != null ? (regexNonASCII.IsMatch(remoteLoc.Value) ? remoteLoc.HexValue: remoteLoc.Value) : string.Empty);
                    result.Items[i] = new LldpTopologyItem
                                            {
                                                LocalPortNumber = all[0][i] != null ? int.Parse(all[0][i].OID.Split(".".ToCharArray())[1]) : 0,
                                                Index = all[0][i] != null ? int.Parse(all[0][i].OID.Split(".".ToCharArray())[2]) : 0,
                                                RemotePortId = all[1][i] != null ? (regexNonASCII.IsMatch(all[1][i].Value) ? all[1][i].HexValue : all[1][i].Value) : string.Empty,
                                                RemotePortDescription = all[2][i] != null ? all[2][i].Value : string.Empty,
                                                RemoteSystemName = remoteSysName
                                            };
                    LldpRemoteManAddrEntry remoteManAddr;
                    // Rows with no management address entry keep the default RemoteIpAddress and
                    // RemoteIfIndex.
                    if (portIPAddressMap.TryGetValue(Tuple.Create(result.Items[i].LocalPortNumber, result.Items[i].Index), out remoteManAddr))
                    {
                        result.Items[i].RemoteIpAddress = remoteManAddr.IpAddress;
                        result.Items[i].RemoteIfIndex = remoteManAddr.IfIndex;
                    }
                }
            }

            if (result.Items.Length > 0)
            {
                result.Outcome = ResultState.Success;
            }
            else
            {
                result.Error = new ResultError(ResultErrorType.DataProcessingFailure, "No LLDP entries were collected from device");
            }

            return result;
        }

        /// <param name="oids">Should be not null, and have three members (in this implementation only)</param>
        public static Dictionary<int, LldpRemoteManAddrEntry> PortToIPAddressMap(COID[][] oids)
        {
            // Several remote indexes on one port collapse to a single entry: the group's last
            // enumerated entry wins.
            var newMap = PortToIPAddressMapByLocalPortNumberRemIndex(oids);
            return newMap.GroupBy(it => it.Key.Item1) // local port number (we drop the lldpRemIndex)
                .ToDictionary(
                g => g.Key,
                g => g.Last().Value // ip address for it
            );
        }
        /// <param name="oids">Should be not null, and have three members (in this implementation only)</param>
        private static Dictionary<Tuple<int, int>, LldpRemoteManAddrEntry> PortToIPAddressMapByLocalPortNumberRemIndex(COID[][] oids)
        {
            var ret = new Dictionary<Tuple<int, int>, LldpRemoteManAddrEntry>();

            // A null, empty or rowless table yields an empty map, so DoPoll simply finds no
            // addresses.
            if (oids != null && oids.Length > 0 && oids[0].Length > 0)
            {
                for (int i = 0; i < oids[0].Length; i++)
                {
                    if (oids[0][i] != null)
                    {
                        var remoteManAddrEntry = new LldpRemoteManAddrEntry();
                        // Split on '.', part 1 is the local port, part 2 the remote index, part 4
                        // the type code and parts 5 onward the address values.
                        string[] parts = oids[0][i].OID.Split(new char[] { '.' });
                        int lldpLocalPortNum = int.Parse(parts[1]);
                        int lldpRemIndex = int.Parse(parts[2]);
                        // The raw OID stays as the address when there are too few parts or the
                        // type code matches no case below.
                        remoteManAddrEntry.IpAddress = oids[0][i].OID; // Fallback

                        // IfIndex is filled only when the OID carries address parts; shorter OIDs
                        // leave it at its default.
                        if (parts.Length > 5)
                        {
                            int addrTypeCode = int.Parse(parts[4]);

                            // https://en.wikipedia.org/wiki/IEEE_802.1AB#Management_Address

                            switch (addrTypeCode)
                            {
                                case 4:
                                    remoteManAddrEntry.IpAddress = string.Format("{0}.{1}.{2}.{3}", parts[5], parts[6], parts[7], parts[8]);
                                    break;
                                case 10:
                                case 17:
                                    // Each part is taken as a character code, so 104, 111, 115,
                                    // 116 give "host".
                                    var sb = new StringBuilder();
                                    for (int z = 5; z < parts.Length; z++)
                                    {
                                        sb.Append((char)int.Parse(parts[z]));
                                    }
                                    remoteManAddrEntry.IpAddress = sb.ToString();
                                    break;
                                case 16:
                                    // Each part becomes two hex digits, with a colon before every
                                    // even-numbered one after the first, so 254, 128, 0, 1 give
                                    // "FE80:0001".
                                    var hex = new StringBuilder();
                                    int ptr = 0;
                                    for (int z = 5; z < parts.Length; z++)
                                    {
                                        if (ptr != 0 && ptr % 2 == 0)
                                            hex.Append(":");
                                        hex.Append(int.Parse(parts[z]).ToString("X2"));
                                        ptr++;
                                    }
                                    remoteManAddrEntry.IpAddress = hex.ToString();
                                    break;
                            }

                            // Column 2 of the same row gives the interface index, or 0 when that
                            // cell is missing.
                            var ifS = oids[2][i];

                            remoteManAddrEntry.IfIndex = (ifS == null) ? 0 : Convert.ToInt32(ifS.NumberValue);
                        }
                       
                        // A repeated (port, index) pair overwrites the earlier entry instead of
                        // throwing.
                        ret[Tuple.Create(lldpLocalPortNum, lldpRemIndex)] = remoteManAddrEntry;
                    }
                }
            }

            return ret;
        }


        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
        {
            InventorySettings = SettingsHelper.ValidateInventorySettings<SnmpInventorySettings>(inventorySettings);
            try
            {
                // The management address table is probed first and the remote systems table only
                // after it answers; each get-next reply must stay inside its column.
                var oidList = GetNextOids(new List<string> { "1.0.8802.1.1.2.1.4.2.1.3." });
                if (oidList.Any(oid => oid.OID.StartsWith("1.0.8802.1.1.2.1.4.2.1.3.")))
                {
                    oidList = GetNextOids(new List<string> { "1.0.8802.1.1.2.1.4.1.1.7." });
                    if (oidList.Any(oid => oid.OID.StartsWith("1.0.8802.1.1.2.1.4.1.1.7.")))
                        return InventoryPollerResult.SupportedResult;
                }
            }
            catch (ValteMex.Orion.Pollers.Framework.SNMP.SnmpResponseException e)
            {
                // Error 31002 counts as not supported; other SNMP errors are rethrown.
                if (e.ErrorNumber == 31002)
                    return InventoryPollerResult.NotSupportedResult;
                else
                    throw;
            }
            return InventoryPollerResult.NotSupportedResult;
        }


    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using ValteMex.MSP.Topology.Models.Models;
using ValteMex.Net.SNMP;

namespace ValteMex.MSP.Topology.Adapter
{
    /// <summary>
    /// Discovers the nodes of a job's addresses (its Ips, Ranges and Subnets, less ExcludeIps). Each address
    /// is asked over ICMP echo, over SNMP for its system group (with the job's SNMP credentials in turn until
    /// one answers) and over WMI for its operating system (with the job's WMI credentials in turn). An SNMP
    /// node gives its interfaces (ifTable) and, unless the job ignores it, its bridge forwarding table: a MAC
    /// address learned on a port that belongs to an interface of another node is a connection.
    /// SNMP agents are asked on port 161, or on the port that the environment variable TOPOLOGY_SNMP_PORT names.
    /// </summary>
    public class TopologyScanner : ITopologyScanner
    {
        private const string SysDescr = "1.3.6.1.2.1.1.1.0";
        private const string SysObjectId = "1.3.6.1.2.1.1.2.0";
        private const string SysName = "1.3.6.1.2.1.1.5.0";
        private const string SysServices = "1.3.6.1.2.1.1.7.0";
        private const string IfEntry = "1.3.6.1.2.1.2.2.1.";
        private const string FdbPort = "1.3.6.1.2.1.17.4.3.1.2";
        private const string BasePortIfIndex = "1.3.6.1.2.1.17.1.4.1.2";

        private readonly ISnmpManager snmp = SnmpManagerAdapter.Instance;

        public TopologyScanner()
        {
            int port;
            SnmpPort = int.TryParse(Environment.GetEnvironmentVariable("TOPOLOGY_SNMP_PORT"), out port) ? port : 161;
            TimeoutInMs = 1000;
        }

        public int SnmpPort { get; set; }

        /// <summary>How long an address is waited for, per protocol and try.</summary>
        public int TimeoutInMs { get; set; }

        public TopologyResult Execute(TopologyJob topologyJob)
        {
            if (topologyJob == null)
                throw new ArgumentNullException("topologyJob");
            var result = new TopologyResult();
            var bridges = new Dictionary<string, Dictionary<string, int>>();
            Parallel.ForEach(Addresses(topologyJob), new ParallelOptions { MaxDegreeOfParallelism = 32 }, address =>
            {
                Credential snmpCredential;
                var node = Probe(address.ToString(), topologyJob, out snmpCredential);
                if (node == null)
                    return;
                var interfaces = snmpCredential == null ? new List<DiscoveredInterface>() : Interfaces(node.Ip, snmpCredential);
                var bridge = snmpCredential == null || topologyJob.IgnoreBridgeTable ? null : BridgeTable(node.Ip, snmpCredential);
                lock (result)
                {
                    result.Nodes.Add(node);
                    result.Interfaces.AddRange(interfaces);
                    if (bridge != null && bridge.Count > 0)
                        bridges[node.Ip] = bridge;
                }
            });
            result.Nodes.Sort((a, b) => Number(IPAddress.Parse(a.Ip)).CompareTo(Number(IPAddress.Parse(b.Ip))));
            foreach (var bridge in bridges)
            {
                foreach (var learned in bridge.Value)
                {
                    var target = result.Interfaces.FirstOrDefault(i => i.MacAddress == learned.Key && i.NodeIp != bridge.Key);
                    if (target != null)
                        result.Connections.Add(new DiscoveredConnection { SourceIp = bridge.Key, SourceIfIndex = learned.Value, TargetIp = target.NodeIp, TargetIfIndex = target.IfIndex, MacAddress = learned.Key });
                }
            }
            return result;
        }

        /// <summary>The job's IPv4 addresses in order, each once; a subnet without its network and broadcast address.</summary>
        public static IEnumerable<IPAddress> Addresses(TopologyJob job)
        {
            var numbers = new SortedSet<uint>();
            foreach (var ip in job.Ips ?? new List<string>())
                numbers.Add(Number(IPAddress.Parse(ip.Trim())));
            foreach (var range in job.Ranges ?? new List<IpRange>())
            {
                for (ulong n = Number(IPAddress.Parse(range.Start.Trim())); n <= Number(IPAddress.Parse(range.End.Trim())); n++)
                    numbers.Add((uint)n);
            }
            foreach (var subnet in job.Subnets ?? new List<Subnet>())
            {
                uint mask = Number(IPAddress.Parse(subnet.Mask.Trim()));
                ulong first = Number(IPAddress.Parse(subnet.Address.Trim())) & mask, last = first | ~mask;
                if (last - first > 1)
                {
                    first++;
                    last--;
                }
                for (ulong n = first; n <= last; n++)
                    numbers.Add((uint)n);
            }
            foreach (var ip in job.ExcludeIps ?? new List<string>())
                numbers.Remove(Number(IPAddress.Parse(ip.Trim())));
            return numbers.Select(n => new IPAddress(BitConverter.GetBytes((uint)IPAddress.HostToNetworkOrder((int)n))));
        }

        private static uint Number(IPAddress address)
        {
            return (uint)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(address.GetAddressBytes(), 0));
        }

        /// <summary>
        /// The node at the address, or null when nothing answers (or only ICMP does and the job ignores
        /// such nodes). Its credential id is the WMI credential's, counted after the hypervisor credentials.
        /// </summary>
        private DiscoveredNode Probe(string ip, TopologyJob job, out Credential snmpCredential)
        {
            var credentials = job.Credentials ?? new List<Credential>();
            var node = new DiscoveredNode { Ip = ip, Protocols = new List<string>() };
            if (Ping(ip))
                node.Protocols.Add("ICMP");

            snmpCredential = null;
            foreach (var credential in credentials)
            {
                var system = Get(ip, credential, SysDescr, SysObjectId, SysName, SysServices);
                if (system == null)
                    continue;
                snmpCredential = credential;
                node.Protocols.Add("SNMP");
                node.Description = system[0];
                node.SysObjectId = system[1];
                node.Name = system[2];
                int services;
                int.TryParse(system[3], out services);
                node.SubType = (services & 0x40) != 0 ? DiscoveredNodeSubType.Computer
                    : (services & 0x06) != 0 ? DiscoveredNodeSubType.NetworkDevice : DiscoveredNodeSubType.Unknown;
                break;
            }

            int credentialId = credentials.Count(c => c is VimCredential);
            foreach (var credential in credentials.OfType<WmiCredential>())
            {
                credentialId++;
                var os = OperatingSystem(ip, credential);
                if (os == null)
                    continue;
                node.Protocols.Add("WMI");
                node.SubType = DiscoveredNodeSubType.WindowsComputer;
                node.CredentialId = credentialId;
                node.Name = node.Name ?? os["CSName"] as string;
                node.Description = os["Caption"] as string ?? node.Description;
                break;
            }

            if (node.Protocols.Count == 0 || (job.IgnoreIcmpOnly && node.Protocols.SequenceEqual(new[] { "ICMP" })))
                return null;
            return node;
        }

        private bool Ping(string ip)
        {
            try
            {
                using (var ping = new Ping())
                    return ping.Send(ip, TimeoutInMs).Status == IPStatus.Success;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>The values of the OIDs (null for one the agent lacks), or null when the agent does not answer.</summary>
        private string[] Get(string ip, Credential credential, params string[] oids)
        {
            var request = Request(ip, credential, SNMPQueryType.Get, oids);
            if (request == null)
                return null;
            try
            {
                var response = snmp.Query(request);
                if (response.OIDs.Count != oids.Length)
                    return null;
                return response.OIDs.Select(o => o.ValueType < SNMPValueType.NoSuchObject ? o.Value : null).ToArray();
            }
            catch (SnmpException)
            {
                return null;
            }
        }

        private List<COID> Walk(string ip, Credential credential, string column)
        {
            var rows = new List<COID>();
            string oid = column;
            try
            {
                while (true)
                {
                    var response = snmp.Query(Request(ip, credential, SNMPQueryType.GetNext, oid));
                    var row = response.ErrorNumber == 0 ? response.OIDs.FirstOrDefault() : null;
                    if (row == null || !row.OID.StartsWith(column + ".") || row.ValueType >= SNMPValueType.NoSuchObject)
                        return rows;
                    rows.Add(row);
                    oid = row.OID;
                }
            }
            catch (SnmpException)
            {
                return rows;
            }
        }

        private SNMPRequest Request(string ip, Credential credential, SNMPQueryType type, params string[] oids)
        {
            var request = new SNMPRequest { TargetIP = ip, TargetPort = SnmpPort, QueryType = type, Timeout = TimeSpan.FromMilliseconds(TimeoutInMs), Retries = 1 };
            var community = credential as SnmpCommunity;
            var user = credential as SnmpCredential;
            if (community != null)
            {
                request.SNMPVersion = SNMPVersion.SNMP2c;
                request.Community = community.Community;
            }
            else if (user != null)
            {
                // The client derives the keys from passwords; a credential with ready keys cannot be used.
                if ((user.SecurityLevel != SnmpSecurityLevel.NoAuthNoPriv && !user.AuthKeyIsPassword)
                    || (user.SecurityLevel == SnmpSecurityLevel.AuthPriv && !user.PrivacyKeyIsPassword))
                    return null;
                request.SNMPVersion = SNMPVersion.SNMP3;
                request.UserName = user.SecurityName;
                request.Context = user.ContextName;
                if (user.SecurityLevel != SnmpSecurityLevel.NoAuthNoPriv)
                {
                    request.AuthType = user.AuthProtocol == SnmpAuthProtocol.SHA ? SNMPv3AuthType.SHA1 : SNMPv3AuthType.MD5;
                    request.AuthPassword = user.AuthKey;
                }
                if (user.SecurityLevel == SnmpSecurityLevel.AuthPriv)
                {
                    request.PrivacyType = user.PrivacyProtocol == SnmpPrivacyProtocol.AES ? SNMPv3PrivacyType.AES128 : SNMPv3PrivacyType.DES56;
                    request.PrivacyPassword = user.PrivacyKey;
                }
            }
            else
            {
                return null;
            }
            request.OIDs.AddRange(oids);
            return request;
        }

        /// <summary>The ifTable rows: description, type, speed, MAC address, operational status.</summary>
        private List<DiscoveredInterface> Interfaces(string ip, Credential credential)
        {
            var interfaces = new SortedDictionary<int, DiscoveredInterface>();
            Func<COID, DiscoveredInterface> row = value =>
            {
                int index = int.Parse(value.OID.Substring(value.OID.LastIndexOf('.') + 1));
                DiscoveredInterface found;
                if (!interfaces.TryGetValue(index, out found))
                    interfaces[index] = found = new DiscoveredInterface { NodeIp = ip, IfIndex = index };
                return found;
            };
            foreach (var value in Walk(ip, credential, IfEntry + "2"))
                row(value).Name = value.Value;
            foreach (var value in Walk(ip, credential, IfEntry + "3"))
                row(value).Type = (int)value.NumberValue;
            foreach (var value in Walk(ip, credential, IfEntry + "5"))
                row(value).Speed = (long)value.NumberValue;
            foreach (var value in Walk(ip, credential, IfEntry + "6"))
                row(value).MacAddress = Mac(Enumerable.Range(0, value.HexValue.Length / 2).Select(i => Convert.ToByte(value.HexValue.Substring(2 * i, 2), 16)));
            foreach (var value in Walk(ip, credential, IfEntry + "8"))
                row(value).OperStatus = (int)value.NumberValue;
            return interfaces.Values.ToList();
        }

        /// <summary>The MAC addresses the bridge learned, with the interface index of their port.</summary>
        private Dictionary<string, int> BridgeTable(string ip, Credential credential)
        {
            var portIfIndex = Walk(ip, credential, BasePortIfIndex).ToDictionary(v => v.OID.Substring(BasePortIfIndex.Length + 1), v => (int)v.NumberValue);
            var learned = new Dictionary<string, int>();
            foreach (var value in Walk(ip, credential, FdbPort))
            {
                int ifIndex;
                if (portIfIndex.TryGetValue(value.Value, out ifIndex))
                    learned[Mac(value.OID.Substring(FdbPort.Length + 1).Split('.').Select(byte.Parse))] = ifIndex;
            }
            return learned;
        }

        private static string Mac(IEnumerable<byte> bytes)
        {
            var mac = string.Join(":", bytes.Select(b => b.ToString("X2")));
            return mac.Length == 0 ? null : mac;
        }

        private ManagementBaseObject OperatingSystem(string ip, WmiCredential credential)
        {
            try
            {
                var options = new ConnectionOptions { Username = credential.UserName, Password = credential.Password, Timeout = TimeSpan.FromMilliseconds(TimeoutInMs) };
                var scope = new ManagementScope(@"\\" + ip + @"\root\cimv2", options);
                scope.Connect();
                using (var searcher = new ManagementObjectSearcher(scope, new ObjectQuery("SELECT Caption, CSName FROM Win32_OperatingSystem")))
                {
                    foreach (ManagementBaseObject os in searcher.Get())
                        return os;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }
    }
}

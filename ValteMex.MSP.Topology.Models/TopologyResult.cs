using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using Newtonsoft.Json;

namespace ValteMex.MSP.Topology.Models.Models
{
    /// <summary>
    /// What a discovery job found: the nodes that answered, their interfaces and the connections
    /// between them.
    /// </summary>
    public class TopologyResult
    {
        public TopologyResult()
        {
            Nodes = new List<DiscoveredNode>();
            Interfaces = new List<DiscoveredInterface>();
            Connections = new List<DiscoveredConnection>();
        }

        public List<DiscoveredNode> Nodes { get; set; }
        public List<DiscoveredInterface> Interfaces { get; set; }
        public List<DiscoveredConnection> Connections { get; set; }

        /// <summary>
        /// The result as JSON, gzipped, in base64: the payload's encoded models.
        /// </summary>
        public string ToGzippedJson()
        {
            byte[] json = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this));
            using (var buffer = new MemoryStream())
            {
                using (var gzip = new GZipStream(buffer, CompressionMode.Compress))
                {
                    gzip.Write(json, 0, json.Length);
                }
                return Convert.ToBase64String(buffer.ToArray());
            }
        }
    }

    public enum DiscoveredNodeSubType
    {
        Unknown,
        NetworkDevice,
        Computer,
        WindowsComputer
    }

    /// <summary>
    /// A node that answered. CredentialId counts from 1 over the job's hypervisor credentials and
    /// then its WMI credentials: the one that the node accepted.
    /// </summary>
    public class DiscoveredNode
    {
        public string Ip { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string SysObjectId { get; set; }
        public DiscoveredNodeSubType SubType { get; set; }
        /// <summary>The protocols it answered: ICMP, SNMP, WMI.</summary>
        public List<string> Protocols { get; set; }
        public int? CredentialId { get; set; }
        public string AssetTag { get; set; }
    }

    /// <summary>An interface of an SNMP node (its ifTable row).</summary>
    public class DiscoveredInterface
    {
        public string NodeIp { get; set; }
        public int IfIndex { get; set; }
        public string Name { get; set; }
        public int Type { get; set; }
        public string MacAddress { get; set; }
        public long Speed { get; set; }
        public int OperStatus { get; set; }
    }

    /// <summary>
    /// A link from a switch port to the interface of another node whose MAC address the switch
    /// learned on that port.
    /// </summary>
    public class DiscoveredConnection
    {
        public string SourceIp { get; set; }
        public int SourceIfIndex { get; set; }
        public string TargetIp { get; set; }
        public int TargetIfIndex { get; set; }
        public string MacAddress { get; set; }
    }

    /// <summary>
    /// What the agent sends back for a job: when it ran, whether it failed, and the result
    /// (TopologyResult.ToGzippedJson).
    /// </summary>
    public class TopologyJobPayload
    {
        public DateTime PlannedStart { get; set; }
        public DateTime ActualStart { get; set; }
        public DateTime JobEnd { get; set; }
        public bool IsError { get; set; }
        public string ErrorMessage { get; set; }
        public string EncodedModels { get; set; }
    }
}

using System.Collections.Generic;

namespace ValteMex.MSP.Topology.Models.Models
{
    /// <summary>
    /// A topology discovery job as the server configures it: when it runs, the addresses it scans
    /// (single addresses, ranges and subnets, less the excluded ones) and the credentials it tries.
    /// </summary>
    public class TopologyJob
    {
        public int TopologyJobId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Schedule Schedule { get; set; }
        public List<string> Ips { get; set; }
        public List<IpRange> Ranges { get; set; }
        public List<Subnet> Subnets { get; set; }
        public List<string> ExcludeIps { get; set; }
        /// <summary>Connections are not read from the switches' bridge forwarding tables.</summary>
        public bool IgnoreBridgeTable { get; set; }
        /// <summary>Addresses that answer only to ICMP echo are not reported as nodes.</summary>
        public bool IgnoreIcmpOnly { get; set; }
        public int HopCount { get; set; }
        public List<Credential> Credentials { get; set; }
    }

    /// <summary>
    /// A cron pattern (minute hour day month weekday); a one-time job runs once at the pattern's next time.
    /// </summary>
    public class Schedule
    {
        public string Pattern { get; set; }
        public bool IsOneTimeJob { get; set; }
    }

    /// <summary>The IPv4 addresses from Start to End, both included.</summary>
    public class IpRange
    {
        public string Start { get; set; }
        public string End { get; set; }
    }

    /// <summary>The host addresses of an IPv4 subnet (Mask dotted, e.g. 255.255.255.0).</summary>
    public class Subnet
    {
        public string Address { get; set; }
        public string Mask { get; set; }
    }
}

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ValteMex.Common.Snmp;
using ValteMex.Orion.Core.Models.Enums;

namespace ValteMex.Orion.Core.Models.Enums
{
    public enum VlanPortType
    {
        Unknown = 0,
        Access = 1,
        Trunk = 2,
        Undefined = 3,
        Tagged = 4,
        TaggedPort = 4,
        UntaggedPort = 5
    }

    /// <summary>Status of an IPv6 address of a node (IP-MIB).</summary>
    public enum IPStatus
    {
        Preferred = 1,
        Valid = 1,
        Deprecated = 2,
        Invalid = 3,
        Inaccessible = 4,
        Unknown = 5,
        Tentative = 6,
        Duplicate = 7,
        Optimistic = 8
    }

    public enum VlanStatus
    {
        Unknown = 0,
        Active = 1,
        Suspended = 2,
        NonExistent = 3,
        LinksUp = 4,
        LinksDown = 5
    }
}

namespace ValteMex.Orion.Core.Models.DiscoveredObjects
{
    [DataContract]
    [Serializable]
    public class DiscoveredVolume
    {
        [DataMember] public int DiscoveredNodeID { get; set; }
        [DataMember] public int VolumeIndex { get; set; }
        [DataMember] public string VolumeDescription { get; set; }
        [DataMember] public VolumeType VolumeType { get; set; }
        [DataMember] public bool IsSelected { get; set; }
    }

    [DataContract]
    [Serializable]
    public class VLANItem
    {
        [DataMember] public int Id { get; set; }
        [DataMember] public string Name { get; set; }
    }

    [DataContract]
    [Serializable]
    public class PortMapItem
    {
        [DataMember] public int VlanId { get; set; }
        [DataMember] public int InterfaceIndex { get; set; }
        [DataMember] public VlanPortType PortType { get; set; }
    }

    [DataContract]
    [Serializable]
    public class DiscoveredVLANs
    {
        [DataMember] public List<VLANItem> VlanItems { get; set; }
        [DataMember] public List<PortMapItem> PortMapItems { get; set; }
    }
}

namespace ValteMex.Orion.Core.Models.Discovery
{
    [DataContract]
    [Serializable]
    public class RouteTableData
    {
        [DataMember] public string IpRouteDest { get; set; }
        [DataMember] public int IpRouteIfIndex { get; set; }
        [DataMember] public string IpRouteNextHop { get; set; }
        [DataMember] public string IpRouteMask { get; set; }
        [DataMember] public int IpRouteType { get; set; }
    }

    [DataContract]
    [Serializable]
    public class Subnet
    {
        public Subnet()
        {
        }

        public Subnet(string subnetIP, string subnetMask)
        {
            SubnetIP = subnetIP;
            SubnetMask = subnetMask;
            Selected = true;
        }

        [DataMember] public string SubnetIP { get; set; }
        [DataMember] public string SubnetMask { get; set; }
        [DataMember] public bool Selected { get; set; }

        public override string ToString()
        {
            return SubnetIP + "/" + SubnetMask;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ValteMex.NPM.Common.Models
{
    /// <summary>A connectivity unit of a fibre-channel device (FIBRE-CHANNEL-MGMT-MIB connUnitTable).</summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.valtemex.com/2008/NPM")]
    public class FCUnit
    {
        [DataMember] public string ConnUnitID { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public int Ports { get; set; }
        [DataMember] public string Product { get; set; }
        [DataMember] public string SerialNumber { get; set; }
        [DataMember] public FCUnitState State { get; set; }
        [DataMember] public FCUnitStatus Status { get; set; }
        [DataMember] public FCUnitType Type { get; set; }
    }

    [Serializable]
    [DataContract(Namespace = "http://schemas.valtemex.com/2008/NPM")]
    public class FCPort
    {
        [DataMember] public int Index { get; set; }
        [DataMember] public string WWN { get; set; }
        [DataMember] public FCPortHWState HWState { get; set; }
        [DataMember] public int PhysicalNumber { get; set; }
        [DataMember] public FCPortType Type { get; set; }
        /// <summary>The virtual fabric the port belongs to; 0 when none is known.</summary>
        [DataMember] public int VsanID { get; set; }
    }

    [Serializable]
    [DataContract(Namespace = "http://schemas.valtemex.com/2008/NPM")]
    public class FCSensor
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public string Message { get; set; }
        [DataMember] public FCSensorStatus Status { get; set; }
        [DataMember] public FCSensorType Type { get; set; }
        [DataMember] public FCSensorCharacteristics Characteristics { get; set; }
    }

    [Serializable]
    [DataContract(Namespace = "http://schemas.valtemex.com/2008/NPM")]
    public class FCRevision
    {
        [DataMember] public string RevisionID { get; set; }
        [DataMember] public string RevisionDescription { get; set; }
    }

    /// <summary>A virtual fabric of a fibre-channel switch.</summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.valtemex.com/2008/NPM")]
    public class VSAN
    {
        [DataMember] public int ID { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public VsanMediaType MediaType { get; set; }
        [DataMember] public VsanAdminState AdminState { get; set; }
        [DataMember] public VsanLoadBalancingType LoadBalancingType { get; set; }
        [DataMember] public VsanOperationalState OperationalState { get; set; }
        [DataMember] public int InteroperabilityValue { get; set; }
    }

    public enum FCUnitType
    {
        Unknown = 1, Other = 2, Hub = 3, Switch = 4, Gateway = 5, Converter = 6, Hba = 7, ProxyAgent = 8, StorageDevice = 9,
        Host = 10, StorageSubsystem = 11, Module = 12, SwDriver = 13, StorageAccessDevice = 14, Wdm = 15, Ups = 16, Nas = 17
    }

    public enum FCUnitState
    {
        Unknown = 1, Online = 2, Offline = 3
    }

    public enum FCUnitStatus
    {
        Unknown = 1, Unused = 2, Ok = 3, Warning = 4, Failed = 5
    }

    public enum FCPortType
    {
        Unknown = 1, Other = 2, NotPresent = 3, HubPort = 4, NPort = 5, NlPort = 6, FlPort = 7, FPort = 8, EPort = 9, GPort = 10,
        DomainCtl = 11, HubController = 12, Scsi = 13, Escon = 14, Lan = 15, Wan = 16, Ac = 17, Dc = 18, Ssa = 19, Wdm = 20,
        Ib = 21, IpStore = 22
    }

    public enum FCPortHWState
    {
        Unknown = 1, Failed = 2, Bypassed = 3, Active = 4, Loopback = 5, TxFault = 6, NoMedia = 7, LinkDown = 8
    }

    public enum FCSensorStatus
    {
        Unknown = 1, Other = 2, Ok = 3, Warning = 4, Failed = 5
    }

    public enum FCSensorType
    {
        Unknown = 1, Other = 2, Battery = 3, Fan = 4, PowerSupply = 5, Transmitter = 6, Enclosure = 7, Board = 8, Receiver = 9
    }

    public enum FCSensorCharacteristics
    {
        Unknown = 1, Other = 2, Temperature = 3, Pressure = 4, Emf = 5, CurrentValue = 6, Airflow = 7, Frequency = 8, Power = 9,
        Door = 10
    }

    public enum VsanMediaType
    {
        FibreChannel = 1, FibreChannelOverIp = 2
    }

    public enum VsanAdminState
    {
        Active = 1, Suspended = 2
    }

    public enum VsanLoadBalancingType
    {
        SrcIdDestId = 1, SrcIdDestIdOxId = 2
    }

    public enum VsanOperationalState
    {
        Up = 1, Down = 2
    }
}

namespace ValteMex.NPM.Common.Models.Discovery
{
    /// <summary>An interface found on a node by an interface inventory, with the poller types it supports.</summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.valtemex.com/2008/NPM")]
    public partial class DiscoveredInterface
    {
        public DiscoveredInterface()
        {
            Pollers = new List<string>();
        }

        [DataMember] public int InterfaceIndex { get; set; }
        /// <summary>ifDescr.</summary>
        [DataMember] public string InterfaceName { get; set; }
        [DataMember] public string IfName { get; set; }
        /// <summary>ifAlias.</summary>
        [DataMember] public string InterfaceAlias { get; set; }
        [DataMember] public int InterfaceType { get; set; }
        /// <summary>0 for the interfaces of the standard interface table, else the vendor table's number.</summary>
        [DataMember] public int InterfaceSubType { get; set; }
        /// <summary>MAC address as upper-case hex.</summary>
        [DataMember] public string PhysicalAddress { get; set; }
        [DataMember] public int AdminStatus { get; set; }
        [DataMember] public int OperStatus { get; set; }
        [DataMember] public List<string> Pollers { get; set; }
    }
}

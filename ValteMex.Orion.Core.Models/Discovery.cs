using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Linq;
using ValteMex.Common.Snmp;
using ValteMex.Orion.Core.Models.DiscoveredObjects;
using ValteMex.Orion.Core.Models.Enums;
using ValteMex.Orion.Core.Models.OldDiscoveryModels;

namespace ValteMex.Orion.Core.Models.Enums
{
    public enum DiscoveryStatus
    {
        Unknown = 0,
        None = 0,
        Running = 1,
        Finished = 2,
        Error = 3,
        Canceled = 4,
        AbortedAfterRestart = 5,
        NotCompleted = 6
    }
}

namespace ValteMex.Orion.Core.Models.Discovery
{
    public enum DiscoveryPhase
    {
        Unknown,
        Detection,
        Inventory,
        PostProcessing,
        Import
    }

    /// <summary>Status of a discovery profile or job: the state, a text and the phase it is in.</summary>
    [DataContract]
    [Serializable]
    public class DiscoveryComplexStatus
    {
        public DiscoveryComplexStatus(DiscoveryStatus status, string description) : this(status, description, DiscoveryPhase.Unknown)
        {
        }

        public DiscoveryComplexStatus(DiscoveryStatus status, string description, DiscoveryPhase phase)
        {
            Status = status;
            Description = description;
            Phase = phase;
        }

        [DataMember] public DiscoveryStatus Status { get; private set; }
        [DataMember] public string Description { get; private set; }
        [DataMember] public DiscoveryPhase Phase { get; private set; }

        public override string ToString()
        {
            return string.Format("{0} {1} {2}", Status, Phase, Description);
        }
    }

    /// <summary>Progress of a discovery job, changed by the phases as they go.</summary>
    public class OrionDiscoveryJobProgressInfo
    {
        public int HopNumber { get; set; }
        public int TotalElementCount { get; set; }
        public int ProcessingElementCount { get; set; }
        public int ProcessedElementCount { get; set; }
        public string EndPointName { get; set; }
        public DiscoveryComplexStatus Status { get; set; }
    }

    /// <summary>A discovery's result: the part of each plug-in.</summary>
    [DataContract]
    [Serializable]
    public class DiscoveryResultBase
    {
        public DiscoveryResultBase()
        {
            PluginResults = new List<DiscoveryPluginResultBase>();
        }

        [DataMember] public List<DiscoveryPluginResultBase> PluginResults { get; private set; }
        [DataMember] public int EngineId { get; set; }

        public T GetPluginResultOfType<T>() where T : DiscoveryPluginResultBase
        {
            return PluginResults.OfType<T>().FirstOrDefault();
        }
    }

    /// <summary>One plug-in's part of a discovery result.</summary>
    [DataContract]
    [Serializable]
    public abstract partial class DiscoveryPluginResultBase
    {
        [DataMember] public int? ProfileId { get; set; }
        [DataMember] public string PluginTypeName { get; set; }
    }

    /// <summary>A plug-in's settings of a discovery profile.</summary>
    [DataContract]
    [Serializable]
    public abstract class DiscoveryPluginConfigurationBase
    {
    }

    /// <summary>The settings a discovery job runs with.</summary>
    [DataContract]
    [Serializable]
    public class DiscoveryConfigurationBase
    {
    }

    /// <summary>A plug-in's description of its part of a discovery job.</summary>
    [DataContract]
    [Serializable]
    public abstract class DiscoveryPluginJobDescriptionBase
    {
    }

    /// <summary>
    /// Plug-in items of a profile, kept as XML: &lt;DiscoveryPluginItems&gt; with one &lt;Item type="..."&gt; per item,
    /// the item in the data-contract form of its type.
    /// </summary>
    public class DiscoveryPluginItems<T> : List<T> where T : class
    {
        public DiscoveryPluginItems()
        {
        }

        public DiscoveryPluginItems(string xml)
        {
            if (string.IsNullOrWhiteSpace(xml))
                return;
            foreach (var item in XElement.Parse(xml).Elements("Item"))
            {
                var type = Type.GetType((string)item.Attribute("type"), true);
                using (var reader = item.Elements().First().CreateReader())
                    Add((T)new DataContractSerializer(type).ReadObject(reader));
            }
        }

        public string ToXml()
        {
            var root = new XElement("DiscoveryPluginItems");
            foreach (var item in this)
            {
                var document = new XDocument();
                using (var writer = document.CreateWriter())
                    new DataContractSerializer(item.GetType()).WriteObject(writer, item);
                root.Add(new XElement("Item", new XAttribute("type", item.GetType().AssemblyQualifiedName), document.Root));
            }
            return root.ToString(SaveOptions.DisableFormatting);
        }
    }

    /// <summary>A plug-in that makes its result from a result of the scheduled (older) discovery.</summary>
    public interface IScheduledResultConvertor
    {
        DiscoveryPluginResultBase CreatePluginResultFromOldDiscoveryResult(DiscoveryResult oldResult);
    }
}

namespace ValteMex.Orion.Core.Models.Interfaces
{
    /// <summary>A group of discovered objects shown together.</summary>
    public interface IDiscoveredObjectGroup
    {
        Guid ID { get; }
    }

    /// <summary>A group whose counts the scheduled discovery's node list shows: SQL of its total and new items for a node.</summary>
    public interface IDiscoveredObjectGroupScheduledImport : IDiscoveredObjectGroup
    {
        string GetSqlQueryCount();
        string GetSqlQueryNewCount();
    }
}

namespace ValteMex.Orion.Core.Models.OldDiscoveryModels
{
    using ValteMex.Orion.Core.Models.Discovery;

    [Flags]
    public enum DiscoveryNodeStatus
    {
        Nothing = 0,
        Ignored = 1,
        NotIgnored = 2,
        Managed = 4,
        Unmanaged = 8,
        ChangedNodeInterfaces = 16,
        Scheduled = 32,
        NotScheduled = 64,
        Imported = 128
    }

    public static class DiscoveryNodeStatusExtensions
    {
        /// <summary>True when every flag of the other status is set.</summary>
        public static bool Contains(this DiscoveryNodeStatus status, DiscoveryNodeStatus other)
        {
            return (status & other) == other;
        }
    }

    public enum DiscoveryVolumeStatus
    {
        New,
        Imported
    }

    /// <summary>Result of a scheduled discovery of one profile: its nodes and the plug-ins' parts.</summary>
    [DataContract]
    [Serializable]
    public class DiscoveryResult : DiscoveryResultBase
    {
        public DiscoveryResult(int profileID)
        {
            ProfileID = profileID;
            DiscoveryNodes = new List<DiscoveryNode>();
        }

        [DataMember] public int ProfileID { get; private set; }
        [DataMember] public List<DiscoveryNode> DiscoveryNodes { get; private set; }
    }

    /// <summary>Count of a plug-in group's items on a node, and of the new ones.</summary>
    [DataContract]
    [Serializable]
    public class DiscoveryItemGroup
    {
        [DataMember] public Guid GroupID { get; set; }
        [DataMember] public int TotalCount { get; set; }
        [DataMember] public int NewCount { get; set; }
    }

    [DataContract]
    [Serializable]
    public class DiscoveryInterface
    {
        public DiscoveryInterface(int ifID, int interfaceType, string description, int operatingStatus, int interfaceStatus, string ifxName,
            string physicalAddress, string ifxAlias)
        {
            IfID = ifID;
            InterfaceType = interfaceType;
            Description = description;
            OperatingStatus = operatingStatus;
            InterfaceStatus = interfaceStatus;
            IfxName = ifxName;
            PhysicalAddress = physicalAddress;
            IfxAlias = ifxAlias;
        }

        [DataMember] public int IfID { get; private set; }
        [DataMember] public int InterfaceType { get; private set; }
        [DataMember] public string InterfaceTypeDescription { get; set; }
        [DataMember] public string Description { get; private set; }
        [DataMember] public int OperatingStatus { get; private set; }
        [DataMember] public int InterfaceStatus { get; private set; }
        [DataMember] public string IfxName { get; private set; }
        [DataMember] public string PhysicalAddress { get; private set; }
        [DataMember] public string IfxAlias { get; private set; }
    }

    [DataContract]
    [Serializable]
    public class DiscoveryVolume
    {
        public DiscoveryVolume(int storageID, VolumeType type, string description, DiscoveryVolumeStatus status)
        {
            StorageID = storageID;
            Type = type;
            Description = description;
            Status = status;
        }

        [DataMember] public int StorageID { get; private set; }
        [DataMember] public VolumeType Type { get; private set; }
        [DataMember] public string Description { get; private set; }
        [DataMember] public DiscoveryVolumeStatus Status { get; private set; }
    }

    /// <summary>A node found by a scheduled discovery, as the node list shows it.</summary>
    [DataContract]
    [Serializable]
    public class DiscoveryNode
    {
        public DiscoveryNode(int engineID, int profileID, int nodeID, string name, string primaryAddress)
        {
            EngineID = engineID;
            ProfileID = profileID;
            NodeID = nodeID;
            Name = name;
            PrimaryAddress = primaryAddress;
            Interfaces = new List<DiscoveryInterface>();
            Volumes = new List<DiscoveryVolume>();
            Groups = new List<DiscoveryItemGroup>();
            ManagedNodeId = -1;
        }

        [DataMember] public int EngineID { get; private set; }
        [DataMember] public int ProfileID { get; private set; }
        [DataMember] public int NodeID { get; private set; }
        [DataMember] public string Name { get; private set; }
        [DataMember] public string PrimaryAddress { get; private set; }
        [DataMember] public string OID { get; set; }
        [DataMember] public string SystemDescription { get; set; }
        [DataMember] public DiscoveryNodeStatus NodeStatus { get; set; }
        /// <summary>The status filter the node was loaded with.</summary>
        [DataMember] public DiscoveryNodeStatus InputStatus { get; set; }
        [DataMember] public DateTime TimeStamp { get; set; }
        [DataMember] public int NewInterfacesCount { get; set; }
        [DataMember] public int NewVolumesCount { get; set; }
        [DataMember] public int TotalInterfacesCount { get; set; }
        [DataMember] public int TotalVolumesCount { get; set; }
        /// <summary>Id of the monitored node, -1 when the node is not monitored.</summary>
        [DataMember] public int ManagedNodeId { get; set; }
        [DataMember] public string MachineType { get; set; }
        [DataMember] public string VendorType { get; set; }
        [DataMember] public string VendorIcon { get; set; }
        [DataMember] public List<DiscoveryItemGroup> Groups { get; set; }
        [DataMember] public List<DiscoveryInterface> Interfaces { get; private set; }
        [DataMember] public List<DiscoveryVolume> Volumes { get; private set; }
        [DataMember] public bool InterfacesVolumesLoaded { get; set; }
        [DataMember] public DiscoveryResultBase NodeResult { get; set; }
    }
}

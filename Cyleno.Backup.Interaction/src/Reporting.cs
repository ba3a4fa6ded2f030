using System;
using Cyleno.Backup.Model;

namespace Cyleno.Backup.Interaction.Reporting
{
    /// <summary>
    /// Entity types of the infrastructure views. Hv* are the Hv hypervisor's, the others the Evteto ones.
    /// </summary>
    public enum HierarchyEntityTypes
    {
        Server,
        Host,
        Cluster,
        Folder,
        ResourcePool,
        Vm,
        HvServer,
        HvHost,
        HvVm,
    }

    /// <summary>
    /// HostsAndClusters places each entity under its host or cluster, VmsAndTemplates under its folder.
    /// </summary>
    public enum EHierarchyView
    {
        HostsAndClusters,
        VmsAndTemplates,
    }

    /// <summary>
    /// An entity of the infrastructure as a version 6.0 server reports it (no platform).
    /// </summary>
    [Serializable]
    public class CHierarchyEntity
    {
        public CHierarchyEntity(string name, string reference, HierarchyEntityTypes type, bool hasChilds, string parentId, string hostId)
        {
            Name = name;
            Reference = reference;
            Type = type;
            this.hasChilds = hasChilds;
            ParentId = parentId;
            HostId = hostId;
        }

        public string Name { get; private set; }
        public string Reference { get; private set; }
        public HierarchyEntityTypes Type { get; private set; }
        public bool hasChilds { get; private set; }
        public string ParentId { get; private set; }
        public string HostId { get; private set; }
    }

    /// <summary>
    /// An object of a backup job as a version 6.0 server keeps it.
    /// </summary>
    [Serializable]
    public class CJobItem
    {
        public CJobItem(CHierarchyEntity objectEntry, long size, bool isIncluded, CVssOptions vssOptions, bool isVssChild, int orderNum)
        {
            ObjectEntry = objectEntry;
            Size = size;
            IsIncluded = isIncluded;
            VssOptions = vssOptions;
            IsVssChild = isVssChild;
            OrderNum = orderNum;
        }

        public CHierarchyEntity ObjectEntry { get; private set; }
        public long Size { get; private set; }
        public bool IsIncluded { get; private set; }
        public CVssOptions VssOptions { get; private set; }
        public bool IsVssChild { get; private set; }
        public int OrderNum { get; private set; }
    }
}

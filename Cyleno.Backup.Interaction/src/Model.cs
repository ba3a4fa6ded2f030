using System;
using Cyleno.Backup.Interaction.Reporting;

namespace Cyleno.Backup.Model
{
    public enum EPlatform
    {
        EEvteto,
        EHyperV,
        EEsx,
        EVcd,
        EAWS,
        EEndpointWindows,
        EEndpointAnyLinux,
    }

    /// <summary>
    /// An entity of the infrastructure with the platform it runs on.
    /// </summary>
    [Serializable]
    public class CHierarchyEntity : Cyleno.Backup.Interaction.Reporting.CHierarchyEntity
    {
        public CHierarchyEntity(string name, string reference, HierarchyEntityTypes type, bool hasChilds, string parentId, string hostId, EPlatform platform)
            : base(name, reference, type, hasChilds, parentId, hostId)
        {
            Platform = platform;
        }

        public EPlatform Platform { get; private set; }

        public static EPlatform GetPlatformByHierarchyType(HierarchyEntityTypes type)
        {
            switch (type)
            {
                case HierarchyEntityTypes.HvServer:
                case HierarchyEntityTypes.HvHost:
                case HierarchyEntityTypes.HvVm:
                    return EPlatform.EHyperV;
                default:
                    return EPlatform.EEvteto;
            }
        }
    }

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

    /// <summary>
    /// Application-aware (VSS) processing of a job object.
    /// </summary>
    [Serializable]
    public class CVssOptions
    {
        public bool Enabled { get; set; }
    }

    /// <summary>
    /// The editable settings of a backup job.
    /// </summary>
    [Serializable]
    public class CDbBackupJobInfo
    {
        [Flags]
        public enum ETargetTypeFlags
        {
            None = 0,
            Repository = 1,
        }

        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// A file-level restore from a restore point: the guest paths to restore and why.
    /// </summary>
    [Serializable]
    public class CFileLevelRestoreSpec
    {
        public Guid OibId { get; set; }
        public string Reason { get; set; }
        public string[] Items { get; set; }
    }

    /// <summary>
    /// When a job runs: daily at a time of day, or every PeriodHours after its latest run.
    /// </summary>
    [Serializable]
    public class ScheduleOptions
    {
        public bool IsDaily { get; set; }
        public TimeSpan DailyTime { get; set; }
        public int PeriodHours { get; set; }
        public DateTime LatestRun { get; set; }
    }

    [Serializable]
    public class CAutoScheduleOptions
    {
        public bool RunAutomatically { get; set; }
    }

    /// <summary>
    /// The enterprise server that a backup server reports to.
    /// </summary>
    [Serializable]
    public class CEnterpriseServerInfo
    {
        public CEnterpriseServerInfo(bool isConnected, string serverName, string url)
        {
            IsConnected = isConnected;
            ServerName = serverName;
            Url = url;
        }

        public bool IsConnected { get; private set; }
        public string ServerName { get; private set; }
        public string Url { get; private set; }
    }
}

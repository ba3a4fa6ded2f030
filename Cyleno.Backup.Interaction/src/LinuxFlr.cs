using System;
using System.Collections.Generic;
using Cyleno.Backup.Model;

namespace Cyleno.Backup.Interaction.Management
{
    /// <summary>
    /// The guest file-level restore of other OSes (remote object "LinuxFlrService"): the helper appliance
    /// that mounts a restore point, the restore sessions, the original VMs and the managed hosts.
    /// </summary>
    public interface ILinuxFlrService
    {
        /// <summary>Mounts the restore point in the helper appliance of the session and tells how to reach it.</summary>
        CFlrApplianceInfo StartAppliance(Guid restoreSessionId, Guid leaseId, Guid oibId, string staticIp);
        /// <summary>Null when there is no such session.</summary>
        CFlrRestoreSessionInfo GetRestoreSession(Guid restoreSessionId);
        CFlrRestoreSessionInfo[] GetRunningRestoreSessions();
        /// <summary>The guest of the restore point's VM; null when the VM is gone.</summary>
        CFlrGuestInfo GetOriginalVm(Guid oibId);
        CDBHost[] GetHosts();
        void DeleteHost(Guid hostId);
        /// <summary>A line of the session's log (status Success, Warning, Error; file records with their paths).</summary>
        void AddSessionLog(Guid restoreSessionId, string status, string text);
    }

    /// <summary>
    /// How to reach a machine over SSH: address, port, user and a password or a private key file.
    /// </summary>
    [Serializable]
    public class CFlrSshEndpoint
    {
        public string Address;
        public int Port;
        public string UserName;
        public string Password;
        public string KeyFile;
    }

    [Serializable]
    public class CFlrApplianceInfo : CFlrSshEndpoint
    {
        /// <summary>The folder of the appliance in which the guest's file system is mounted.</summary>
        public string MountPath;
        public string DiskName;
        public string DriveName;
        public string FileSystem;
    }

    [Serializable]
    public class CFlrGuestInfo : CFlrSshEndpoint
    {
        /// <summary>The folder that is the guest's "/".</summary>
        public string Root;
    }

    [Serializable]
    public class CFlrRestoreSessionInfo
    {
        public Guid Id;
        public Guid OibId;
        public string Reason;
        public string State;
        public string Info;
    }
}

namespace Cyleno.Backup.Model
{
    [Flags]
    public enum EPlatformFlags
    {
        None = 0,
        Windows = 1,
        Linux = 2,
        Vm = 4,
    }

    [Serializable]
    public class CPlatformFlags
    {
        public CPlatformFlags(EPlatformFlags flags)
        {
            Flags = flags;
        }

        public CPlatformFlags(Guid profileId)
        {
            ProfileId = profileId;
        }

        public EPlatformFlags Flags { get; private set; }
        public Guid ProfileId { get; private set; }
    }

    /// <summary>
    /// A platform that the backups come from, by its id.
    /// </summary>
    [Serializable]
    public class CPlatform
    {
        public static readonly CPlatform Nutanix = new CPlatform(new Guid("7c7a8d24-4d5e-4a35-9a0e-01f3b0b6b9a1"));

        public CPlatform(Guid platformId)
        {
            PlatformId = platformId;
        }

        public Guid PlatformId { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as CPlatform;
            return other != null && other.PlatformId == PlatformId;
        }

        public override int GetHashCode()
        {
            return PlatformId.GetHashCode();
        }

        public static bool operator ==(CPlatform a, CPlatform b)
        {
            return Equals(a, b);
        }

        public static bool operator !=(CPlatform a, CPlatform b)
        {
            return !Equals(a, b);
        }
    }

    public enum ELinuxFlrType
    {
        Esx,
        HyperV,
        Any,
        HvStorage,
    }

    public enum EDbJobType
    {
        Backup,
        FileRestore,
        LinFlr,
        EndpointBackup,
    }

    public enum ERemoteClientType
    {
        Console,
        FileRestore,
    }

    /// <summary>
    /// The kind of client that connects to the backup service.
    /// </summary>
    public class CRemoteClient
    {
        public CRemoteClient(ERemoteClientType type)
        {
            Type = type;
        }

        public ERemoteClientType Type { get; private set; }
        public bool CheckVersionOnConnect { get; set; }
    }

    public enum EGuestOsType
    {
        Other,
        Windows,
        Ubuntu_64,
        CentOS,
        CentOS_64,
        SUSE,
        SUSE10_32,
        SUSE10_64,
        SUSE10Plus_32,
        SUSE10Plus_64,
        SUSE11_32,
        SUSE11_64,
        SUSE11Plus_32,
        SUSE11Plus_64,
        SUSE12Plus_64,
    }

    /// <summary>
    /// A host that the backup server manages.
    /// </summary>
    [Serializable]
    public class CDBHost
    {
        /// <summary>The machine that runs the client ("This server").</summary>
        public static readonly Guid CLIENTHOSTID = new Guid("6745a759-2205-4cd2-b172-8ec8f7e60ef8");

        public enum EType
        {
            ELocal,
            EWindows,
            EHypervHost,
            ELinux,
            ELinuxHost,
            EOracleRacNode,
            EWindowsCib,
            EEsx,
            EEsxi,
            EEsxConnected,
            ELinuxAppliance,
        }

        public Guid Id;
        public string Name;
        public EType Type;
        /// <summary>The host's reference in its hypervisor.</summary>
        public string Reference;
        /// <summary>The default port group of the host's network.</summary>
        public string Network;
        public bool IsConnected;
        public bool IsTemporary;

        public bool IsLinuxAppliance()
        {
            return Type == EType.ELinuxAppliance;
        }

        public bool IsEsxOrEsxi()
        {
            return Type == EType.EEsx || Type == EType.EEsxi || Type == EType.EEsxConnected;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public interface INetworkId
    {
        string Name { get; }
    }

    public interface INetInfo
    {
        string NetworkName { get; }
    }

    [Serializable]
    public class CViNetworkInfo : INetworkId
    {
        public CViNetworkInfo(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    [Serializable]
    public class CViUndefinedNetwork : INetworkId
    {
        public string Name
        {
            get { return string.Empty; }
        }
    }

    [Serializable]
    public class ViNetInfo : INetInfo
    {
        public ViNetInfo(INetworkId network)
        {
            Network = network;
        }

        public INetworkId Network { get; private set; }

        public string NetworkName
        {
            get { return Network.Name; }
        }
    }

    [Serializable]
    public class HvNetInfo : INetInfo
    {
        public HvNetInfo(string networkName, int vlanId)
        {
            NetworkName = networkName;
            VlanId = vlanId;
        }

        public string NetworkName { get; private set; }
        public int VlanId { get; private set; }
    }

    /// <summary>
    /// The id of a restore session; None is no session.
    /// </summary>
    [Serializable]
    public class CRestoreSessionUid
    {
        public static readonly CRestoreSessionUid None = new CRestoreSessionUid(Guid.Empty);

        private CRestoreSessionUid(Guid uid)
        {
            Uid = uid;
        }

        public Guid Uid { get; private set; }

        public static CRestoreSessionUid Make(Guid uid)
        {
            return uid == Guid.Empty ? None : new CRestoreSessionUid(uid);
        }

        public override bool Equals(object obj)
        {
            var other = obj as CRestoreSessionUid;
            return other != null && other.Uid == Uid;
        }

        public override int GetHashCode()
        {
            return Uid.GetHashCode();
        }

        public static bool operator ==(CRestoreSessionUid a, CRestoreSessionUid b)
        {
            return Equals(a, b);
        }

        public static bool operator !=(CRestoreSessionUid a, CRestoreSessionUid b)
        {
            return !Equals(a, b);
        }

        public override string ToString()
        {
            return Uid.ToString();
        }
    }
}

namespace Cyleno.Backup.Model.Files
{
    /// <summary>
    /// The lease that keeps a restore session's mount alive.
    /// </summary>
    [Serializable]
    public class CLeaseUid
    {
        public CLeaseUid(Guid uid)
        {
            Uid = uid;
        }

        public Guid Uid { get; private set; }
    }
}

namespace Cyleno.Backup.Model.CFileLevelRestore
{
    public enum EFileLogRecordStatus
    {
        Success,
        Warning,
        Failure,
    }

    /// <summary>
    /// The VM that files are restored to.
    /// </summary>
    public class CTargetVmInfo
    {
        private CTargetVmInfo()
        {
        }

        public string Reference { get; private set; }
        public Guid HostId { get; private set; }
        public string VmName { get; private set; }
        public string DisplayName { get; private set; }

        public static CTargetVmInfo Create(string reference, Guid hostId, string vmName, string displayName)
        {
            return new CTargetVmInfo { Reference = reference, HostId = hostId, VmName = vmName, DisplayName = displayName };
        }
    }
}

namespace Cyleno.Backup.Model.Linux
{
    /// <summary>
    /// A guest file system that the helper appliance mounted.
    /// </summary>
    public interface IMountedDrive
    {
        string FindMountPath();
    }

    public class MountedFileSystem : IMountedDrive
    {
        public string Name { get; set; }
        public string FSName { get; set; }
        public string MountPath { get; set; }
        /// <summary>Why the file system could not be mounted; lines are separated by '@'.</summary>
        public string Error { get; set; }

        public bool IsMounted
        {
            get { return !string.IsNullOrEmpty(MountPath); }
        }

        public string FindMountPath()
        {
            return string.IsNullOrEmpty(MountPath) ? null : MountPath.TrimEnd('/') + "/";
        }
    }

    public class Drive : MountedFileSystem
    {
    }

    public class Lvm : MountedFileSystem
    {
    }

    public class Nss : MountedFileSystem
    {
    }

    public class ZfsPool : MountedFileSystem
    {
    }

    public class HardDisk
    {
        public HardDisk(string path)
        {
            Path = path;
            Drives = new List<Drive>();
        }

        public string Path { get; private set; }
        public List<Drive> Drives { get; private set; }
    }

    /// <summary>
    /// What the helper appliance found in the restore point's disks.
    /// </summary>
    public class Content
    {
        public Content()
        {
            HardDisks = new List<HardDisk>();
            Lvms = new List<Lvm>();
            Nss = new List<Nss>();
            ZfsPools = new List<ZfsPool>();
        }

        public List<HardDisk> HardDisks { get; private set; }
        public List<Lvm> Lvms { get; private set; }
        public List<Nss> Nss { get; private set; }
        public List<ZfsPool> ZfsPools { get; private set; }
    }

    public class FileInfo
    {
        public string Path { get; set; }
    }

    public class FolderInfo
    {
        public string Path { get; set; }
    }
}

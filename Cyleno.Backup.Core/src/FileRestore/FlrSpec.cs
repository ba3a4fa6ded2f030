using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core.Infrastructure;
using Cyleno.Backup.Core.InfrastructureTree;
using Cyleno.Backup.Model;
using Microsoft.Win32;

namespace Cyleno.Backup.Core
{
    /// <summary>
    /// A file-level restore: what to restore from which restore point.
    /// </summary>
    public class CFileLevelRestore
    {
        public enum EItemType
        {
            File,
            Folder,
        }

        [Serializable]
        public class RestoreItem
        {
            public EItemType ItemType { get; set; }
            public string ItemName { get; set; }
            /// <summary>The item's path in the helper appliance.</summary>
            public string ItemPath { get; set; }
        }

        public class CData
        {
            private CData()
            {
            }

            public Guid OibId { get; private set; }
            public string Reason { get; private set; }
            public Guid CredentialsId { get; private set; }
            public CSessionInitiator Initiator { get; private set; }
            public EPlatform Platform { get; private set; }

            public static CData CreateForOib(Guid oibId, string reason, Guid credentialsId, CSessionInitiator initiator, EPlatform platform)
            {
                return new CData { OibId = oibId, Reason = reason, CredentialsId = credentialsId, Initiator = initiator, Platform = platform };
            }
        }
    }

    /// <summary>
    /// The helper appliance settings that a file-level restore starts it with.
    /// </summary>
    public interface IApplianceFlrOptions
    {
        CDBHost Host { get; set; }
        bool UseNovellAppliance { get; set; }
        INetInfo NetInfo { get; set; }
        CIPProps IPProps { get; }
    }

    [Serializable]
    public class CIPProps
    {
        public bool UseStaticIp { get; set; }
        public string StaticIp { get; set; }
        public string SubnetworkMask { get; set; }
        public string DefaultGateway { get; set; }
        public bool StartFtp { get; set; }
    }

    /// <summary>
    /// A guest file-level restore of another OS through a helper appliance.
    /// </summary>
    public class CLinuxFlrSpec
    {
        public CLinuxFlrSpec(string hostName, Guid hostId, INetInfo netInfo, int vlanId, string resourcePoolRef,
            Guid restorePointId, string reason, bool useStaticIp, string staticIp, string subnetworkMask, string defaultGateway,
            bool startFtp, Guid credentialsId, bool useNovell, CRestoreSessionUid restoreSessionUid, Guid leaseId, EPlatform platform)
        {
            HostName = hostName;
            HostId = hostId;
            NetInfo = netInfo;
            VlanId = vlanId;
            ResourcePoolRef = resourcePoolRef;
            RestorePointId = restorePointId;
            Reason = reason;
            UseStaticIp = useStaticIp;
            StaticIp = staticIp;
            SubnetworkMask = subnetworkMask;
            DefaultGateway = defaultGateway;
            StartFtp = startFtp;
            CredentialsId = credentialsId;
            UseNovell = useNovell;
            RestoreSessionUid = restoreSessionUid;
            LeaseId = leaseId;
            Platform = platform;
        }

        public string HostName { get; private set; }
        public Guid HostId { get; private set; }
        public INetInfo NetInfo { get; private set; }
        public int VlanId { get; private set; }
        public string ResourcePoolRef { get; private set; }
        public Guid RestorePointId { get; private set; }
        public string Reason { get; private set; }
        public bool UseStaticIp { get; private set; }
        public string StaticIp { get; private set; }
        public string SubnetworkMask { get; private set; }
        public string DefaultGateway { get; private set; }
        public bool StartFtp { get; private set; }
        public Guid CredentialsId { get; private set; }
        public bool UseNovell { get; private set; }
        public CRestoreSessionUid RestoreSessionUid { get; private set; }
        public Guid LeaseId { get; private set; }
        public EPlatform Platform { get; private set; }
    }

    /// <summary>
    /// Options of the backup explorer's restore of a storage snapshot.
    /// </summary>
    public class CHpFlrOptions
    {
        public Guid CredentialsId { get; set; }
    }
}

namespace Cyleno.Backup.Core.Restore.Linux
{
    public interface ILinuxFlrOptions : IApplianceFlrOptions
    {
    }

    [Serializable]
    public class CLinuxFlrOptions : ILinuxFlrOptions
    {
        private readonly CIPProps m_ipProps = new CIPProps();

        public CDBHost Host { get; set; }
        public bool UseNovellAppliance { get; set; }
        public INetInfo NetInfo { get; set; }

        public CIPProps IPProps
        {
            get { return m_ipProps; }
        }
    }

    [Serializable]
    public class ViLinuxFlrOptions : CLinuxFlrOptions
    {
        public IViItem ResourcePool { get; set; }
    }

    [Serializable]
    public class HvLinuxFlrOptions : CLinuxFlrOptions
    {
        public int ProductionNetworkVlanId { get; set; }
    }

    /// <summary>
    /// The helper appliance settings saved for each kind of restore, in the user's registry
    /// (HKCU\Software\Cyleno\Cyleno Backup and Replication\LinuxFlr, one value per kind).
    /// </summary>
    public static class CLinuxFlrSettingsHelper
    {
        private const string KeyName = @"Software\Cyleno\Cyleno Backup and Replication\LinuxFlr";

        public static ILinuxFlrOptions GetEmptyOptions(ELinuxFlrType type)
        {
            if (type == ELinuxFlrType.HyperV || type == ELinuxFlrType.HvStorage)
                return new HvLinuxFlrOptions();
            return new ViLinuxFlrOptions();
        }

        public static ILinuxFlrOptions GetEmptyNutanixOptions(CBackup backup)
        {
            return new CLinuxFlrOptions();
        }

        public static ILinuxFlrOptions FindOrEmpty(ELinuxFlrType type, CStorage storage, CHierarchyCache cache)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyName, false))
            {
                string text = key == null ? null : key.GetValue(type.ToString()) as string;
                ILinuxFlrOptions options = UnserialOptions(text);
                return options ?? GetEmptyOptions(type);
            }
        }

        public static void Save(ILinuxFlrOptions options, ELinuxFlrType type)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName))
            {
                key.SetValue(type.ToString(), SerialOptions(options, type));
            }
            Log.Message("Helper appliance settings for [{0}] were saved.", type);
        }

        public static string SerialOptions(ILinuxFlrOptions options, ELinuxFlrType type)
        {
            if (options == null)
                return null;
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, options);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        /// <summary>
        /// Null for no text.
        /// </summary>
        public static ILinuxFlrOptions UnserialOptions(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            using (var stream = new MemoryStream(Convert.FromBase64String(text)))
            {
                return (ILinuxFlrOptions)new BinaryFormatter().Deserialize(stream);
            }
        }
    }

    public class CFLRReadyEventArgs : EventArgs
    {
        /// <summary>
        /// Restores the items to the guest of the target VM, each overwriting the guest's file or kept beside it;
        /// progress lines go to the log action.
        /// </summary>
        public delegate void CFlrRestoreToOriginalDelegate(CFileLevelRestore.RestoreItem[] items, bool overwrite,
            Model.CFileLevelRestore.CTargetVmInfo vmInfo, Action<string> log);
    }

    /// <summary>
    /// Tells the restore job's owner how the helper appliance starts.
    /// </summary>
    public class CFlrJobMediator
    {
        private readonly IFlrInteractionMediator m_mediator;

        public CFlrJobMediator(IFlrInteractionMediator mediator)
        {
            m_mediator = mediator;
        }

        public void OnFLRInitProgress(string message)
        {
            Log.Message("[FLR] {0}", message);
            if (m_mediator != null)
                m_mediator.UpdateInitializationProgress(message);
        }
    }
}

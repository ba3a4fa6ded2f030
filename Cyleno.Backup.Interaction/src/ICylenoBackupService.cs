using System;

namespace Cyleno.Backup.Interaction.Management
{
    /// <summary>
    /// The backup service of a backup server, reached by remoting (object "CylenoBackupService").
    /// </summary>
    public interface ICylenoBackupService
    {
        Version GetSrvVersion();
        ISession OpenSession();
        CBackupInfo[] GetBackups();
        COibInfo[] GetOibs(Guid backupId);
        /// <summary>Starts the restore of a restore point to a cloud VM; returns the restore session id.</summary>
        Guid StartAzureRestore(Guid oibId, string targetVmName);
        void UpdateAzureDeployStatistic(string applianceName);
    }

    [Serializable]
    public class CBackupInfo
    {
        public Guid Id;
        public string JobName;
        public Cyleno.Backup.Model.EPlatform Platform;
    }

    [Serializable]
    public class COibInfo
    {
        public Guid Id;
        public Guid BackupId;
        public string ObjectName;
        public DateTime CreationTime;
        public bool HasIndex;
        /// <summary>The guest OS type (EGuestOsType name), the VM's reference and its host.</summary>
        public string GuestOs;
        public string ObjectId;
        public Guid HostId;
    }
}

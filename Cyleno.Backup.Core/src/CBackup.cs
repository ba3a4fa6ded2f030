using System;
using Cyleno.Backup.Interaction.Management;

namespace Cyleno.Backup.Core
{
    /// <summary>
    /// A backup of the backup server and its restore points.
    /// </summary>
    public partial class CBackup
    {
        private readonly CBackupInfo m_info;

        private CBackup(CBackupInfo info)
        {
            m_info = info;
        }

        public Guid Id { get { return m_info.Id; } }
        public string JobName { get { return m_info.JobName; } }

        public static CBackup[] GetAll()
        {
            return Array.ConvertAll(SCylenoBackupService.Instance.Service.GetBackups(), info => new CBackup(info));
        }

        public COib[] GetOibs()
        {
            return Array.ConvertAll(SCylenoBackupService.Instance.Service.GetOibs(Id), info => new COib(info));
        }
    }

    /// <summary>
    /// A restore point of one object (VM) in a backup.
    /// </summary>
    public partial class COib
    {
        private readonly COibInfo m_info;

        public COib(COibInfo info)
        {
            m_info = info;
        }

        public Guid Id { get { return m_info.Id; } }
        public Guid BackupId { get { return m_info.BackupId; } }
        public DateTime CreationTime { get { return m_info.CreationTime; } }

        /// <summary>
        /// Whether the guest files of the restore point are indexed in the catalog.
        /// </summary>
        public bool HasIndex { get { return m_info.HasIndex; } }

        public string GetObjectName()
        {
            return m_info.ObjectName;
        }
    }
}

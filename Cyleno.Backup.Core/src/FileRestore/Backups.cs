using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Cyleno.Backup.Common;
using Cyleno.Backup.Interaction.Management;
using Cyleno.Backup.Model;
using Microsoft.Win32;

namespace Cyleno.Backup.Core
{
    public partial class CBackup
    {
        public string Name { get { return m_info.JobName; } }

        /// <summary>The backup server stand-in keeps image backups of VMs only.</summary>
        public EDbJobType JobType { get { return EDbJobType.Backup; } }
        public bool IsCloudUpgradedBackup { get { return false; } }
        public bool IsPluginBackup { get { return false; } }

        public CBackupPlatform BackupPlatform
        {
            get { return new CBackupPlatform(m_info.Platform); }
        }

        public static CBackup Find(Guid id)
        {
            return GetAll().FirstOrDefault(backup => backup.Id == id);
        }

        /// <summary>
        /// The VMs of the backup with their restore points, the newest point last.
        /// </summary>
        public List<CObjectOibs> GetObjects()
        {
            return GetOibs().GroupBy(oib => oib.VmName)
                .Select(group => new CObjectOibs(this, group.Key, group.OrderBy(oib => oib.CreationTime).ToList())).ToList();
        }
    }

    public class CBackupPlatform
    {
        public CBackupPlatform(EPlatform platform)
        {
            Platform = platform;
        }

        public EPlatform Platform { get; private set; }
    }

    public partial class COib
    {
        public string VmName { get { return m_info.ObjectName; } }
        public string DisplayName { get { return m_info.ObjectName; } }
        public Guid StorageId { get { return m_info.BackupId; } }
        public object AuxData { get { return m_info.GuestOs; } }

        public COibGuestInfo GuestInfo
        {
            get { return new COibGuestInfo(m_info.GuestOs); }
        }

        public string FormatCreationTime()
        {
            return CreationTime.ToString("g", CultureInfo.CurrentCulture);
        }

        public bool IsSanSnapshot()
        {
            return false;
        }

        public bool HasParent()
        {
            return false;
        }

        public EPlatform GetPlatform()
        {
            CBackup backup = CBackup.Find(BackupId);
            return backup == null ? EPlatform.EEvteto : backup.BackupPlatform.Platform;
        }

        public CPlatform GetFullPlatform()
        {
            return new CPlatform(Guid.Empty);
        }

        public COibObject GetObject()
        {
            return new COibObject(m_info.ObjectId, m_info.HostId);
        }

        public static COib Find(Guid id)
        {
            return CBackup.GetAll().SelectMany(backup => backup.GetOibs()).FirstOrDefault(oib => oib.Id == id);
        }
    }

    public class COibObject
    {
        private readonly Guid m_hostId;

        public COibObject(string objectId, Guid hostId)
        {
            ObjectId = objectId;
            m_hostId = hostId;
        }

        public string ObjectId { get; private set; }

        public COibObjectHost GetHost()
        {
            return new COibObjectHost(m_hostId);
        }
    }

    public class COibObjectHost
    {
        public COibObjectHost(Guid id)
        {
            Id = id;
        }

        public Guid Id { get; private set; }
    }

    /// <summary>
    /// The guest OS of a restore point, as the backup recorded it.
    /// </summary>
    public class COibGuestInfo
    {
        private readonly string m_osName;

        public COibGuestInfo(string osName)
        {
            m_osName = osName;
        }

        public EGuestOsType GetOsType()
        {
            EGuestOsType type;
            return Enum.TryParse(m_osName, true, out type) ? type : EGuestOsType.Other;
        }

        public string GetGuestOsName()
        {
            return m_osName ?? string.Empty;
        }

        public bool HasWellKnownGuestKind()
        {
            return GetOsType() != EGuestOsType.Other;
        }

        public bool IsUnixBased
        {
            get { return GetOsType() != EGuestOsType.Windows; }
        }
    }

    /// <summary>
    /// A VM of a backup and its restore points.
    /// </summary>
    public class CObjectOibs
    {
        public CObjectOibs(CBackup backup, string name, List<COib> oibs)
        {
            Backup = backup;
            Name = name;
            Oibs = oibs;
        }

        public CBackup Backup { get; private set; }
        public string Name { get; private set; }
        public List<COib> Oibs { get; private set; }

        public COib LastOib
        {
            get { return Oibs.LastOrDefault(); }
        }
    }

    /// <summary>
    /// The storage (backup file) that a restore point is in.
    /// </summary>
    public class CStorage
    {
        private CStorage(Guid id)
        {
            Id = id;
        }

        public Guid Id { get; private set; }

        public static CStorage Find(Guid id)
        {
            return CBackup.Find(id) == null ? null : new CStorage(id);
        }
    }

    public class SDbMethodsInterceptorThreadRouter
    {
        private static readonly SDbMethodsInterceptorThreadRouter s_instance = new SDbMethodsInterceptorThreadRouter();

        public static SDbMethodsInterceptorThreadRouter DbMethodsInterceptorInstance
        {
            get { return s_instance; }
        }

        public COib GetOib(Guid id)
        {
            return COib.Find(id);
        }
    }

    /// <summary>
    /// Options of the product, from HKLM\SOFTWARE\Cyleno\Cyleno Backup and Replication (1 is on).
    /// </summary>
    public class SOptions
    {
        private static readonly SOptions s_instance = new SOptions();

        public static SOptions Instance
        {
            get { return s_instance; }
        }

        public bool RunWpfWindowsFlr
        {
            get { return GetBool("RunWpfWindowsFlr"); }
        }

        public bool LinFlrUsePerlSoap
        {
            get { return GetBool("LinFlrUsePerlSoap"); }
        }

        private static bool GetBool(string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Cyleno\Cyleno Backup and Replication", false))
            {
                return key != null && Convert.ToInt32(key.GetValue(name, 0)) != 0;
            }
        }
    }

    public static class SBackupOptions
    {
        public static bool IsFullMode()
        {
            return true;
        }
    }

    /// <summary>
    /// The session logs that the backup server keeps for a restore session.
    /// </summary>
    public class CSessionLogger
    {
        private readonly Guid m_sessionId;

        public CSessionLogger(Guid sessionId)
        {
            m_sessionId = sessionId;
        }

        public void AddSuccess(string format, params object[] args)
        {
            Add("Success", format.FormatSafeObjects(args));
        }

        public void AddErr(string text)
        {
            Add("Error", text);
        }

        internal void Add(string status, string text)
        {
            Log.Message("[Session {0}] {1}: {2}", m_sessionId, status, text);
            SCylenoBackupService.Instance.FlrService.AddSessionLog(m_sessionId, status, text);
        }
    }

    public class CFileLogger
    {
        private readonly CSessionLogger m_logger;

        public CFileLogger(CSessionLogger logger)
        {
            m_logger = logger;
        }

        public void AddLog(Model.CFileLevelRestore.EFileLogRecordStatus status, string operation, string sourceName, string sourcePath,
            string targetName, string targetPath, long size, string targetHost)
        {
            m_logger.Add(status.ToString(), string.Format("{0} {1} -> {2}:{3} ({4} bytes)", operation, sourcePath, targetHost, targetPath, size));
        }
    }

    public class CRestoreSessionInfo
    {
        public CRestoreSessionInfo(Guid oibId, CSessionInitiator initiator)
        {
            OibId = oibId;
            Initiator = initiator;
        }

        public Guid OibId { get; private set; }
        public CSessionInitiator Initiator { get; private set; }
    }

    /// <summary>
    /// A restore session of the backup server.
    /// </summary>
    public class CRestoreSession
    {
        private CRestoreSession(CFlrRestoreSessionInfo info)
        {
            Id = info.Id;
            Uid = CRestoreSessionUid.Make(info.Id);
            Info = new CRestoreSessionInfo(info.OibId, SCylenoBackupService.Instance.Session.Initiator);
            Logger = new CSessionLogger(info.Id);
            FileLogger = new CFileLogger(Logger);
        }

        public Guid Id { get; private set; }
        public CRestoreSessionUid Uid { get; private set; }
        public CRestoreSessionInfo Info { get; private set; }
        public CSessionLogger Logger { get; private set; }
        public CFileLogger FileLogger { get; private set; }

        public EDbJobType JobType
        {
            get { return EDbJobType.LinFlr; }
        }

        /// <summary>
        /// Null when the server has no such session.
        /// </summary>
        public static CRestoreSession Get(Guid id)
        {
            CFlrRestoreSessionInfo info = SCylenoBackupService.Instance.FlrService.GetRestoreSession(id);
            return info == null ? null : new CRestoreSession(info);
        }

        public static CRestoreSession Get(CRestoreSessionUid uid)
        {
            return Get(uid.Uid);
        }
    }

    public class CBaseSessionInfo
    {
        public CBaseSessionInfo(Guid id)
        {
            Id = id;
        }

        public Guid Id { get; private set; }
    }

    public static class CBaseSession
    {
        /// <summary>
        /// The open sessions of the job type; the server runs restore sessions only.
        /// </summary>
        public static IEnumerable<CBaseSessionInfo> GetRunning(EDbJobType jobType)
        {
            if (jobType != EDbJobType.FileRestore && jobType != EDbJobType.LinFlr)
                return new CBaseSessionInfo[0];
            return SCylenoBackupService.Instance.FlrService.GetRunningRestoreSessions().Select(info => new CBaseSessionInfo(info.Id));
        }
    }
}

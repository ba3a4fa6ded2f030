using System;
using System.Collections;
using Cyleno.Backup.Interaction.DataCollector;
using Cyleno.Backup.Interaction.Reporting;
using Cyleno.Backup.Model;

namespace Cyleno.Backup.Interaction.Management
{
    /// <summary>
    /// A session on the backup service (ICylenoBackupService.OpenSession): the services of the server, each a
    /// remote object. Its objects live while ClientSponsor is kept alive, until Close.
    /// </summary>
    public interface ISession
    {
        Guid SessionUID { get; }
        IClientSponsor ClientSponsor { get; }
        void Close();
        IVbDbExporter CreateDbExporter();
        ILicenseService GetLicenseService();
        IConfigService GetConfigService();
        IJobManagementService GetJobManagementService();
        IHierarchyBrowserService GetHierarchyBrowserService();
        IFileRestoreManagementService GetFileRestoreService();
    }

    public interface IConfigService
    {
        int GetCatalogPort();
        Version GetProductVersion();
        void SetJobSessionsRetention(int jobSessionsRetentionInMonth);
    }

    public interface ILicenseService
    {
        void SetLicense(string serializedLicense);
        void RevokeLicense(string[] licenseHostsUids);
        string GetLicense();
        void SetEnterpriseServer(CEnterpriseServerInfo enterpriseServerInfo);
        void ResetEnterpriseServer();
    }

    public interface IJobManagementService
    {
        bool IsAvailable { get; }
        Guid StartJob(Guid jobId);
        Guid RetryJob(Guid jobId);
        void StopSession(Guid sessId);
        Guid StartFullBackupJob(Guid jobId);
        void StopJob(Guid jobId);
        void DisableJobSchedule(Guid jobId);
        Guid StartDrvJob(Guid jobId, DateTime backupDate);
        void StopDrvSession(Guid sessId, string reason);
        Guid StartDrvOib(Guid jobId, Guid sessId, Guid oibId, bool powerOffVmOnFail, bool troubleshootMode);
        void StopDrvOib(Guid taskSessId);
        bool WouldTheFailedJobBeRetried(Guid sessionId);
        CDbBackupJobInfo EditBackupJob(Guid jobId);
        /// <summary>sourceObjects holds Reporting.CJobItem.</summary>
        void UpdateBackupJob(CDbBackupJobInfo jobInfo, IEnumerable sourceObjects);
        /// <summary>Reporting.CJobItem of the job.</summary>
        IEnumerable GetBackupJobObjects(Guid jobId);
        bool TryToComputeNextJobRun(ScheduleOptions options, CAutoScheduleOptions autoScheduleOptions, out DateTime nextRunTime);
        void CloneBackupJob(Guid jobId, CDbBackupJobInfo jobInfo);
    }

    /// <summary>
    /// Views of the virtual infrastructure; entities are Reporting.CHierarchyEntity.
    /// </summary>
    public interface IHierarchyBrowserService
    {
        Guid InitView(EHierarchyView viewType);
        IEnumerable GetServers(Guid viewId);
        IEnumerable GetChildren(Guid viewId, object rootObject);
        /// <summary>types holds HierarchyEntityTypes; a null or empty name takes every name.</summary>
        IEnumerable Filter(Guid viewId, ArrayList types, string name);
    }

    /// <summary>
    /// File-level restore. The remote object also serves ILeaseService for the leases of its mounts.
    /// </summary>
    public interface IFileRestoreManagementService
    {
        Guid OpenRestoreSession(CFileLevelRestoreSpec flrSpec);
        object Mount(Guid restoreSessionId, Guid leaseId, Guid oib);
        void StartSrvAgent(Guid restoreSessionId, out string srvLogin, out string srvPwd, out int portNumber);
        void StopSrvAgent(Guid restoreSessionId);
        void Unmount(Guid restoreSessionId);
        void CloseRestoreSession(Guid restoreSessionId, bool success, string additionalInfo);
        Guid StartFileLevelRestoreJob(CFileLevelRestoreSpec info);
        object GetRestoreJobInfo(Guid sessionId, long logUsn, long fileLogUsn);
        bool LocalPathExists(string path, bool isDir, out ulong size);
        bool IsVssCredsExists(Guid oibId, out string guestName);
    }

    public interface ILeaseService
    {
        Guid CreateLease(TimeSpan ttl, Guid sessionId);
        void DestroyLease(Guid leaseId);
        void KeepAlive(Guid leaseId);
        TimeSpan GetTTL(Guid leaseId);
    }
}

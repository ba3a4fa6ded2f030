using System;
using System.Collections;
using System.Data;

namespace Cyleno.Backup.EnterpriseCollector.Common
{
    /// <summary>
    /// Job control on a backup server: backup jobs and their sessions, disaster-recovery verification
    /// (Drv) jobs and their restore points, job editing.
    /// </summary>
    public interface IVbSrvJobManagementService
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
        object EditBackupJob(Guid jobId);
        void UpdateBackupJob(object jobInfo, IEnumerable sourceObjects);
        object GetBackupJobObjects(Guid jobId);
        bool TryToComputeNextJobRun(object options, object autoScheduleOptions, out DateTime nextRunTime);
        void EnableJob(Guid jobId);
        void DisableJob(Guid jobId);
        void CloneBackupJob(Guid jobId, object jobInfo);
        void CloneJob(Guid jobId);
        IEnumerable GetBackupRepositoriesInfo();
        Guid StartHierarchyScanJob(object jobSpec);
        bool IsComplete(Guid sessionId);
        int GetResult(Guid sessionId);
        string GetResultXml(Guid sessionId);
        DataTable GetResultData(Guid sessionId, string dataId);
        IEnumerable GetJobs();
        Guid StartTapeJob(Guid jobId, bool isStartFull);
    }

    /// <summary>
    /// The virtual infrastructure that a backup server sees, by views.
    /// </summary>
    public interface IVbSrvHierarchyBrowserService
    {
        Guid InitView(int intViewType);
        IEnumerable GetServers(Guid viewId);
        IEnumerable GetChildren(Guid viewId, object rootObject);
        IEnumerable Filter(Guid viewId, ArrayList types, string name);
        IEnumerable FindMany(IEnumerable searchSpecs);
        void Refresh(Guid viewId);
        IEnumerable FindByPartialData(object searchSpecs);
    }

    /// <summary>
    /// File-level restore from a restore point: restore sessions, mounts, the server's agent, restore jobs.
    /// </summary>
    public interface IVbSrvFileRestoreManagementService
    {
        Guid OpenRestoreSession(object flrSpec);
        object Mount(Guid restoreSessionId, Guid leaseId, Guid oib);
        void StartSrvAgent(Guid restoreSessionId, out string srvLogin, out string srvPwd, out int portNumber);
        void StopSrvAgent(Guid restoreSessionId);
        void Unmount(Guid restoreSessionId);
        void CloseRestoreSession(Guid restoreSessionId, bool success, string additionalInfo);
        void CloseRestoreSessionV70(Guid restoreSessionId, bool success, string additionalInfo, object failedItemsMessages);
        Guid StartFileLevelRestoreJob(object info);
        object GetRestoreJobInfo(Guid sessionId, long logUsn, long fileLogUsn);
        bool LocalPathExists(string path, bool isDir, out ulong size);
        bool IsVssCredsExists(Guid oibId, out string guestName);
        object BrowseGuestFileSystem(Guid restoreSessionId, string guestDirectoryPath);
        IVbSrvFlrFileStream OpenGuestFile(Guid restoreSessionId, string guestFilePath);
        ulong AddLogRecord(Guid restoreSessionId, object logRecord);
        void UpdateLogRecord(Guid restoreSessionId, object logRecord);
        ulong AddFileLogRecord(Guid restoreSessionId, object fileLogRecord);
        void UpdateFileLogRecord(Guid restoreSessionId, object fileLogRecord);
    }

    /// <summary>
    /// Leases that keep a restore session's mount while the collector renews them.
    /// </summary>
    public interface IVbSrvLeaseService
    {
        Guid CreateLease(TimeSpan ttl, Guid sessionId);
        void DestroyLease(Guid leaseId);
        void KeepAlive(Guid leaseId);
        TimeSpan GetTTL(Guid leaseId);
    }

    /// <summary>A guest file opened for reading, on newer servers only.</summary>
    public interface IVbSrvFlrFileStream
    {
    }
}

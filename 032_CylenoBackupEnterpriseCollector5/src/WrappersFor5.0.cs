/*
 * Adapts a version 5.0 backup server's remoting API to the collector's IVbSrv* interfaces. Create
 * opens a connection pinned to remote API version 5.0 and wraps a service proxy over it.
 * OpenSession wraps the server session together with the connection's host name, and that name is
 * passed on to the database exporter. Most members forward straight to the wrapped server object,
 * and any sub-object they return is wrapped again in the matching adapter. Features that 5.0 lacks
 * either throw a CAppException naming the server and the version "5.0", or log a message and
 * return without touching the server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Proxies;
using Cyleno.Backup.EnterpriseCollector.Common;
using Cyleno.Backup.Interaction.DataCollector;
using Cyleno.Backup.Interaction.Management;
using Cyleno.Backup.Interaction.Management.Client;
using Cyleno.Backup.Model;
using Cyleno.Common.Remoting;

namespace Cyleno.Backup.EnterpriseCollector._5
{
    /// <summary>
    /// Entry point for talking to a 5.0 server; the constructor is private, so instances are only
    /// made through Create and are only seen through IVbSrvService.
    /// </summary>
    public class CVbSrvServiceProxy : IVbSrvService
    {
        private CConnection _conn;
        private ICylenoBackupService _proxy;
        /// <summary>
        /// The remote API version is set on the connection before the service proxy is built from
        /// it, so the proxy works over a connection already marked as 5.0.
        /// </summary>
        private CVbSrvServiceProxy(string conName, string hostName, int hostPort, NetworkCredential creds)
        {
            _conn = new CConnection(conName, hostName, hostPort, creds);
            _conn.SetRemoteApiVersion(new Version("5.0"));
            _proxy = new CCylenoBackupServiceProxy(_conn);
        }

        Version IVbSrvService.GetSrvVersion()
        {
            return _proxy.GetSrvVersion();
        }

        IVbSrvSession IVbSrvService.OpenSession()
        {
            // The connection's host name travels into the session wrapper so that later version
            // errors can name the server the caller connected to.
            return new CVbSrvSession(_proxy.OpenSession(), _conn.HostName);
        }

        public static IVbSrvService Create(string conName, string hostName, int hostPort, NetworkCredential creds)
        {
            return new CVbSrvServiceProxy(conName, hostName, hostPort, creds);
        }

        /// <summary>
        /// Static and independent of any instance, so it can be used while setting up the client
        /// remoting channel before any proxy exists; each call returns a fresh router sink
        /// provider.
        /// </summary>
        public static IClientChannelSinkProvider CreateClientSinkProvider()
        {
            return new CRouterSinkProvider();
        }
    }

    /// <summary>
    /// Wraps one server-side table feeder; it implements IDisposable so that disposing the wrapper
    /// releases the server-side exporter it holds.
    /// </summary>
    class CVbSrvTableExporter : IVbSrvDbTableExporter, IDisposable
    {
        private IVbDbTableExporter _tableDbExporter;

        public CVbSrvTableExporter(IVbDbTableExporter tableDbExporter)
        {
            _tableDbExporter = tableDbExporter;
        }

        DataTable IVbSrvDbTableExporter.GetUpdatedOrChangedData()
        {
            return _tableDbExporter.GetUpdatedOrChangedData();
        }

        Guid[] IVbSrvDbTableExporter.GetDeletedObjects()
        {
            return _tableDbExporter.GetDeletedObjects();
        }

        DataTable IVbSrvDbTableExporter.GetForceCollectData(string[] needCollectColumns, bool collectWithoutUpdatedRows)
        {
            return new DataTable();
        }

        /// <summary>
        /// Disposal is passed straight through; the wrapper keeps no state of its own to clean up.
        /// </summary>
        void IDisposable.Dispose()
        {
            _tableDbExporter.Dispose();
        }
    }

    /// <summary>
    /// Forwards job control calls (start, stop, retry, full backup, schedule disable, DR jobs and
    /// OIB tasks) one to one, returning the server's Guids and flags unchanged; several newer
    /// operations throw NotSupportedException instead of reaching the server.
    /// </summary>
    public class CVbSrvJobManagementService : IVbSrvJobManagementService
    {
        private IJobManagementService m_jobMgmtService;

        public CVbSrvJobManagementService(IJobManagementService jobMgmtService)
        {
            m_jobMgmtService = jobMgmtService;
        }

        #region IVbSrvJobManagementService Members

        bool IVbSrvJobManagementService.IsAvailable
        {
            get { return m_jobMgmtService.IsAvailable; }
        }

        /// <summary>
        /// The returned Guid comes from the server as is; this wrapper neither checks nor stores
        /// it.
        /// </summary>
        Guid IVbSrvJobManagementService.StartJob(Guid jobId)
        {
            return m_jobMgmtService.StartJob(jobId);
        }

        void IVbSrvJobManagementService.StopSession(Guid sessId)
        {
            m_jobMgmtService.StopSession(sessId);
        }

        Guid IVbSrvJobManagementService.StartFullBackupJob(Guid jobId)
        {
            return m_jobMgmtService.StartFullBackupJob(jobId);
        }

        Guid IVbSrvJobManagementService.RetryJob(Guid jobId)
        {
            return m_jobMgmtService.RetryJob(jobId);
        }

        void IVbSrvJobManagementService.StopJob(Guid jobId)
        {
            m_jobMgmtService.StopJob(jobId);
        }

        void IVbSrvJobManagementService.DisableJobSchedule(Guid jobId)
        {
            m_jobMgmtService.DisableJobSchedule(jobId);
        }

        Guid IVbSrvJobManagementService.StartDrvJob(Guid jobId, DateTime backupDate)
        {
            return m_jobMgmtService.StartDrvJob(jobId, backupDate);
        }

        void IVbSrvJobManagementService.StopDrvSession(Guid sessId, string reason)
        {
            m_jobMgmtService.StopDrvSession(sessId, reason);
        }

        /// <summary>
        /// All five arguments are passed in the same order as the interface declares them, so flag
        /// meanings match the server call exactly.
        /// </summary>
        Guid IVbSrvJobManagementService.StartDrvOib(Guid jobId, Guid sessId, Guid oibId, bool powerOffVmOnFail, bool troubleshootMode)
        {
            return m_jobMgmtService.StartDrvOib(jobId, sessId, oibId, powerOffVmOnFail, troubleshootMode);
        }

        void IVbSrvJobManagementService.StopDrvOib(Guid taskSessId)
        {
            m_jobMgmtService.StopDrvOib(taskSessId);
        }

        /// <summary>
        /// The answer is the server's own retry decision for that session; nothing is computed
        /// locally.
        /// </summary>
        bool IVbSrvJobManagementService.WouldTheFailedJobBeRetried(Guid sessionId)
        {
            return m_jobMgmtService.WouldTheFailedJobBeRetried(sessionId);
        }

        public object EditBackupJob(Guid jobId)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void UpdateBackupJob(object jobInfo, IEnumerable sourceObjects)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public object GetBackupJobObjects(Guid jobId)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool TryToComputeNextJobRun(object options, object autoScheduleOptions, out DateTime nextRunTime)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void CloneBackupJob(Guid jobId, object jobInfo)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public IEnumerable GetBackupRepositoriesInfo()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        object IVbSrvJobManagementService.EditBackupJob(Guid jobId)
        {
            throw new NotImplementedException();
        }

        void IVbSrvJobManagementService.UpdateBackupJob(object jobInfo, IEnumerable sourceObjects)
        {
            throw new NotImplementedException();
        }

        object IVbSrvJobManagementService.GetBackupJobObjects(Guid jobId)
        {
            throw new NotImplementedException();
        }

        bool IVbSrvJobManagementService.TryToComputeNextJobRun(object options, object autoScheduleOptions, out DateTime nextRunTime)
        {
            throw new NotImplementedException();
        }

        void IVbSrvJobManagementService.CloneBackupJob(Guid jobId, object jobInfo)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Cloning a job is not offered by this adapter; callers get NotSupportedException without
        /// any server call.
        /// </summary>
        void IVbSrvJobManagementService.CloneJob(Guid jobId)
        {
            throw new NotSupportedException();
        }

        IEnumerable IVbSrvJobManagementService.GetBackupRepositoriesInfo()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Hierarchy scans and the session result calls below (IsComplete, GetResult, GetResultXml,
        /// GetResultData) all throw NotSupportedException, so a caller cannot start a scan or poll
        /// for its result through a 5.0 server.
        /// </summary>
        Guid IVbSrvJobManagementService.StartHierarchyScanJob(object jobSpec)
        {
            throw new NotSupportedException();
        }

        bool IVbSrvJobManagementService.IsComplete(Guid sessionId)
        {
            throw new NotSupportedException();
        }

        int IVbSrvJobManagementService.GetResult(Guid sessionId)
        {
            throw new NotSupportedException();
        }

        string IVbSrvJobManagementService.GetResultXml(Guid sessionId)
        {
            throw new NotSupportedException();
        }

        DataTable IVbSrvJobManagementService.GetResultData(Guid sessionId, string dataId)
        {
            throw new NotSupportedException();
        }

        public IEnumerable GetJobs()
        {
            throw new NotSupportedException("The method or operation is not supported.");
        }

        /// <summary>
        /// Tape jobs are not available through this adapter and throw before contacting the server.
        /// </summary>
        Guid IVbSrvJobManagementService.StartTapeJob(Guid jobId, bool isStartFull)
        {
            throw new NotSupportedException();
        }

        public void EnableJob(Guid jobId)
        {
            throw new NotSupportedException();
        }

        public void DisableJob(Guid jobId)
        {
            throw new NotSupportedException();
        }

        #endregion
    }

    /// <summary>
    /// Holds the server session and the server name; each service accessor builds a new adapter
    /// around whatever the session returns, and services 5.0 does not provide throw a
    /// CAppException.
    /// </summary>
    class CVbSrvSession : IVbSrvSession
    {
        private ISession _sess;
        private string _vbSrvName;

        public CVbSrvSession(ISession sess, string vbSrvName)
        {
            _sess = sess;
            _vbSrvName = vbSrvName;
        }

        Guid IVbSrvSession.SessionUID
        {
            get { return _sess.SessionUID; }
        }

        void IVbSrvSession.Close()
        {
            _sess.Close();
        }

        IVbSrvDbExporter IVbSrvSession.CreateDbExporter()
        {
            // The server name is handed to the exporter adapter so that its own version error can
            // name the server.
            return new CVbSrvDbExporter(_sess.CreateDbExporter(), _vbSrvName);
        }

        IVbSrvLicenseService IVbSrvSession.GetLicenseService()
        {
            return new CVbSrvLicenseService(_sess.GetLicenseService());
        }

        IVbSrvClientSponsor IVbSrvSession.ClientSponsor
        {
            // A new sponsor wrapper is created on every read, so two reads give different wrapper
            // objects around the same server sponsor.
            get { return new CVbSrvClientSponsor(_sess.ClientSponsor); }
        }

        IVbSrvConfigService IVbSrvSession.GetConfigService()
        {
            return new CVbSrvConfigService(_sess.GetConfigService());
        }

        IVbSrvJobManagementService IVbSrvSession.GetJobManagementService()
        {
            return new CVbSrvJobManagementService(_sess.GetJobManagementService());
        }

        IVbSrvSecurityService IVbSrvSession.GetSecurityService()
        {
            // The message is filled with the server name and the fixed text "5.0" as the detected
            // version, so the caller sees which server needs an upgrade rather than a remoting
            // failure.
            throw new Cyleno.Backup.Common.CAppException("Backup server \"{0}\" is not upgraded to the latest version yet. Detected version: \"{1}\".", _vbSrvName, "5.0");
        }

        IVbSrvHierarchyBrowserService IVbSrvSession.GetHierarchyBrowserService()
        {
            throw new Cyleno.Backup.Common.CAppException("Backup server \"{0}\" is not upgraded to the latest version yet. Detected version: \"{1}\".", _vbSrvName, "5.0");
        }

        IVbSrvFileRestoreManagementService IVbSrvSession.GetFileRestoreService()
        {
            throw new Cyleno.Backup.Common.CAppException("Backup server \"{0}\" is not upgraded to the latest version yet. Detected version: \"{1}\".", _vbSrvName, "5.0");
        }

        IVbSrvRestoreManagementService IVbSrvSession.GetRestoreManagementService()
        {
            throw new Cyleno.Backup.Common.CAppException("Backup server \"{0}\" is not upgraded to the latest version yet. Detected version: \"{1}\".", _vbSrvName, "5.0");
        }

        /// <summary>
        /// Both reading and updating this info throw the same exception, so a 5.0 session gives no
        /// partial answer such as null.
        /// </summary>
        void IVbSrvSession.UpdateEMInfo(object newEMInfo)
        {
            throw new Cyleno.Backup.Common.CAppException("Backup server \"{0}\" is not upgraded to the latest version yet. Detected version: \"{1}\".", _vbSrvName, "5.0");
        }

        object IVbSrvSession.GetEMInfo()
        {
            throw new Cyleno.Backup.Common.CAppException("Backup server \"{0}\" is not upgraded to the latest version yet. Detected version: \"{1}\".", _vbSrvName, "5.0");
        }

    }

    /// <summary>
    /// Adapts the server's client sponsor; each KeepAlive is forwarded once, with no local timing
    /// or retry.
    /// </summary>
    class CVbSrvClientSponsor : IVbSrvClientSponsor
    {
        private IVbClientSponsor _clientSponsor;

        public CVbSrvClientSponsor(IVbClientSponsor clientSponsor)
        {
            _clientSponsor = clientSponsor;
        }

        #region IVbSrvClientSponsor Members

        public void KeepAlive()
        {
            _clientSponsor.KeepAlive();
        }

        #endregion
    }



    /// <summary>
    /// Adapts the server's database exporter for data collection; it keeps the server name only to
    /// build the error message for micro-changes.
    /// </summary>
    class CVbSrvDbExporter : IVbSrvDbExporter
    {
        private IVbDbExporter _srvDbExporter;
        private string _vbSrvName;

        public CVbSrvDbExporter(IVbDbExporter srvDbExporter, string vbSrvName)
        {
            _srvDbExporter = srvDbExporter;
            _vbSrvName = vbSrvName;
        }

        /// <summary>
        /// Table name, field lists and the USN range are passed unchanged, and the result is
        /// wrapped in a disposable table exporter that the caller should dispose when done.
        /// </summary>
        IVbSrvDbTableExporter IVbSrvDbExporter.GetTableDataFeeder(string tableName, string[] fields, string[] computeFields, ulong startUsn, ulong endUsn)
        {
            return new CVbSrvTableExporter(_srvDbExporter.GetTableDataFeeder(tableName, fields, computeFields, startUsn, endUsn));
        }

        /// <summary>
        /// Read from the server on every access; the value is not cached, so two reads can differ
        /// if the server database changes between them.
        /// </summary>
        ulong IVbSrvDbExporter.HighestUsn
        {
            get { return _srvDbExporter.HighestUsn; }
        }

        Guid IVbSrvDbExporter.DbInstanceUid
        {
            get { return _srvDbExporter.DbInstanceUid; }
        }

        TimeSpan IVbSrvDbExporter.UtcOffset
        {
            get { return _srvDbExporter.UtcOffset; }
        }

        void IVbSrvDbExporter.Close()
        {
            _srvDbExporter.Close();
        }

        IVbSrvClientSponsor IVbSrvDbExporter.ClientSponsor
        {
            get { return new CVbSrvClientSponsor(_srvDbExporter.ClientSponsor); }
        }

        /// <summary>
        /// Micro-change feeds are not available on 5.0; this throws the same upgrade message as the
        /// session's missing services, naming the server.
        /// </summary>
        IVbSrvDbMicroChangesFeeder IVbSrvDbExporter.GetMicroChangesFeeder(string[] tableNames, string[][] fields, string[][] computeFields)
        {
            throw new Cyleno.Backup.Common.CAppException("Backup server \"{0}\" is not upgraded to the latest version yet. Detected version: \"{1}\".", _vbSrvName, "5.0");
        }

    }

    /// <summary>
    /// Forwards version and catalog port queries to the server; the two settings methods only write
    /// a log message.
    /// </summary>
    class CVbSrvConfigService : IVbSrvConfigService
    {
        private IConfigService m_realConfigService;

        public CVbSrvConfigService(IConfigService realConfigService)
        {
            m_realConfigService = realConfigService;
        }

        #region IVbSrvConfigService Members

        Version IVbSrvConfigService.GetProductVersion()
        {
            return m_realConfigService.GetProductVersion();
        }

        int IVbSrvConfigService.GetCatalogPort()
        {
            return m_realConfigService.GetCatalogPort();
        }

        /// <summary>
        /// The months value is ignored; a message is logged and no exception is thrown, so a caller
        /// applying settings to many servers carries on past this one.
        /// </summary>
        void IVbSrvConfigService.SetJobSessionsRetention(int months)
        {
            Cyleno.Backup.Common.Log.Message("Retention for a job sessions should be set up manually on v5.0 backup servers.");
        }

        /// <summary>
        /// The flag is ignored in the same way; only a log message records that the setting was not
        /// applied.
        /// </summary>
        void IVbSrvConfigService.DisableLicenseExpirationNotification(bool flag)
        {
            Cyleno.Backup.Common.Log.Message("License support expiration notification is not available on v5.0 backup servers.");
        }

        #endregion
    }

    /// <summary>
    /// Passes license calls through to the server's license service, converting the enterprise
    /// server description into the server's own type.
    /// </summary>
    class CVbSrvLicenseService : IVbSrvLicenseService
    {
        private ILicenseService _licService;

        public CVbSrvLicenseService(ILicenseService licService)
        {
            _licService = licService;
        }

        void IVbSrvLicenseService.SetLicense(string serializedLicense)
        {
            _licService.SetLicense(serializedLicense);
        }

        /// <summary>
        /// The array of host uids is passed as is; no filtering or duplicate removal happens here.
        /// </summary>
        void IVbSrvLicenseService.RevokeLicense(string[] licenseHostsUids)
        {
            _licService.RevokeLicense(licenseHostsUids);
        }

        string IVbSrvLicenseService.GetLicense()
        {
            return _licService.GetLicense();
        }

        /// <summary>
        /// Copies IsConnected, ServerName and Url, in that order, into a new CEnterpriseServerInfo;
        /// a null argument fails with NullReferenceException before the server is called.
        /// </summary>
        void IVbSrvLicenseService.SetEnterpriseServer(CVbSrvEntServerInfo enterpriseServerInfo)
        {
            _licService.SetEnterpriseServer(new CEnterpriseServerInfo(enterpriseServerInfo.IsConnected, enterpriseServerInfo.ServerName,
                            enterpriseServerInfo.Url));
        }

        void IVbSrvLicenseService.ResetEnterpriseServer()
        {
            _licService.ResetEnterpriseServer();
        }
    }

}

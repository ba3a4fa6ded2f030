using System;
using System.Linq;
using System.Security.Principal;
using Cyleno.Backup.Common;
using Cyleno.Backup.Interaction.Management;
using Cyleno.Backup.Interaction.Management.Client;
using Cyleno.Backup.Model;
using Cyleno.Backup.Model.Files;

namespace Cyleno.Backup.Core
{
    public partial class SCylenoBackupService
    {
        private CClientSession m_session;

        /// <summary>
        /// Takes a connection that the caller made, opening it.
        /// </summary>
        public void Connect(CConnection connection)
        {
            connection.Open();
            lock (m_lock)
            {
                m_connection = connection;
                m_session = null;
            }
        }

        /// <summary>
        /// The session of this client on the backup service, opened on first use.
        /// </summary>
        public CClientSession Session
        {
            get
            {
                ICylenoBackupService service = Service;
                lock (m_lock)
                {
                    if (m_session == null)
                        m_session = new CClientSession(service.OpenSession());
                    return m_session;
                }
            }
        }

        /// <summary>
        /// The guest file-level restore service of the connected server.
        /// </summary>
        public ILinuxFlrService FlrService
        {
            get
            {
                ICylenoBackupService service = Service;
                lock (m_lock)
                {
                    return CConnection.GetRemoteObject<ILinuxFlrService>(m_connection.HostName, m_connection.Port, "LinuxFlrService");
                }
            }
        }

        public string HostName
        {
            get { lock (m_lock) { return m_connection == null ? null : m_connection.HostName; } }
        }
    }

    public class CServiceConnectionManager
    {
        private static readonly CServiceConnectionManager s_instance = new CServiceConnectionManager();

        public static CServiceConnectionManager Instance
        {
            get { return s_instance; }
        }

        public CRemoteClient Client { get; private set; }

        public void Connect(CConnection connection, CRemoteClient client)
        {
            Client = client;
            SCylenoBackupService.Instance.Connect(connection);
            Log.Message("Connected as client [{0}].", client.Type);
        }
    }

    /// <summary>
    /// The user that starts the sessions of this client.
    /// </summary>
    [Serializable]
    public class CSessionInitiator
    {
        public CSessionInitiator(string sid, string name)
        {
            Sid = sid;
            Name = name;
        }

        public string Sid { get; private set; }
        public string Name { get; private set; }

        public static CSessionInitiator Current
        {
            get
            {
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                string sid;
                try
                {
                    sid = identity.User.Value;
                }
                catch (NotImplementedException)
                {
                    sid = identity.Name;
                }
                return new CSessionInitiator(sid, identity.Name);
            }
        }
    }

    /// <summary>
    /// The client's session on the backup service and the services it reaches through it.
    /// </summary>
    public class CClientSession
    {
        private readonly ISession m_session;

        public CClientSession(ISession session)
        {
            m_session = session;
            Initiator = CSessionInitiator.Current;
        }

        public Guid SessionUID
        {
            get { return m_session.SessionUID; }
        }

        public CSessionInitiator Initiator { get; private set; }

        public CFileRestoreServiceClient GetFileRestoreService()
        {
            return new CFileRestoreServiceClient(m_session.GetFileRestoreService());
        }

        public CHierarchyManagementServiceClient GetHierarchyManagementService()
        {
            return new CHierarchyManagementServiceClient();
        }

        public CCredentialsScopeServiceClient GetCredentilasScopeService()
        {
            return new CCredentialsScopeServiceClient();
        }
    }

    /// <summary>
    /// Restore sessions of file-level restore and the leases that keep their mounts.
    /// </summary>
    public class CFileRestoreServiceClient
    {
        public static readonly TimeSpan LeaseTtl = TimeSpan.FromMinutes(30);
        private readonly IFileRestoreManagementService m_service;

        public CFileRestoreServiceClient(IFileRestoreManagementService service)
        {
            m_service = service;
        }

        public CRestoreSessionUid CreateRestoreSession(CFileLevelRestore.CData data, string reason, bool isHeadless, out CLeaseUid leaseUid)
        {
            Guid sessionId = m_service.OpenRestoreSession(new CFileLevelRestoreSpec { OibId = data.OibId, Reason = reason });
            leaseUid = new CLeaseUid(((ILeaseService)m_service).CreateLease(LeaseTtl, sessionId));
            Log.Message("Restore session [{0}] of restore point [{1}] created by [{2}] ({3}), lease [{4}].",
                sessionId, data.OibId, data.Initiator.Name, isHeadless ? "headless" : "UI", leaseUid.Uid);
            return CRestoreSessionUid.Make(sessionId);
        }

        public bool IsOrigVmAccessible(CRestoreSessionUid restoreSessionUid, Guid oibId)
        {
            return SCylenoBackupService.Instance.FlrService.GetOriginalVm(oibId) != null;
        }

        public void KeepAlive(Guid leaseId)
        {
            ((ILeaseService)m_service).KeepAlive(leaseId);
        }

        public void CloseRestoreSession(CRestoreSessionUid restoreSessionUid, bool success, string additionalInfo)
        {
            m_service.CloseRestoreSession(restoreSessionUid.Uid, success, additionalInfo);
        }
    }

    public interface IWindowsVersion
    {
        string Name { get; }
    }

    public class SWindowsVersion : IWindowsVersion
    {
        public static readonly IWindowsVersion WindowsServer2008_R2 = new SWindowsVersion("Windows Server 2008 R2");

        private SWindowsVersion(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class CHierarchyManagementServiceClient
    {
        public CHvHierarchyManagementServiceClient GetHvHierarchyManagementService()
        {
            return new CHvHierarchyManagementServiceClient();
        }
    }

    /// <summary>
    /// The Hv hosts of the server: the appliance generation that a restore point's disks need.
    /// </summary>
    public class CHvHierarchyManagementServiceClient
    {
        public IWindowsVersion GetCompatibleGenerationForOib(Guid oibId)
        {
            return SWindowsVersion.WindowsServer2008_R2;
        }
    }

    /// <summary>
    /// Credentials saved on the server; the stand-in server keeps none, so none are found.
    /// </summary>
    public class CCredentialsScopeServiceClient
    {
        public CCredentialsRecord FindCredentials(Guid id, bool includeHidden)
        {
            Log.Message("Credentials [{0}] are not saved on the server.", id);
            return null;
        }
    }

    public class CCredentialsRecord
    {
        private readonly CDbCredentials m_credentials;

        public CCredentialsRecord(CDbCredentials credentials)
        {
            m_credentials = credentials;
        }

        public CDbCredentials GetDbCredentials()
        {
            return m_credentials;
        }
    }

    /// <summary>
    /// A user name with its password or private key.
    /// </summary>
    [Serializable]
    public class CCredentials
    {
        public CCredentials(string userName, string password, string keyFile)
        {
            UserName = userName;
            Password = password;
            KeyFile = keyFile;
        }

        public string UserName { get; private set; }
        public string Password { get; private set; }
        public string KeyFile { get; private set; }

        public System.Net.NetworkCredential ToNetworkCredential()
        {
            return new System.Net.NetworkCredential(UserName, Password);
        }
    }

    [Serializable]
    public class CDbCredentials
    {
        public CDbCredentials(Guid id, CCredentials credentials)
        {
            Id = id;
            Credentials = credentials;
        }

        public Guid Id { get; private set; }
        public CCredentials Credentials { get; private set; }
    }
}

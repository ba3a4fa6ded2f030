using System;
using Cyleno.Backup.Interaction.Management;

namespace Cyleno.Backup.Interaction.Management.Client
{
    /// <summary>
    /// The backup service behind a connection, opened on first use. Sessions are opened only when the server
    /// speaks the connection's remote API (same major version).
    /// </summary>
    public class CCylenoBackupServiceProxy : ICylenoBackupService
    {
        private readonly CConnection m_connection;

        public CCylenoBackupServiceProxy(CConnection connection)
        {
            m_connection = connection;
        }

        private ICylenoBackupService Service
        {
            get
            {
                if (m_connection.Service == null)
                    m_connection.Open();
                return m_connection.Service;
            }
        }

        public Version GetSrvVersion()
        {
            return Service.GetSrvVersion();
        }

        public ISession OpenSession()
        {
            Version api = m_connection.RemoteApiVersion;
            Version server = Service.GetSrvVersion();
            if (api != null && api.Major != server.Major)
                throw new NotSupportedException(string.Format("Backup server [{0}] has version [{1}] and does not serve remote API [{2}].",
                    m_connection.HostName, server, api));
            return Service.OpenSession();
        }

        public CBackupInfo[] GetBackups()
        {
            return Service.GetBackups();
        }

        public COibInfo[] GetOibs(Guid backupId)
        {
            return Service.GetOibs(backupId);
        }

        public Guid StartAzureRestore(Guid oibId, string targetVmName)
        {
            return Service.StartAzureRestore(oibId, targetVmName);
        }

        public void UpdateAzureDeployStatistic(string applianceName)
        {
            Service.UpdateAzureDeployStatistic(applianceName);
        }
    }
}

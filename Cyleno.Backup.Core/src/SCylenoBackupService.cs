using System;
using Cyleno.Backup.Common;
using Cyleno.Backup.FileRestore;
using Cyleno.Backup.Interaction.Management;
using Cyleno.Backup.Interaction.Management.Client;

namespace Cyleno.Backup.Core
{
    /// <summary>
    /// The process's connection to the backup service. Without an explicit Connect the first use
    /// connects to the local service (CServiceConnectionSpec.Default).
    /// </summary>
    public partial class SCylenoBackupService
    {
        private static readonly SCylenoBackupService s_instance = new SCylenoBackupService();
        private readonly object m_lock = new object();
        private CConnection m_connection;

        public static SCylenoBackupService Instance
        {
            get { return s_instance; }
        }

        public bool IsConnected
        {
            get { lock (m_lock) { return m_connection != null; } }
        }

        public void Connect(CServiceConnectionSpec spec)
        {
            System.Net.NetworkCredential credentials = null;
            if (!spec.LogAsCurrent)
                credentials = new System.Net.NetworkCredential(spec.UserName, spec.Password, spec.DomainName);
            var connection = new CConnection(spec.HostName, spec.HostName, spec.Port, credentials);
            connection.Open();
            lock (m_lock)
            {
                m_connection = connection;
            }
        }

        public void Disconnect()
        {
            lock (m_lock)
            {
                if (m_connection != null)
                    m_connection.Dispose();
                m_connection = null;
            }
        }

        public ICylenoBackupService Service
        {
            get
            {
                if (!IsConnected)
                    Connect(CServiceConnectionSpec.Default);
                lock (m_lock)
                {
                    return m_connection.Service;
                }
            }
        }
    }
}

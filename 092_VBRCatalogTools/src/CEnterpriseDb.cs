using System;
using System.Collections.Generic;
using Cyleno.Backup.Enterprise.Core;
using Npgsql;

namespace Cyleno.Backup.Reporting.DbLayer
{
    /// <summary>
    /// An open connection to the enterprise database (PostgreSQL, schema in sql/enterprise.sql).
    /// </summary>
    internal class CEnterpriseDb : IDisposable
    {
        private readonly NpgsqlConnection m_connection;
        private readonly int m_commandTimeout;

        private CEnterpriseDb(NpgsqlConnection connection, int commandTimeout)
        {
            m_connection = connection;
            m_commandTimeout = commandTimeout;
            ConfigPartition = new CConfigPartition(this);
        }

        public CConfigPartition ConfigPartition { get; private set; }

        public static CEnterpriseDb OpenByUtils(CReportingDbSettings settings, CDatabaseConfiguration configuration)
        {
            var builder = new NpgsqlConnectionStringBuilder
            {
                Host = settings.ServerName,
                Port = settings.Port,
                Database = settings.DatabaseName,
                Username = settings.Login,
                Password = settings.Password,
                Timeout = configuration.ConnectionTimeout,
            };
            var connection = new NpgsqlConnection(builder.ConnectionString);
            connection.Open();
            return new CEnterpriseDb(connection, configuration.CommandTimeout);
        }

        internal NpgsqlCommand CreateCommand(string sql)
        {
            return new NpgsqlCommand(sql, m_connection) { CommandTimeout = m_commandTimeout };
        }

        public void Dispose()
        {
            m_connection.Dispose();
        }
    }

    internal class CConfigPartition
    {
        public CConfigPartition(CEnterpriseDb db)
        {
            CollectorCfg = new CCollectorCfg(db);
        }

        public CCollectorCfg CollectorCfg { get; private set; }
    }

    internal class CCollectorCfg
    {
        public CCollectorCfg(CEnterpriseDb db)
        {
            ReplicationTopology = new CReplicationTopology(db);
        }

        public CReplicationTopology ReplicationTopology { get; private set; }
    }

    internal class CReplicationTopology
    {
        private readonly CEnterpriseDb m_db;

        public CReplicationTopology(CEnterpriseDb db)
        {
            m_db = db;
        }

        public CVbServerCfg[] ReplicatedVbServers
        {
            get
            {
                var servers = new List<CVbServerCfg>();
                using (NpgsqlCommand command = m_db.CreateCommand("SELECT ip_or_dns_name FROM replicated_vb_servers"))
                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        servers.Add(new CVbServerCfg(reader.GetString(0)));
                }
                return servers.ToArray();
            }
        }
    }

    internal class CVbServerCfg
    {
        public CVbServerCfg(string ipOrDnsName)
        {
            ServerInfo = new CVbServerInfo { IpOrDnsName = ipOrDnsName };
        }

        public CVbServerInfo ServerInfo { get; private set; }
    }

    internal class CVbServerInfo
    {
        public string IpOrDnsName;
    }
}

using System;
using Microsoft.Win32;

namespace Cyleno.Backup.Enterprise.Core
{
    /// <summary>
    /// Where the enterprise database is, from HKLM\SOFTWARE\Cyleno\Cyleno Backup Enterprise Manager.
    /// </summary>
    internal class CEnterpriseRegistryOptions
    {
        public const string KeyName = @"SOFTWARE\Cyleno\Cyleno Backup Enterprise Manager";

        public CReportingDbSettings ReportingDbSettings { get; private set; }
        public CDatabaseConfiguration DatabaseConfiguration { get; private set; }

        public static CEnterpriseRegistryOptions Load()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(KeyName, false))
            {
                Func<string, object, object> value = (name, defaultValue) => key == null ? defaultValue : key.GetValue(name, defaultValue);
                return new CEnterpriseRegistryOptions
                {
                    ReportingDbSettings = new CReportingDbSettings
                    {
                        ServerName = (string)value("SqlServerName", "localhost"),
                        Port = Convert.ToInt32(value("SqlServerPort", 5432)),
                        DatabaseName = (string)value("SqlDatabaseName", "CylenoBackupReporting"),
                        Login = (string)value("SqlLogin", Environment.UserName),
                        Password = (string)value("SqlPassword", string.Empty),
                    },
                    DatabaseConfiguration = new CDatabaseConfiguration
                    {
                        ConnectionTimeout = Convert.ToInt32(value("SqlConnectionTimeout", 15)),
                        CommandTimeout = Convert.ToInt32(value("SqlCommandTimeout", 30)),
                    },
                };
            }
        }
    }

    internal class CReportingDbSettings
    {
        public string ServerName;
        public int Port;
        public string DatabaseName;
        public string Login;
        public string Password;
    }

    internal class CDatabaseConfiguration
    {
        public int ConnectionTimeout;
        public int CommandTimeout;
    }
}

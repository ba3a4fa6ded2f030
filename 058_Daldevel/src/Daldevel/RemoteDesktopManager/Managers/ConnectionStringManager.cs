/*
 * Translates between data-source and data-provider enum values and the display names shown for
 * them, and reads or rewrites single values inside connection strings. Each parsing method feeds
 * the string to SqlConnectionStringBuilder and returns an empty string on null or empty input or
 * on any exception. The alias arrays such as HostParamNames serve two roles: callers pass one of
 * them as the names to look for, and the default-name helpers pick entries from them by index, so
 * reordering an array changes which key gets written. UpdateConnectionStringToNewValue ties these
 * together by finding an alias already present, else a provider-specific default, before rewriting
 * that key.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.Utils;

#endregion

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class ConnectionStringManager
    {
        #region Members
        /// <summary>
        /// The FromDisplayName methods match input against these exact strings, so changing a
        /// constant changes which input maps to which enum value.
        /// </summary>
        public const string DataSourceSqlDataSourceDisplayName = "Microsoft SQL Server";
        public const string DataSourceSqlFileDataSourceDisplayName = "Microsoft SQL Server Database File";
        public const string DataSourceAccessDataSourceDisplayName = "Microsoft Access Database File";
        public const string DataSourceOracleDataSourceDisplayName = "Oracle Database";
        public const string DataSourceOdbcDataSourceDisplayName = "Microsoft ODBC Data Source";

        public const string DataProviderSqlDataProviderDisplayName = ".NET Framework Data Provider for SQL Server";
        public const string DataProviderOleDBDataProviderDisplayName = ".NET Framework Data Provider for OLE DB";
        public const string DataProviderOracleDataProviderDisplayName = ".NET Framework Data Provider for Oracle";
        public const string DataProviderOdbcDataProviderDisplayName = ".NET Framework Data Provider for ODBC";

        /// <summary>
        /// Null until IsSqlCompactInstalled is first read; afterwards it holds the cached result.
        /// </summary>
        private static bool? isSqlCompactInstalled;
        #endregion

        #region Properties
        /// <summary>
        /// A new array is built on each read, so changing a returned array has no effect on later
        /// reads.
        /// </summary>
        public static string[] DataSourceDisplayNames
        {
            get
            {
                return new[] { DataSourceSqlDataSourceDisplayName, DataSourceSqlFileDataSourceDisplayName, DataSourceOracleDataSourceDisplayName, DataSourceAccessDataSourceDisplayName, DataSourceOdbcDataSourceDisplayName };
            }
        }

        public static string[] DataProviderDisplayNames
        {
            get
            {
                return new[] { DataProviderSqlDataProviderDisplayName, DataProviderOracleDataProviderDisplayName, DataProviderOleDBDataProviderDisplayName, DataProviderOdbcDataProviderDisplayName };
            }
        }

        /// <summary>
        /// Index 0 identifies this list in GetDefaultConnectionStringParamName, and indexes 0 and 1
        /// are the defaults written by the user-id helper.
        /// </summary>
        public static string[] UserIdParamNames
        {
            get { return new[] { "User Id", "uid", "User Name" }; }
        }

        public static string[] PasswordParamNames
        {
            get { return new[] { "Password", "pwd" }; }
        }

        public static string[] HostParamNames
        {
            // Indexes 2 and 3 are the default host keys written when no host alias is found.
            get { return new[] { "Data Source", "Server", "Address", "Addr", "Network Address", "Host Name", "Host Names" }; }
        }

        public static bool IsSqlCompactInstalled
        {
            get
            {
                // The load is tried only on the first read; a null assembly or any exception is
                // cached as false, so the value stays fixed for the life of the process.
                if (isSqlCompactInstalled == null)
                {
                    try
                    {
                        System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadWithPartialName("System.Data.SqlServerCe");
                        isSqlCompactInstalled = assembly != null;
                    }
                    catch
                    {
                        isSqlCompactInstalled = false;
                    }
                }

                return isSqlCompactInstalled.GetValueOrDefault();
            }
        }

        #endregion

        #region Methods

        public static bool SupportConnectionString(Connection connection)
        {
            // A null connection is treated as unsupported rather than raising an error.
            if (connection is null)
            {
                return false;
            }
            
            switch (connection.ConnectionType)
            {
                // Groups and credential entries qualify only for their SQL Server variants; macros
                // always qualify and every other connection type never does.
                case ConnectionType.Group:
                {
                    return connection.GroupDetails.GroupType == GroupConnectionType.SqlServer;
                }
                case ConnectionType.CredentialEntryDependant:
                {
                    return connection.Credentials.CredentialType == CredentialResolverConnectionType.CredentialSqlServer;
                }
                case ConnectionType.Macro:
                {
                    return true;
                }
                default:
                {
                    return false;
                }
            }
        }

        public static string GetDataSourceDisplayNameFromType(ConnectionStringDataSourceType sourceType)
        {
            switch (sourceType)
            {
                case ConnectionStringDataSourceType.MicrosoftSQLServer:
                {
                    return DataSourceSqlDataSourceDisplayName;
                }
                case ConnectionStringDataSourceType.MicrosoftSQLServerFile:
                {
                    return DataSourceSqlFileDataSourceDisplayName;
                }
                case ConnectionStringDataSourceType.OracleDatabase:
                {
                    return DataSourceOracleDataSourceDisplayName;
                }
                case ConnectionStringDataSourceType.MicrosoftAccess:
                {
                    return DataSourceAccessDataSourceDisplayName;
                }
                case ConnectionStringDataSourceType.MicrosoftOdbc:
                {
                    return DataSourceOdbcDataSourceDisplayName;
                }
                default:
                {
                    // Values without a display name yield an empty string, which matches none of
                    // the names in DataSourceDisplayNames.
                    return string.Empty;
                }
            }
        }

        public static ConnectionStringDataSourceType GetDataSourceTypeFromDisplayName(string displayName)
        {
            if (displayName == DataSourceSqlFileDataSourceDisplayName)
            {
                return ConnectionStringDataSourceType.MicrosoftSQLServerFile;
            }
            else if (displayName == DataSourceOdbcDataSourceDisplayName)
            {
                return ConnectionStringDataSourceType.MicrosoftOdbc;
            }
            else if (displayName == DataSourceOracleDataSourceDisplayName)
            {
                return ConnectionStringDataSourceType.OracleDatabase;
            }
            else if (displayName == DataSourceSqlDataSourceDisplayName)
            {
                return ConnectionStringDataSourceType.MicrosoftSQLServer;
            }
            else if (displayName == DataSourceAccessDataSourceDisplayName)
            {
                return ConnectionStringDataSourceType.MicrosoftAccess;
            }
            else
            {
                // Null or unknown names fall back to SQL Server, the same result as its own
                // display name.
                return ConnectionStringDataSourceType.MicrosoftSQLServer;
            }
        }

        public static string GetParamValueFromConnectionString(string connectionString, IEnumerable<string> paramNames)
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                return string.Empty;
            }

            try
            {
                // SqlConnectionStringBuilder rejects keywords it does not recognize; a string it
                // cannot parse, or a null name list, throws and lands in the catch below.
                var builder = new SqlConnectionStringBuilder(connectionString);

                // Names are tried in list order and the first one for which the builder yields a
                // value wins, so the list order sets the priority.
                foreach (var name in paramNames)
                {
                    if (builder.TryGetValue(name, out object value))
                    {
                        return value.ToString();
                    }
                }
                
                return string.Empty;

            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Sets, replaces or removes one logical parameter, such as the host, under whichever of
        /// its aliases applies. Empty input plus an empty value returns empty without parsing; an
        /// empty connection string with a value builds a fresh one-entry string through the
        /// default-name path.
        /// </summary>
        public static string UpdateConnectionStringToNewValue(string connectionString, string[] paramNames, string newValue, ConnectionStringDataProviderType providerType)
        {
            if (string.IsNullOrEmpty(connectionString) && string.IsNullOrEmpty(newValue))
            {
                return string.Empty;
            }
            
            // A name from the list that the builder reports as present is reused as the key to
            // rewrite.
            string paramName = GetConnectionStringParamNameFromNames(connectionString, paramNames);

            // Otherwise the default depends on the provider and on which list was passed,
            // recognized by its first entry: HostParamNames with OleDb gives HostParamNames[3],
            // while an unrecognized list gives an empty name and therefore an empty result.
            // paramNames must hold at least one entry for this step.
            if (string.IsNullOrEmpty(paramName))
            {
                paramName = GetDefaultConnectionStringParamName(providerType, paramNames[0]);
            }

            if (string.IsNullOrEmpty(paramName))
            {
                return string.Empty;
            }

            return UpdateConnectionStringWithNewValueForKey(connectionString, paramName, newValue);
        }
        
        /// <summary>
        /// Like the data-source mapping, null or unknown names default to SqlClient.
        /// </summary>
        public static ConnectionStringDataProviderType GetDataProviderTypeFromDisplayName(string displayName)
        {
            if (displayName == DataProviderOdbcDataProviderDisplayName)
            {
                return ConnectionStringDataProviderType.Odbc;
            }
            else if (displayName == DataProviderSqlDataProviderDisplayName)
            {
                return ConnectionStringDataProviderType.SqlClient;
            }
            else if (displayName == DataProviderOleDBDataProviderDisplayName)
            {
                return ConnectionStringDataProviderType.OleDb;
            }
            else if (displayName == DataProviderOracleDataProviderDisplayName)
            {
                return ConnectionStringDataProviderType.Oracle;
            }
            else
            {
                return ConnectionStringDataProviderType.SqlClient;
            }
        }

        /// <summary>
        /// Each source maps to the providers it can be reached through; an unknown source gets an
        /// empty array rather than null.
        /// </summary>
        public static ConnectionStringDataProviderType[] GetDataProviderTypesFromDataSource(ConnectionStringDataSourceType sourceType)
        {
            switch (sourceType)
            {
                case ConnectionStringDataSourceType.MicrosoftSQLServer:
                {
                    return new [] {ConnectionStringDataProviderType.SqlClient, ConnectionStringDataProviderType.OleDb};
                }
                case ConnectionStringDataSourceType.MicrosoftSQLServerFile:
                {
                    return new[] { ConnectionStringDataProviderType.SqlClient };
                }
                case ConnectionStringDataSourceType.OracleDatabase:
                {
                    return new [] { ConnectionStringDataProviderType.Oracle, ConnectionStringDataProviderType.OleDb };
                }
                case ConnectionStringDataSourceType.MicrosoftAccess:
                {
                    return new[] { ConnectionStringDataProviderType.OleDb };
                }
                case ConnectionStringDataSourceType.MicrosoftOdbc:
                {
                    return new[] { ConnectionStringDataProviderType.Odbc };
                }
                default:
                {
                    return new ConnectionStringDataProviderType[0];
                }
            }
        }

        public static string GetDataProviderDisplayNameFromType(ConnectionStringDataProviderType providerType)
        {
            switch (providerType)
            {
                case ConnectionStringDataProviderType.SqlClient:
                {
                    return DataProviderSqlDataProviderDisplayName;
                }
                case ConnectionStringDataProviderType.OleDb:
                {
                    return DataProviderOleDBDataProviderDisplayName;
                }
                case ConnectionStringDataProviderType.Odbc:
                {
                    return DataProviderOdbcDataProviderDisplayName;
                }
                case ConnectionStringDataProviderType.Oracle:
                {
                    return DataProviderOracleDataProviderDisplayName;
                }
                default:
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Keeps the order of GetDataProviderTypesFromDataSource: OracleDatabase yields the Oracle
        /// name followed by the OLE DB name.
        /// </summary>
        public static string[] GetDataProvidersDisplayNamesFromDataSource(ConnectionStringDataSourceType sourceType)
        {
            var list = new List<string>();
            var types = GetDataProviderTypesFromDataSource(sourceType);

            types.ForEach(t => list.Add(GetDataProviderDisplayNameFromType(t)));
            return list.ToArray();
        }

        /// <summary>
        /// All four known providers default to the short alias PasswordParamNames[1]; any other
        /// value gets PasswordParamNames[0].
        /// </summary>
        private static string GetDefaultConnectionStringPasswordParamName(ConnectionStringDataProviderType providerType)
        {
            switch (providerType)
            {
                case ConnectionStringDataProviderType.SqlClient:
                case ConnectionStringDataProviderType.OleDb:
                case ConnectionStringDataProviderType.Odbc:
                case ConnectionStringDataProviderType.Oracle:
                {
                    return PasswordParamNames[1];
                }
                default:
                {
                    return PasswordParamNames[0];
                }
            }
        }

        /// <summary>
        /// SqlClient and Oracle use UserIdParamNames[0], OLE DB and ODBC use UserIdParamNames[1],
        /// and any other provider falls back to index 0.
        /// </summary>
        private static string GetDefaultConnectionStringUserIdParamName(ConnectionStringDataProviderType providerType)
        {
            switch (providerType)
            {
                case ConnectionStringDataProviderType.SqlClient:
                case ConnectionStringDataProviderType.Oracle:
                {
                    return UserIdParamNames[0];
                }
                case ConnectionStringDataProviderType.OleDb:
                case ConnectionStringDataProviderType.Odbc:
                {
                    return UserIdParamNames[1];
                }
                default:
                {
                    return UserIdParamNames[0];
                }
            }
        }

        /// <summary>
        /// Known providers get HostParamNames[3] and any other value HostParamNames[2]; neither is
        /// the entry at index 0 that identifies the list.
        /// </summary>
        private static string GetDefaultConnectionStringHostParamName(ConnectionStringDataProviderType providerType)
        {
            switch (providerType)
            {
                case ConnectionStringDataProviderType.SqlClient:
                case ConnectionStringDataProviderType.OleDb:
                case ConnectionStringDataProviderType.Odbc:
                case ConnectionStringDataProviderType.Oracle:
                {
                    return HostParamNames[3];
                }
                default:
                {
                    return HostParamNames[2];
                }
            }
        }

        /// <summary>
        /// The list is identified by comparing the passed name with each alias list's first entry,
        /// so an array whose first entry matches none of them gets an empty name.
        /// </summary>
        private static string GetDefaultConnectionStringParamName(ConnectionStringDataProviderType providerType, string paramName)
        {
            if (paramName == HostParamNames[0])
            {
                return GetDefaultConnectionStringHostParamName(providerType);
            }
            else if (paramName == UserIdParamNames[0])
            {
                return GetDefaultConnectionStringUserIdParamName(providerType);
            }
            else if (paramName == PasswordParamNames[0])
            {
                return GetDefaultConnectionStringPasswordParamName(providerType);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the first name in list order that the builder's ContainsKey accepts; empty
        /// input, no match or a parse failure gives an empty string, which sends the caller to the
        /// default name.
        /// </summary>
        private static string GetConnectionStringParamNameFromNames(string connectionString, IEnumerable<string> paramNames)
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                return string.Empty;
            }

            try
            {
                var builder = new SqlConnectionStringBuilder(connectionString);

                foreach (var name in paramNames)
                {

                    if (builder.ContainsKey(name))
                    {
                        return name;
                    }
                }

                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// If both the connection string and newValue are empty, the result is empty; a set
        /// newValue on an empty string adds the key. Parse errors also return an empty string.
        /// </summary>
        private static string UpdateConnectionStringWithNewValueForKey(string connectionString, string paramName, string newValue)
        {
            if (string.IsNullOrEmpty(connectionString) && string.IsNullOrEmpty(newValue))
            {
                return string.Empty;
            }

            try
            {
                var builder = new SqlConnectionStringBuilder(connectionString);

                // The old entry is removed before adding so the key ends up holding only the new
                // value; an empty newValue therefore deletes the key.
                if (builder.ContainsKey(paramName))
                {
                    var res = builder.Remove(paramName);

                    if (!string.IsNullOrEmpty(newValue))
                    {
                        builder.Add(paramName, newValue);
                    }
                    
                    return builder.ConnectionString;
                }
                else
                {
                    // With no matching entry and an empty newValue, nothing is added and the
                    // builder's rendering of the original string is returned.
                    if (!string.IsNullOrEmpty(newValue))
                    {
                        builder.Add(paramName, newValue);
                    }

                    return builder.ConnectionString;
                }

            }
            catch (Exception)
            {
                // Add also throws for a key the builder does not recognize, and that case returns
                // an empty string as well.
                return string.Empty;
            }
        }

        #endregion
    }
}

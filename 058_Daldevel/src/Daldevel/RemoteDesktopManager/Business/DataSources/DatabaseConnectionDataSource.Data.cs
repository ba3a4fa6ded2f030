using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Business.Utils;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// The database plumbing of a database data source (connections, commands, parameters) and
    /// the SQL texts that the other halves fill in.
    /// </summary>
    public abstract partial class DatabaseConnectionDataSource
    {
        #region SQL texts

        internal const string SQLTableFieldPrefix = "|PREFIX|";
        protected const string MarkerSqlUpsertRevision = "|MARKER_UPSERT_REVISION|";
        protected const string MarkerSqlRepositoryIDRevision = "|MARKER_REPOSITORYID_REVISION|";
        protected const string PermissionChangedFieldReplace = "|PERMISSIONCHANGED|";
        protected const string PermissionChangedFieldReplaceFormat = ", PermissionID = {0}";
        protected const string PermissionChangedAdvancedFormat = "@PermissionChanged";
        protected const string RepositoryIDFieldReplace = "|REPOSITORYID|";
        protected const string RepositoryIDFieldReplaceFormat = ", RepositoryID = {0}";
        protected const string RepositoryIDAdvancedFormat = "@RepositoryID";
        protected const string SQLStatementFieldReplace = "|STATEMENT|";

        /// <summary>
        /// Upserts of the MySQL dialect: one statement inserts a new entry or updates the one with
        /// the same ID.
        /// </summary>
        protected const string InsertIntoConnection = "INSERT INTO |PREFIX|Connections SET ID = @ID, Data = @Data ON DUPLICATE KEY UPDATE Data = @Data";
        protected const string InsertIntoConnectionAdvanced = "INSERT INTO |PREFIX|Connections SET ID = @ID, " + ConnectionAdvancedFields + " ON DUPLICATE KEY UPDATE " + ConnectionAdvancedFields;
        private const string ConnectionAdvancedFields = "Data = @Data, SecurityGroup = @SecurityGroup, Name = @Name, ConnectionType = @ConnectionType, ConnectionSubType = @ConnectionSubType, GroupName = @Folder, MetaData = @MetaData, ModificationDate = @DateModified, WindowsName = @WindowsName, DevoName = @DevoName, UnsecuredCredentials = @UnsecuredCredentials |PERMISSIONCHANGED| |REPOSITORYID|";
        protected const string SelectConnectionRepositoryFormat = "SELECT ID FROM {0}Connections WHERE ID = @ID AND RepositoryID = @RepositoryID";
        protected const string InsertIntoConnectionRepository = "|STATEMENT|";

        protected const string SQLConnectionIDColumn = "ID";
        protected const string SQLConnectionValueColumn = "Data";
        protected const string SQLConnectionAttachmentCountColumn = "AttachmentCount";
        protected const string SQLConnectionAttachmentPrivateCountColumn = "AttachmentPrivateCount";
        protected const string SQLConnectionTodoCountColumn = "TodoOpenCount";
        protected const string SQLConnectionHandbookCountColumn = "HandbookCount";
        protected const string SQLSecurityGroupField = "SecurityGroup";

        protected const string SQL_ATTACHMENTSCOUNT_HOLDER = "|ATTACHMENTSCOUNT|";
        protected const string SQL_ATTACHMENTSPRIVATECOUNT_HOLDER = "|ATTACHMENTSPRIVATECOUNT|";
        protected const string SQL_CACHINGSEGMENT_HOLDER = "|CACHINGSEGMENT|";
        protected const string SQL_CACHINGREADCHANGE_HOLDER = "|CACHINGREADCHANGE|";
        protected const string SQL_MAX_VERSION_HOLDER = "|MAXVERSION|";
        protected const string SQL_FILTER_REPOSITORYFILTER_SNIPPLET = "|REPOSITORYFILTER|";
        protected const string SQL_SELECT_CONNECTIONS = "|SELECTCONNECTIONS|";
        protected const string SQL_SELECT_ATTACHMENTSCOUNT_SNIPPLET = ", (SELECT COUNT(*) FROM |PREFIX|Attachments a WHERE a.ConnectionID = c.ID AND a.IsPrivate = 0) AS AttachmentCount";
        protected const string SQL_SELECT_ATTACHMENTSPRIVATECOUNT_SNIPPLET = ", (SELECT COUNT(*) FROM |PREFIX|Attachments a WHERE a.ConnectionID = c.ID AND a.IsPrivate = 1) AS AttachmentPrivateCount";
        protected const string SQL_SELECT_TODOOPENCOUNT_SNIPPLET = ", (SELECT COUNT(*) FROM |PREFIX|Todo t WHERE t.ConnectionID = c.ID AND t.IsOpen = 1) AS TodoOpenCount";
        protected const string SQL_SELECT_HANDBOOKCOUNT_SNIPPLET = SQL_SELECT_TODOOPENCOUNT_SNIPPLET + ", (SELECT COUNT(*) FROM |PREFIX|Handbook h WHERE h.ConnectionID = c.ID) AS HandbookCount";
        protected const string SQL_SELECT_WITH_JOIN_ATTACHMENT = "SELECT c.ID, c.Data" + SQL_ATTACHMENTSCOUNT_HOLDER + SQL_ATTACHMENTSPRIVATECOUNT_HOLDER + SQL_SELECT_TODOOPENCOUNT_SNIPPLET + ", c.SecurityGroup FROM " + SQL_SELECT_CONNECTIONS + "|PREFIX|Connections c WHERE 1 = 1" + SQL_FILTER_REPOSITORYFILTER_SNIPPLET + SQL_CACHINGSEGMENT_HOLDER + SQL_CACHINGREADCHANGE_HOLDER + SQL_MAX_VERSION_HOLDER;
        protected const string SQL_SELECT_CACHING_SEGMENT = "; SELECT c.ID, c.Data FROM {0}Connections c WHERE c.Version >= @VersionFrom AND c.Version < @VersionTo {1}{2}";
        protected const string SQL_SELECT_CACHING_GROUPSECURITIES_SEGMENT = " AND c.SecurityGroup IS NOT NULL";
        protected const string SQL_SELECT_CONNECTIONCACHEVERSION = "; SELECT MAX(CacheVersion) FROM |PREFIX|tbCachingInfo";
        protected const string SQL_REPOSITORYFILTER_SEGMENT = " AND c.RepositoryID = @RepositoryIDFilter";
        protected const string SQL_SELECT_CONNECTIONSSECURITYFILTER = "(SELECT * FROM |PREFIX|Connections WHERE {0}(SecurityGroup, @MyGroupSec) = @GroupSecID) ";
        protected const string SQL_INSERT_USERROAMINGSETTINGS = "INSERT INTO {0}tbInfo (UserInfoID, InfoType, Value, CacheID, ModifiedDate, ModifiedUserName, ModifiedLoggedUserName) VALUES (@UserInfoID, @InfoType, @Value, @CacheID, @DateModified, @WindowsIdentity, @LastModifiedBy)";

        protected const string SQLVersionParameterGreaterThanOrEqual = "@VersionFrom";
        protected const string SQLVersionParameterLessThan = "@VersionTo";
        protected const string SQLRepositoryIDParameter = "@RepositoryIDFilter";
        protected const string SQLMyGroupSecParameter = "@MyGroupSec";
        protected const string SQLGroupSecIDParameter = "@GroupSecID";
        protected const string SQLUserIDParameter = "@UserInfoID";
        protected const string SQLParamUserRoamingSettingsTypeID = "@InfoType";
        protected const string SQLParamValueData = "@Value";
        protected const string SQLKeyParameter = "@CacheID";
        protected const string SQLParamDateModified = "@DateModified";
        protected const string SQLParamWindowsIdentity = "@WindowsIdentity";
        protected const string SQLParamLastModifiedBy = "@LastModifiedBy";

        protected virtual string SQLMaxVersion => string.Format("SELECT MAX(Version), MAX(Version) FROM {0}tbDataSource", SQLTablePrefix);

        #endregion

        private bool? serverEncryptedCache;

        /// <summary>
        /// Set to trace, at the connection-service debug level, entries read without their data.
        /// </summary>
        private static bool cc158e8e934bcb14b7b05771a8730ca09;

        #region Settings

        /// <summary>
        /// Prefix of every table name (for example a schema); empty by default.
        /// </summary>
        [DefaultValue("")]
        public string SQLTablePrefix { get; set; } = string.Empty;

        public string Database { get; set; }

        [DefaultValue("")]
        public string AdvancedParameters { get; set; }

        [DefaultValue(0)]
        public int CommandTimeout { get; set; }

        [XmlIgnore]
        public string DBLoginUserName { get; set; }

        [XmlIgnore]
        public string DBLoginPassword { get; set; }

        [XmlIgnore]
        public bool IsReady { get; protected set; }

        [XmlIgnore]
        public RepositoryEntity Repository { get; set; }

        [XmlIgnore]
        public DatabaseUpgrader Upgrader { get; } = new DatabaseUpgrader();

        [XmlIgnore]
        public string DatabaseVersion { get; protected set; }

        protected virtual string CacheFieldName => "CacheID";

        protected virtual bool IsConnectionCacheProfiled => false;

        protected virtual bool SupportAttachmentCount => false;

        protected virtual bool SupportHandbookCount => false;

        protected virtual bool SupportTodoOpenCount => false;

        protected virtual bool SupportStoredDataSourceSettings => true;

        protected virtual bool SupportResetConnectionHistorySQL => false;

        #endregion

        #region SQL dialect

        internal virtual string SQLGetUtcDate => "CURRENT_TIMESTAMP";

        internal virtual string SQLIsNullSyntax => "COALESCE";

        internal virtual string SQLNewGuid => "NULL";

        internal virtual string SQLVariableDeclare => string.Empty;

        internal virtual string SQLGetBiggerThan => " > ";

        protected virtual string SQLConcatSeparator => "||";

        protected virtual string SQLServerCurrentVersion => "SELECT 1";

        internal virtual string SQLTop(int recordCount = 1)
        {
            return string.Format(" LIMIT {0}", Math.Max(recordCount, 1));
        }

        public virtual string SQLGetDateAdd(string datepart, int number, string dateString)
        {
            return string.Format("datetime({0}, '{1} minutes')", dateString, number);
        }

        internal virtual string FixConnectionString(string cs, string newDatabase = null, int? timeoutSecond = null)
        {
            return cs;
        }

        internal virtual string ReplaceUsernameByHashedValue(Exception exception)
        {
            return exception?.Message;
        }

        internal virtual void DeleteUsernameByRepository(IEnumerable<Connection> connections, IDbTransaction dbTransaction)
        {
        }

        public virtual void RemoveDuplicateFolders()
        {
        }

        public virtual string TestConnection(string connectionString = null)
        {
            try
            {
                using (var connection = CreateDbConnection(connectionString ?? ConnectionString))
                {
                    OpenConnection(connection);
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public override string GetErrorMessageInformation()
        {
            return TypeName + " v. " + DatabaseVersion;
        }

        #endregion

        #region Connections and commands

        public IDbConnection CreateDbConnection()
        {
            return CreateDbConnection(ConnectionString);
        }

        public abstract IDbConnection CreateDbConnection(string connectionString);

        public IDbCommand CreateDbCommand(string sql, IDbConnection dbConnection)
        {
            var command = dbConnection.CreateCommand();
            command.CommandText = sql;
            return command;
        }

        protected abstract IDbDataAdapter CreateDbDataAdapter(IDbCommand dbCommand);

        protected abstract IDbDataParameter CreateParameter();

        /// <summary>
        /// A named parameter ("@" is put in front of a bare name). Guids go in as their text and
        /// enumerations as their number, so both dialects compare them the same way.
        /// </summary>
        public IDbDataParameter CreateParameter(string name, object value)
        {
            var parameter = CreateParameter();
            parameter.ParameterName = name.StartsWith("@") ? name : "@" + name;
            parameter.Value = ToDBValue(value);
            return parameter;
        }

        /// <summary>
        /// A parameter of a SQL server type whose value is given later.
        /// </summary>
        public IDbDataParameter CreateParameter(string name, SqlDbType sqlDbType)
        {
            var parameter = CreateParameter(name, null);
            parameter.DbType = new System.Data.SqlClient.SqlParameter { SqlDbType = sqlDbType }.DbType;
            return parameter;
        }

        public IDbDataParameter CreateParameter(string name, DbType dbType, object value)
        {
            var parameter = CreateParameter(name, value);
            parameter.DbType = dbType;
            return parameter;
        }

        public IDbDataParameter CreateParameter(string name, DbType dbType, object value, int size)
        {
            var parameter = CreateParameter(name, dbType, value);
            parameter.Size = size;
            return parameter;
        }

        public static object ToDBValue(object value)
        {
            switch (value)
            {
                case null:
                    return DBNull.Value;
                case Guid guid:
                    return guid.ToString();
                case Enum enumValue:
                    return Convert.ToInt32(enumValue);
                default:
                    return value;
            }
        }

        /// <summary>
        /// A string cut to maxLength characters (0 keeps it whole); null becomes DBNull.
        /// </summary>
        public static object ToDBValue(string value, int maxLength)
        {
            return SubDataSource.ToDBString(value, maxLength);
        }

        public static string ToSubstring(string value, int maxLength)
        {
            if (value == null || maxLength <= 0 || value.Length <= maxLength)
            {
                return value;
            }

            return value.Substring(0, maxLength);
        }

        public static void AddParameters(IDbCommand dbCommand, IDbDataParameter[] parameters)
        {
            if (parameters == null)
            {
                return;
            }

            foreach (var parameter in parameters)
            {
                dbCommand.Parameters.Add(parameter);
            }
        }

        public void AddParameters(IDbCommand dbCommand, IEnumerable<IDbDataParameter> parameters)
        {
            AddParameters(dbCommand, parameters?.ToArray());
        }

        public void AddParameter(IDbCommand dbCommand, string name, object value)
        {
            if (dbCommand.Parameters.Contains(name.StartsWith("@") ? name : "@" + name))
            {
                return;
            }

            dbCommand.Parameters.Add(CreateParameter(name, value));
        }

        public static string BuildPredicates(IEnumerable<string> predicates)
        {
            return string.Join(" AND ", predicates);
        }

        public string FormatLogSQL(string sql)
        {
            return "SQL: " + sql;
        }

        public string FormatLogSQL(IDbCommand command)
        {
            return FormatLogSQL(command?.CommandText);
        }

        private IDbCommand PrepareCommand(string sql, IDbConnection dbConnection, IDbTransaction dbTransaction, IDbDataParameter[] parameters, int timeout)
        {
            var command = CreateDbCommand(sql, dbConnection);
            if (dbTransaction != null)
            {
                command.Transaction = dbTransaction;
            }

            AddParameters(command, parameters);
            PrepareDbCommand(command);
            if (timeout > 0)
            {
                command.CommandTimeout = timeout;
            }

            return command;
        }

        public int ExecuteNonQuery(string sql)
        {
            return ExecuteNonQuery(sql, (IDbDataParameter[])null);
        }

        public int ExecuteNonQuery(string sql, IDbDataParameter[] parameters)
        {
            using (DebugStopwatchManager.Create(FormatLogSQL(sql), true, ProfilerLevel.SqlCommand))
            using (var connection = CreateDbConnection())
            {
                OpenConnection(connection);
                using (var command = PrepareCommand(sql, connection, null, parameters, -1))
                {
                    return command.ExecuteNonQuery();
                }
            }
        }

        public int ExecuteNonQuery(string sql, IDbConnection dbConnection)
        {
            using (var command = PrepareCommand(sql, dbConnection, null, null, -1))
            {
                return command.ExecuteNonQuery();
            }
        }

        public int ExecuteNonQuery(string sql, IDbTransaction dbTransaction)
        {
            return ExecuteNonQuery(sql, dbTransaction, null, -1);
        }

        public int ExecuteNonQuery(string sql, IDbTransaction dbTransaction, IDbDataParameter[] parameters)
        {
            return ExecuteNonQuery(sql, dbTransaction, parameters, -1);
        }

        public int ExecuteNonQuery(string sql, IDbTransaction dbTransaction, IDbDataParameter[] parameters, int timeout)
        {
            using (DebugStopwatchManager.Create(FormatLogSQL(sql), true, ProfilerLevel.SqlCommand))
            using (var command = PrepareCommand(sql, dbTransaction.Connection, dbTransaction, parameters, timeout))
            {
                return command.ExecuteNonQuery();
            }
        }

        public virtual IDataReader ExecuteReader(string sql, IDbConnection dbConnection, IDbDataParameter[] parameters)
        {
            return PrepareCommand(sql, dbConnection, null, parameters, -1).ExecuteReader();
        }

        public virtual IDataReader ExecuteReader(string sql, IDbTransaction dbTransaction, IDbDataParameter[] parameters = null)
        {
            return PrepareCommand(sql, dbTransaction.Connection, dbTransaction, parameters, -1).ExecuteReader();
        }

        public T ExecuteScalar<T>(string sql, params IDbDataParameter[] parameters)
        {
            using (DebugStopwatchManager.Create(FormatLogSQL(sql), true, ProfilerLevel.SqlCommand))
            using (var connection = CreateDbConnection())
            {
                OpenConnection(connection);
                using (var command = PrepareCommand(sql, connection, null, parameters, -1))
                {
                    return ConvertScalar<T>(command.ExecuteScalar());
                }
            }
        }

        public T ExecuteScalar<T>(string sql, IDbTransaction dbTransaction, IDbDataParameter[] parameters)
        {
            using (var command = PrepareCommand(sql, dbTransaction.Connection, dbTransaction, parameters, -1))
            {
                return ConvertScalar<T>(command.ExecuteScalar());
            }
        }

        /// <summary>
        /// A count or other number; null or DBNull gives 0.
        /// </summary>
        public int ExecuteScalar(string sql, params IDbDataParameter[] parameters)
        {
            var value = ExecuteScalar<object>(sql, parameters);
            return value == null ? 0 : Convert.ToInt32(value);
        }

        private static T ConvertScalar<T>(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return default(T);
            }

            if (value is T typed)
            {
                return typed;
            }

            return (T)Convert.ChangeType(value, typeof(T));
        }

        public virtual int ExecuteScript(string script, IDbConnection dbConnection)
        {
            return ExecuteScriptStatements(script, dbConnection, null);
        }

        public virtual int ExecuteScript(string script, IDbTransaction dbTransaction)
        {
            return ExecuteScriptStatements(script, dbTransaction.Connection, dbTransaction);
        }

        private int ExecuteScriptStatements(string script, IDbConnection dbConnection, IDbTransaction dbTransaction)
        {
            var result = -1;
            foreach (var statement in script.Split(new[] { Upgrader.UpgradeScriptSeparator }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (string.IsNullOrWhiteSpace(statement))
                {
                    continue;
                }

                using (var command = PrepareCommand(statement, dbConnection, dbTransaction, null, -1))
                {
                    result = command.ExecuteNonQuery();
                }
            }

            return result;
        }

        public string[] GetDataStrings(string sql)
        {
            return GetDataStrings(sql, null);
        }

        #endregion

        #region Reading helpers

        protected static Guid ReadGuid(IDataReader reader, int ordinal)
        {
            return DataReaderUtils.ReadGuid(reader, ordinal);
        }

        protected static string ReadNullGuid(IDataReader reader, int ordinal)
        {
            if (ordinal < 0 || reader.IsDBNull(ordinal))
            {
                return null;
            }

            var value = DataReaderUtils.ReadGuid(reader, ordinal);
            return value == Guid.Empty ? null : value.ToString();
        }

        protected static int ReadInt(IDataReader reader, int ordinal)
        {
            return ordinal < 0 || reader.IsDBNull(ordinal) ? 0 : Convert.ToInt32(reader.GetValue(ordinal));
        }

        /// <summary>
        /// Versions are kept as 8 bytes, most significant first.
        /// </summary>
        public virtual byte[] ConvertVersionToBytes(object value)
        {
            switch (value)
            {
                case null:
                    return null;
                case DBNull _:
                    return null;
                case byte[] bytes:
                    return bytes;
                default:
                    return Enumerable.Reverse(BitConverter.GetBytes(Convert.ToUInt64(value))).ToArray();
            }
        }

        public virtual object ConvertVersionFromBytes(byte[] bytes)
        {
            return (long)BitConverter.ToUInt64(Enumerable.Reverse(bytes ?? MinVersion).ToArray(), 0);
        }

        /// <summary>
        /// The values of a "name=value;" list; text in double quotes stays whole.
        /// </summary>
        protected static IEnumerable<string> SplitConnectionString(string connectionString)
        {
            var parts = new List<string>();
            var current = new StringBuilder();
            var quoted = false;
            foreach (var character in connectionString ?? string.Empty)
            {
                if (character == '"')
                {
                    quoted = !quoted;
                }

                if (character == ';' && !quoted)
                {
                    parts.Add(current.ToString());
                    current.Clear();
                    continue;
                }

                current.Append(character);
            }

            if (current.Length > 0)
            {
                parts.Add(current.ToString());
            }

            return parts;
        }

        /// <summary>
        /// Words of a search text; words between double quotes stay one word.
        /// </summary>
        protected IEnumerable<string> ParseTextByQuotationMarks(string text)
        {
            var words = new List<string>();
            var parts = (text ?? string.Empty).Split('"');
            for (var i = 0; i < parts.Length; i++)
            {
                if (i % 2 == 1)
                {
                    words.Add(parts[i]);
                }
                else
                {
                    words.AddRange(parts[i].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                }
            }

            return words;
        }

        /// <summary>
        /// Text of an entry as stored: gzip, then Base64.
        /// </summary>
        protected static string CompressData(string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                return data;
            }

            using (var output = new MemoryStream())
            {
                using (var gzip = new GZipStream(output, CompressionMode.Compress))
                {
                    var bytes = Encoding.UTF8.GetBytes(data);
                    gzip.Write(bytes, 0, bytes.Length);
                }

                return Convert.ToBase64String(output.ToArray());
            }
        }

        #endregion

        #region Loading entries

        /// <summary>
        /// The command of GetConnections: for an advanced database the join with the counts, the
        /// caching segments and the repository filters, else the plain list of stored entries.
        /// </summary>
        protected virtual IDbCommand CreateCommandGetConnection(IDbConnection connection, bool securityIsEnabled)
        {
            var command = CreateDbCommand(string.Format("SELECT ID, COALESCE(ConnectionData, Data) AS Data FROM {0}Connections", SQLTablePrefix), connection);
            if (IsAdvancedDataSource)
            {
                var readTable = string.Empty;
                ReplaceCountPlaceholders(command);
                ApplyCacheVersionFilter(command, ref readTable);
                ApplyRepositoryIdFilter(command);
                ApplyRepositoryOwnerFilter(command, ref readTable, Guid.Empty);
                command.CommandText = command.CommandText.Replace(SQLTableFieldPrefix, SQLTablePrefix);
            }

            PrepareDbCommand(command);
            return command;
        }

        private void SetConnectionHistory(List<DatabaseConnectionInformation> informations, List<Connection> connections)
        {
            ReadConnectionsNonSp(informations, connections);
        }

        /// <summary>
        /// Puts what the database knows beside the entry (counts, security group, source) on the
        /// deserialized entry; false when there is none.
        /// </summary>
        protected virtual bool ImportConnectionData(DatabaseConnectionInformation information)
        {
            var connection = information.Connection;
            if (connection == null)
            {
                return false;
            }

            connection.ID = information.ConnectionID;
            connection.DataSourceID = ID;
            connection.AttachmentsCount = information.AttachmentCount;
            connection.AttachmentsPrivateCount = information.AttachmentPrivateCount;
            connection.TodoOpenCount = information.TodoOpenCount;
            connection.HandbookCount = information.HandbookCount;
            if (IsAdvancedDataSource)
            {
                connection.SecurityGroup = information.SecurityGroup;
            }

            return true;
        }

        /// <summary>
        /// The cache ID names the state of the cache: it changes with the version read.
        /// </summary>
        private void RefreshCacheID()
        {
            if (CachingEnabled)
            {
                ConnectionCacheID = BitConverter.ToString(ConnectionCacheVersion ?? MinVersion);
            }
        }

        private void FillConnections(IDataReader reader, List<Connection> connections, bool readNextResult)
        {
            if (readNextResult && !reader.NextResult())
            {
                return;
            }

            var informations = new List<DatabaseConnectionInformation>();
            while (reader.Read())
            {
                informations.Add(new DatabaseConnectionInformation { ConnectionID = ReadGuid(reader, 0), Value = reader.IsDBNull(1) ? null : reader.GetString(1), SecurityProvider = SecurityProvider });
            }

            ReadConnectionsNonSp(informations, connections);
        }

        private void DoChangeRepository(RepositoryEntity repository)
        {
            RepositoryID = repository?.ID ?? string.Empty;
            RepositoryManager.Refresh(true);
        }

        private IEnumerable<Connection> GetMultiVaultSearchItem(Guid[] vaultIDs, MultiVaultSearchItemParameters searchParameters)
        {
            return GetConnectionsQuery(vaultIDs, searchParameters);
        }

        #endregion

        #region Saving entries

        /// <summary>
        /// Writes each entry in the transaction: a new one is inserted, a stored one updated (the
        /// MySQL dialect's update is an upsert, so it serves both).
        /// </summary>
        protected virtual bool SaveConnections(Connection[] connections, IDbTransaction dbTransaction, ISecurityProvider provider)
        {
            foreach (var connection in connections)
            {
                DetectDuplicateRootConnections(connection, dbTransaction, null, false);
                var previous = ExecuteScalar<string>(string.Format("SELECT COALESCE(ConnectionData, Data) FROM {0}Connections WHERE ID = @ID", SQLTablePrefix), dbTransaction, new[] { CreateParameter("@ID", connection.ID) });
                if (previous != null && Log.IsSupported && Log.IsVersionHistorySupported)
                {
                    InsertHistory(connection, previous, dbTransaction);
                }

                if (previous != null || ServerType == ServerType.MySQL)
                {
                    UpdateConnection(connection, dbTransaction, provider, null);
                }
                else
                {
                    InsertConnection(connection, dbTransaction, provider, null);
                }
            }

            return true;
        }

        /// <summary>
        /// Keeps the stored version of an entry that is about to change in its history.
        /// </summary>
        private void InsertHistory(Connection connection, string previousValue, IDbTransaction dbTransaction)
        {
            ExecuteNonQuery(string.Format("INSERT INTO {0}ConnectionHistory (ConnectionID, ConnectionName, ConnectionTypeName, ConnectionHost, ConnectionUserName, GroupName, Username, MachineName, DateTime, UTCDateTime, LastModificationUser, LastModificationDateTime, RepositoryID, ActionType, HistoryData) VALUES (@ConnectionID, @ConnectionName, @ConnectionTypeName, @ConnectionHost, @ConnectionUserName, @GroupName, @Username, @MachineName, @DateTime, @UTCDateTime, @LastModificationUser, @LastModificationDateTime, @RepositoryID, @ActionType, @HistoryData)", SQLTablePrefix), dbTransaction, new[]
            {
                CreateParameter("@ConnectionID", connection.ID),
                CreateParameter("@ConnectionName", connection.Name),
                CreateParameter("@ConnectionTypeName", connection.ConnectionTypeName),
                CreateParameter("@ConnectionHost", connection.Host),
                CreateParameter("@ConnectionUserName", connection.HostUserName),
                CreateParameter("@GroupName", connection.Group),
                CreateParameter("@Username", SecurityManager.CurrentWindowsUserName),
                CreateParameter("@MachineName", Environment.MachineName),
                CreateParameter("@DateTime", DateTime.Now),
                CreateParameter("@UTCDateTime", DateTime.UtcNow),
                CreateParameter("@LastModificationUser", SecurityManager.CurrentLoggedUserName),
                CreateParameter("@LastModificationDateTime", DateTime.UtcNow),
                CreateParameter("@RepositoryID", GetGuidValue(RepositoryID)),
                CreateParameter("@ActionType", 1),
                CreateParameter("@HistoryData", DatabaseConnectionInformation.DecodeStoredValue(previousValue)),
            });
        }

        /// <summary>
        /// Only Active Directory roots can be stored twice; a second root of the same name in the
        /// repository is dropped before the new one is written.
        /// </summary>
        protected virtual void DetectDuplicateRoots(Connection connection, IDbTransaction dbTransaction, string repositoryID, bool forceUpdateID)
        {
        }

        public virtual bool DeleteConnectionRow(Connection connection)
        {
            return ExecuteNonQuery(string.Format("DELETE FROM {0}Connections WHERE ID = @ID", SQLTablePrefix), new[] { CreateParameter("@ID", connection.ID) }) > 0;
        }

        public override bool DeleteConnection(Connection connection)
        {
            return connection != null && DeleteConnectionRow(connection);
        }

        #endregion

        #region Data source settings and roaming settings

        private DataSourceSettings GetDataSourceSetting(IDbConnection dbConnection)
        {
            var sql = string.Format("SELECT Settings, DatabaseVersion, CacheID FROM {0}tbDataSource", SQLTablePrefix);
            return ProcessDataSourceSettings(dbConnection == null ? GetData(sql) : GetData(sql, null, dbConnection));
        }

        public override void SaveDataSourceSettings(DataSourceSettings dataSourceSettings)
        {
            using (var connection = CreateDbConnection())
            {
                OpenConnection(connection);
                using (var transaction = connection.BeginTransaction())
                {
                    SaveDataSourceSettings(dataSourceSettings, transaction);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// The settings go to the data source row; each save is also kept in the history.
        /// </summary>
        protected void SaveDataSourceSettings(DataSourceSettings dataSourceSettings, IDbTransaction dbTransaction)
        {
            var data = SerializationManager.SaveObjectToString(dataSourceSettings);
            ExecuteNonQuery(string.Format("UPDATE {0}tbDataSource SET Settings = @Settings", SQLTablePrefix), dbTransaction, new[] { CreateParameter("@Settings", data) });
            ExecuteNonQuery(string.Format("INSERT INTO {0}tbDataSourceSetting (ModifiedDate, ModifiedUserName, ModifiedLoggedUserName, Data, EventProcessed) VALUES (@ModifiedDate, @ModifiedUserName, @ModifiedLoggedUserName, @Data, @EventProcessed)", SQLTablePrefix), dbTransaction, new[]
            {
                CreateParameter("@ModifiedDate", DateTime.UtcNow),
                CreateParameter("@ModifiedUserName", SecurityManager.CurrentWindowsUserName),
                CreateParameter("@ModifiedLoggedUserName", SecurityManager.CurrentLoggedUserName),
                CreateParameter("@Data", data),
                CreateParameter("@EventProcessed", false),
            });
        }

        private void UpDateDatabaseVersion(DataSourceSettings settings, string version)
        {
            DatabaseVersion = version;
        }

        /// <summary>
        /// A roaming setting of the current user replaces the one stored under the same key.
        /// </summary>
        public void SaveUserRoamingSettings(UserRoamingSettingType settingType, string cacheId, string value)
        {
            var userID = SecurityManager.UserInfoID ?? Guid.Empty;
            ExecuteNonQuery(string.Format("DELETE FROM {0}tbInfo WHERE UserInfoID = @UserInfoID AND InfoType = @InfoType AND " + (cacheId == null ? "CacheID IS NULL" : "CacheID = @CacheID"), SQLTablePrefix), new[]
            {
                CreateParameter("@UserInfoID", userID),
                CreateParameter("@InfoType", (int)settingType),
                CreateParameter("@CacheID", cacheId),
            });
            InsertRoamingSetting(settingType, cacheId, value, userID);
        }

        public override void SaveConnectionOverrides(string content)
        {
            SaveUserRoamingSettings(UserRoamingSettingType.ConnectionOverrides, null, content);
        }

        #endregion

        #region Schema

        /// <summary>
        /// The schema script shipped for the dialect (created when missing), or null.
        /// </summary>
        protected virtual string SchemaResourceName
        {
            get
            {
                switch (ServerType)
                {
                    case ServerType.MySQL:
                    case ServerType.MariaDB:
                        return "mysql.sql";
                    case ServerType.SQLite:
                        return "sqlite.sql";
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Creates the tables this client uses when they are missing.
        /// </summary>
        public void UpgradeSchema()
        {
            var name = SchemaResourceName;
            if (name == null)
            {
                return;
            }

            string script;
            using (var stream = typeof(DatabaseConnectionDataSource).Assembly.GetManifestResourceStream("Daldevel.Schema." + name))
            using (var reader = new StreamReader(stream))
            {
                script = reader.ReadToEnd();
            }

            using (var connection = CreateDbConnection())
            {
                OpenConnection(connection);
                ExecuteScript(script.Replace(SQLTableFieldPrefix, SQLTablePrefix), connection);
            }
        }

        #endregion

        #region Procedures not used by this client

        protected void AddConnectionParameters(IDbCommand command)
        {
            foreach (var name in new[] { "@ID", "@RepositoryID", "@ParentID", "@OriginalRepositoryID", "@Name", "@ConnectionSubType", "@ConnectionType", "@Description", "@Host", "@Gateway", "@GroupName", "@MetaData", "@CredentialID", "@CreateTime", "@UpdateTime", "@SecurityGroupID", "@PermissionID", "@CreatedWindowsUser", "@CreatedUser", "@LastModifiedWindowsUser", "@LastModifiedUser", "@ConnectionData" })
            {
                AddParameter(command, name, null);
            }
        }

        protected void InjectOriginalRepositorySql(IDbCommand command, ref string sql, Guid originalRepositoryID)
        {
            command.CommandText = sql + "(@ID, @RepositoryID, @ParentID, @OriginalRepositoryID, @Name, @ConnectionSubType, @ConnectionType, @Description, @Host, @Gateway, @GroupName, @MetaData, @CredentialID, @CreateTime, @UpdateTime, @SecurityGroupID, @PermissionID, @CreatedWindowsUser, @CreatedUser, @LastModifiedWindowsUser, @LastModifiedUser, @ConnectionData)";
            ((IDbDataParameter)command.Parameters["@OriginalRepositoryID"]).Value = GetGuidValue(originalRepositoryID);
        }

        protected void BackupAndDisableAutoIncrement(IDbCommand command, ref string sql, bool ignoreID)
        {
            command.CommandText = sql;
        }

        protected void RestoreAutoIncrement(IDbCommand command, bool ignoreID)
        {
        }

        #endregion
    }

    /// <summary>
    /// Schema upgrades of a database data source: the separator between the statements of a script.
    /// </summary>
    public class DatabaseUpgrader
    {
        public string UpgradeScriptSeparator { get; set; } = ";";
    }
}

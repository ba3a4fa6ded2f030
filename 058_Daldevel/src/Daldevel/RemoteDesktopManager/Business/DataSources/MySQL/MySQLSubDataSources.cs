using System;
using System.Data;
using System.Linq;
using MySql.Data.MySqlClient;

namespace Daldevel.RemoteDesktopManager.Business.DataSources.MySQL
{
    /// <summary>
    /// The logs of a MySQL database: the database log with the MySQL connector.
    /// </summary>
    public class MySQLLogSubDataSource : DatabaseLogSubDataSource
    {
        private DatabaseConnectionDataSource Database => Parent as DatabaseConnectionDataSource;

        /// <summary>
        /// The recording as a row of SessionRecording, in the MySQL dialect.
        /// </summary>
        public override bool SaveRecording(Daldevel.Recording.Info.SessionRecordingInfo info)
        {
            if (info == null || Database == null || Managers.OfflineManager.IsOffline)
            {
                return false;
            }

            try
            {
                Database.ExecuteNonQuery(string.Format("INSERT INTO {0}SessionRecording (UncPath, FileName, Extension, ConnectionID, ChecksumHash, ChecksumMethod, Value, Version, Data, Description, SessionID, Created) VALUES (@UncPath, @FileName, @Extension, @ConnectionID, @ChecksumHash, @ChecksumMethod, @Value, @Version, @Data, @Description, @SessionID, @Created)", Database.SQLTablePrefix), new[]
                {
                    Database.CreateParameter("@UncPath", info.GetAttribute("UncPath")),
                    Database.CreateParameter("@FileName", info.GetAttribute("FileName")),
                    Database.CreateParameter("@Extension", info.GetAttribute("Extension")),
                    Database.CreateParameter("@ConnectionID", info.GetAttribute("ConnectionID")),
                    Database.CreateParameter("@ChecksumHash", info.GetAttribute("ChecksumHash")),
                    Database.CreateParameter("@ChecksumMethod", info.GetAttribute("ChecksumMethod")),
                    Database.CreateParameter("@Value", info.GetAttribute("Value")),
                    Database.CreateParameter("@Version", info.GetAttribute("Version")),
                    Database.CreateParameter("@Data", Convert.FromBase64String(info.GetAttribute("Data") ?? string.Empty)),
                    Database.CreateParameter("@Description", info.GetAttribute("RecordingDescription")),
                    Database.CreateParameter("@SessionID", info.GetAttribute("SessionID")),
                    Database.CreateParameter("@Created", DateTime.UtcNow),
                });
                return true;
            }
            catch (Exception ex)
            {
                Managers.LogManager.LogSilentError(ex);
                return false;
            }
        }

        /// <summary>
        /// A server message as a row of ConnectionLog2, in the MySQL dialect.
        /// </summary>
        protected override void InsertLog(LogServerInfo info)
        {
            if (info == null || Database == null || Managers.OfflineManager.IsOffline)
            {
                return;
            }

            Database.ExecuteNonQuery(string.Format("INSERT INTO {0}ConnectionLog2 (Message, Username, Title, MessageCategory, MessageType, MachineName, LoggedUserName, ConversationID, CreationDate) VALUES (@Message, @Username, @Title, @MessageCategory, @MessageType, @MachineName, @LoggedUserName, @ConversationID, @CreationDate)", Database.SQLTablePrefix), new[]
            {
                Database.CreateParameter("@Message", info.Message),
                Database.CreateParameter("@Username", Managers.SecurityManager.CurrentWindowsUserName),
                Database.CreateParameter("@Title", info.Title),
                Database.CreateParameter("@MessageCategory", info.MessageCategory),
                Database.CreateParameter("@MessageType", info.MessageType),
                Database.CreateParameter("@MachineName", Environment.MachineName),
                Database.CreateParameter("@LoggedUserName", Managers.SecurityManager.CurrentLoggedUserName),
                Database.CreateParameter("@ConversationID", info.ContextID),
                Database.CreateParameter("@CreationDate", DateTime.UtcNow),
            });
        }
    }

    /// <summary>
    /// Entry states are kept by the SQL server dialect's statements, which MySQL does not read;
    /// a MySQL data source has none.
    /// </summary>
    public class MySQLStateSubDataSource : StateSubDataSource
    {
        public override bool IsSupported => false;
    }

    public class MySQLSecuritySubDataSource : SecuritySubDataSource
    {
    }

    public class MySQLAttachmentSubDataSource : AttachmentSubDataSource
    {
    }

    public class MySQLHandbookSubDataSource : HandbookSubDataSource
    {
    }

    public class MySQLInformationSubDataSource : InformationSubDataSource
    {
    }

    public class MySQLTodoSubDataSource : TodoSubDataSource
    {
    }

    public static class MySQLHelper
    {
        /// <summary>
        /// A connection for the string; a string that does not parse gives an exception here
        /// rather than at open.
        /// </summary>
        public static MySqlConnection NewConnectionSafe(string connectionString, int retry)
        {
            return new MySqlConnection(connectionString);
        }

        /// <summary>
        /// Opens a closed connection, trying again when the server drops it while opening;
        /// a refused login is not tried again.
        /// </summary>
        public static bool OpenConnectionSafe(IDbConnection connection)
        {
            if (connection == null)
            {
                return false;
            }

            if (connection.State == ConnectionState.Open)
            {
                return true;
            }

            for (var attempt = 1; ; attempt++)
            {
                try
                {
                    connection.Open();
                    return true;
                }
                catch (MySqlException ex) when (attempt < 3 && ex.Number == (int)MySqlErrorCode.UnableToConnectToHost)
                {
                    System.Threading.Thread.Sleep(200 * attempt);
                }
            }
        }

        /// <summary>
        /// The tables and columns of the database, as XML.
        /// </summary>
        public static string GetDatabaseSchema(string connectionString)
        {
            using (var connection = NewConnectionSafe(connectionString, 3))
            {
                OpenConnectionSafe(connection);
                var columns = connection.GetSchema("Columns", new[] { null, connection.Database });
                columns.TableName = "Columns";
                using (var writer = new System.IO.StringWriter())
                {
                    columns.WriteXml(writer);
                    return writer.ToString();
                }
            }
        }
    }
}

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// A reader that owns its command: disposing the reader disposes both.
    /// </summary>
    public sealed class MySqlDataReader : IDataReader
    {
        private readonly IDbCommand command;
        private readonly IDataReader reader;

        public MySqlDataReader(IDbCommand command, IDataReader reader)
        {
            this.command = command;
            this.reader = reader;
        }

        public object this[int i] => reader[i];

        public object this[string name] => reader[name];

        public int Depth => reader.Depth;

        public bool IsClosed => reader.IsClosed;

        public int RecordsAffected => reader.RecordsAffected;

        public int FieldCount => reader.FieldCount;

        public void Close() => reader.Close();

        public void Dispose()
        {
            reader.Dispose();
            command.Dispose();
        }

        public bool GetBoolean(int i) => reader.GetBoolean(i);

        public byte GetByte(int i) => reader.GetByte(i);

        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length) => reader.GetBytes(i, fieldOffset, buffer, bufferoffset, length);

        public char GetChar(int i) => reader.GetChar(i);

        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length) => reader.GetChars(i, fieldoffset, buffer, bufferoffset, length);

        public IDataReader GetData(int i) => reader.GetData(i);

        public string GetDataTypeName(int i) => reader.GetDataTypeName(i);

        public DateTime GetDateTime(int i) => reader.GetDateTime(i);

        public decimal GetDecimal(int i) => reader.GetDecimal(i);

        public double GetDouble(int i) => reader.GetDouble(i);

        public Type GetFieldType(int i) => reader.GetFieldType(i);

        public float GetFloat(int i) => reader.GetFloat(i);

        public Guid GetGuid(int i) => reader.GetGuid(i);

        public short GetInt16(int i) => reader.GetInt16(i);

        public int GetInt32(int i) => reader.GetInt32(i);

        public long GetInt64(int i) => reader.GetInt64(i);

        public string GetName(int i) => reader.GetName(i);

        public int GetOrdinal(string name) => reader.GetOrdinal(name);

        public DataTable GetSchemaTable() => reader.GetSchemaTable();

        public string GetString(int i) => reader.GetString(i);

        public object GetValue(int i) => reader.GetValue(i);

        public int GetValues(object[] values) => reader.GetValues(values);

        public bool IsDBNull(int i) => reader.IsDBNull(i);

        public bool NextResult() => reader.NextResult();

        public bool Read() => reader.Read();
    }

    /// <summary>
    /// A MariaDB server, through the MySQL connector.
    /// </summary>
    [Serializable]
    public class MariaDBConnectionDataSource : MySQLConnectionDataSource
    {
        public override DataSourceType DataSourceType => DataSourceType.MariaDB;

        public override string TypeName => Properties.BusinessResources.DataSourceType_MariaDB;
    }

    /// <summary>
    /// A SQL server database through the framework's SQL client.
    /// </summary>
    [Serializable]
    public class SQLServerConnectionDataSource : DatabaseConnectionDataSource
    {
        public string Server { get; set; }

        public bool IntegratedSecurity { get; set; }

        public string UserName { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string Password { get; set; }

        public override DataSourceType DataSourceType => DataSourceType.SQLServer;

        public override ServerType ServerType => ServerType.SQLServer;

        public override string TypeName => Properties.BusinessResources.DataSourceType_SQLServer;

        public override bool IsAdvancedDataSource => true;

        internal override string SQLGetUtcDate => "GETUTCDATE()";

        internal override string SQLIsNullSyntax => "ISNULL";

        internal override string SQLNewGuid => "NEWID()";

        public override string SQLGetDateAdd(string datepart, int number, string dateString) => string.Format("DATEADD({0}, {1}, {2})", datepart, number, dateString);

        public override string ConnectionString
        {
            get
            {
                var builder = new System.Data.SqlClient.SqlConnectionStringBuilder { DataSource = Server, InitialCatalog = Database ?? string.Empty, IntegratedSecurity = IntegratedSecurity };
                if (!IntegratedSecurity)
                {
                    builder.UserID = UserName ?? string.Empty;
                    builder.Password = Password ?? string.Empty;
                }

                return InjectAdvancedSettings(builder.ConnectionString);
            }
        }

        public override IDbConnection CreateDbConnection(string connectionString)
        {
            return new System.Data.SqlClient.SqlConnection(connectionString);
        }

        protected override IDbDataAdapter CreateDbDataAdapter(IDbCommand dbCommand)
        {
            return new System.Data.SqlClient.SqlDataAdapter((System.Data.SqlClient.SqlCommand)dbCommand);
        }

        protected override IDbDataParameter CreateParameter()
        {
            return new System.Data.SqlClient.SqlParameter();
        }

        protected override StateSubDataSource CreateStateSubDataSource()
        {
            return new DatabaseStateSubDataSource();
        }

        protected override LogSubDataSource CreateLogSubDataSource()
        {
            return new DatabaseLogSubDataSource();
        }
    }
}

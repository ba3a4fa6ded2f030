using System;
using System.Data;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.Entities
{
    /// <summary>
    /// The outcome of a call to a server or a store.
    /// </summary>
    public class BaseResultEntity
    {
        public SaveResult Result { get; set; }

        public string ErrorMessage { get; set; }

        public bool? Exists { get; set; }
    }

    public class SaveInfoEntity : BaseResultEntity
    {
        public SaveInfoEntity()
        {
        }

        public SaveInfoEntity(SaveResult result)
        {
            Result = result;
        }
    }

    /// <summary>
    /// One row of the connection log: a session opened or closed, or an administration event.
    /// </summary>
    public class ConnectionLogEntity
    {
        public Guid ID { get; set; }

        public Guid? ConnectionID { get; set; }

        public string ConnectionName { get; set; }

        public string ConnectionTypeName { get; set; }

        public string GroupName { get; set; }

        public string Username { get; set; }

        public string LoggedUserName { get; set; }

        public string MachineName { get; set; }

        public string Message { get; set; }

        public int MessageType { get; set; }

        public DateTime? StartDateTime { get; set; }

        public DateTime? EndDateTime { get; set; }

        public string Status { get; set; }

        public string Comment { get; set; }

        public string Prompt { get; set; }

        public string ClosePrompt { get; set; }

        public string TicketNumber { get; set; }

        public override string ToString()
        {
            return string.Format("{0:u} {1} {2} {3}", StartDateTime, ConnectionName, Message, Username);
        }
    }

    /// <summary>
    /// One stored version of an entry.
    /// </summary>
    public class ConnectionHistoryEntity
    {
        public int ID { get; set; }

        public string Username { get; set; }

        public string MachineName { get; set; }

        public DateTime? DateTime { get; set; }

        public string ConnectionName { get; set; }

        public string ConnectionTypeName { get; set; }

        public bool HasHistory { get; set; }
    }

    public class ConnectionLastUsageEntity
    {
        public Guid ConnectionID { get; set; }

        public DateTime? StartDateTime { get; set; }

        public string Username { get; set; }
    }

    /// <summary>
    /// A server message (ConnectionLog2).
    /// </summary>
    public class LogMessageEntity
    {
        public string ID { get; set; }

        public string Username { get; set; }

        public string MachineName { get; set; }

        public string Message { get; set; }

        public int MessageType { get; set; }

        public int MessageCategory { get; set; }

        public string Title { get; set; }

        public DateTime? CreationDate { get; set; }

        public void FromDataRow(DataRow row)
        {
            ID = DataRowHelper.GetStringField(row, "ID");
            Username = DataRowHelper.GetStringField(row, "Username");
            MachineName = DataRowHelper.GetStringField(row, "MachineName");
            Message = DataRowHelper.GetStringField(row, "Message");
            MessageType = DataRowHelper.GetIntField(row, "MessageType", 0);
            MessageCategory = DataRowHelper.GetIntField(row, "MessageCategory", 0);
            Title = DataRowHelper.GetStringField(row, "Title");
            CreationDate = DataRowHelper.GetDateTimeField(row, "CreationDate");
        }
    }

    public class SessionRecordingEpisodeEntity
    {
        public string ID { get; set; }

        public string FileName { get; set; }

        public DateTime? Created { get; set; }

        public string SessionID { get; set; }

        public void FromDataRow(DataRow row)
        {
            ID = DataRowHelper.GetStringField(row, "ID");
            FileName = DataRowHelper.GetStringField(row, "FileName");
            Created = DataRowHelper.GetDateTimeField(row, "Created");
            SessionID = DataRowHelper.GetStringField(row, "SessionID");
        }
    }

    /// <summary>
    /// A vault of a data source that has several.
    /// </summary>
    public class RepositoryEntity
    {
        public string ID { get; set; }

        public string Name { get; set; }

        public string DisplayName => string.IsNullOrEmpty(Name) ? ID : Name;

        public static RepositoryEntity FromDataReader(IDataReader reader)
        {
            return new RepositoryEntity { ID = Convert.ToString(reader[0]), Name = reader.FieldCount > 1 ? Convert.ToString(reader[1]) : null };
        }
    }

    public class DataSourceSettingHistoryEntity
    {
        public int ID { get; set; }

        public DateTime ModifiedDate { get; set; }

        public string ModifiedUserName { get; set; }

        public string ModifiedLoggedUserName { get; set; }

        public string Data { get; set; }

        public bool EventProcessed { get; set; }
    }

    public class DataSourceSettingsEntity
    {
        public bool AllowOfflineMode { get; set; }

        public int OfflineModeExpiration { get; set; }

        public string Settings { get; set; }
    }

    /// <summary>
    /// The readable part of an entry that a server keeps beside its encrypted data.
    /// </summary>
    public class ConnectionMetaDataEntity
    {
        public string Name { get; set; }

        public string Group { get; set; }

        public ConnectionType ConnectionType { get; set; }

        public string ConnectionSubType { get; set; }

        public string Host { get; set; }

        public string UserName { get; set; }

        public string Domain { get; set; }
    }

    /// <summary>
    /// An entry as a server keeps it: encrypted data, readable metadata, security group, counts.
    /// </summary>
    public class ConnectionInfoEntity
    {
        public Guid ID { get; set; }

        public string Data { get; set; }

        public ConnectionMetaDataEntity MetaData { get; set; } = new ConnectionMetaDataEntity();

        public string SecurityGroup { get; set; }

        public IntelligentCacheAction IntelligentCacheAction { get; set; }

        public int AttachmentCount { get; set; }

        public int AttachmentPrivateCount { get; set; }

        public int TodoOpenCount { get; set; }

        public int HandbookCount { get; set; }
    }

    public class ConnectionOverrideInfoEntity
    {
        public Guid ID { get; set; }

        public string Data { get; set; }
    }

    /// <summary>
    /// What the online vault says about the data source once signed in.
    /// </summary>
    public class DataSourceInfoEntity
    {
        public bool AllowAttachments { get; set; }

        public bool AllowConnectionLogs { get; set; }

        public bool AllowSharing { get; set; }

        public DateTime? LicenseExpiration { get; set; }

        public int SubscriptionType { get; set; }
    }

    public class RDMOLoginEntity
    {
        public RDMOLoginResult Result { get; set; }

        public string UserName { get; set; }

        public string Email { get; set; }
    }

    /// <summary>
    /// The current user of a data source.
    /// </summary>
    public class UserEntity
    {
        public Guid ID { get; set; }

        public string Name { get; set; }

        public bool IsAdministrator { get; set; }

        public bool HasAccess { get; set; }
    }
}

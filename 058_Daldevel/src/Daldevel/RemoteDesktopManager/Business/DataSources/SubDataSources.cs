using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Daldevel.Recording.Info;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Business.Results;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// A part of a data source (logs, states, security...) that works through its Parent.
    /// </summary>
    public abstract class SubDataSource
    {
        public BaseConnectionDataSource Parent { get; set; }

        public virtual bool IsSupported => true;

        /// <summary>
        /// Null becomes DBNull; a positive maxLength cuts the text to that many characters.
        /// </summary>
        public static object ToDBString(string value, int maxLength)
        {
            if (value == null)
            {
                return DBNull.Value;
            }

            return maxLength > 0 && value.Length > maxLength ? value.Substring(0, maxLength) : value;
        }

        public static object ToDBString(string value)
        {
            return ToDBString(value, 0);
        }

        public static object ToDBString(object value)
        {
            return value == null ? DBNull.Value : ToDBString(value.ToString(), 0);
        }

        /// <summary>
        /// A Guid, or a string holding one, as its text; anything else (blank included) is DBNull.
        /// </summary>
        public static object ToDBGuid(object value)
        {
            if (value is Guid guid)
            {
                return guid.ToString();
            }

            var text = value as string;
            return Guid.TryParse(text, out guid) ? (object)guid.ToString() : DBNull.Value;
        }

        protected static string GetConnectionName(Connection connection)
        {
            return connection == null ? null : VariableManager.ReplaceVariables(connection.Name, connection);
        }

        protected static string GetConnectionGroup(Connection connection)
        {
            return connection?.Group;
        }

        protected static object GetSecurityGroup(Connection connection)
        {
            if (connection == null || string.IsNullOrEmpty(connection.SecurityGroup))
            {
                return DBNull.Value;
            }

            return connection.SecurityGroup;
        }
    }

    public class LogSubDataSource : SubDataSource
    {
        /// <summary>
        /// Queries of the log tables of a local database; QueryLogConnection takes the joined
        /// conditions as {0}.
        /// </summary>
        protected const string QueryLogConnection = "SELECT ID, Username, MachineName, Message, MessageType, ConnectionName, ConnectionTypeName, ConnectionID, ConnectionUserName, StartDateTime, EndDateTime, StartDateTimeUTC, EndDateTimeUTC, GroupName, Comment, LoggedUserName, Prompt, TicketNumber, Status, ClosePrompt FROM ConnectionLog WHERE {0} ORDER BY StartDateTime DESC";
        protected const string QueryLogGroup = "SELECT DISTINCT GroupName FROM ConnectionLog ORDER BY GroupName";
        protected const string QueryLogMachine = "SELECT DISTINCT MachineName FROM ConnectionLog ORDER BY MachineName";
        protected const string QueryLogUsername = "SELECT DISTINCT Username FROM ConnectionLog ORDER BY Username";

        public virtual bool IsDeleteLogSupported => false;

        public virtual bool IsVersionHistorySupported => true;

        public virtual bool IsVersionHistoryDeleteSupported => false;

        public virtual ConnectionLogEntity[] GetLog(LogFilter filter) => new ConnectionLogEntity[0];

        public virtual ConnectionLogEntity[] GetAdministrationLog(LogAdministrationFilter filter) => new ConnectionLogEntity[0];

        public virtual ConnectionLogEntity[] GetOpenedConnections() => new ConnectionLogEntity[0];

        public virtual ConnectionLogEntity[] GetOpenedConnectionInfo(Guid connectionID) => new ConnectionLogEntity[0];

        public virtual ConnectionLastUsageEntity[] GetConnectionLastUsageLog() => new ConnectionLastUsageEntity[0];

        public virtual ConnectionHistoryEntity[] GetHistory(Guid connectionID) => new ConnectionHistoryEntity[0];

        public virtual ConnectionHistoryEntity[] GetHistoryDeleted() => new ConnectionHistoryEntity[0];

        public virtual string GetHistoryData(Guid connectionID, int historyID) => null;

        public virtual LogMessageEntity[] GetServerLogs(LogServerFilter filter) => new LogMessageEntity[0];

        public virtual SessionRecordingEpisodeEntity[] GetRecordingEpisodes(SessionRecordingFilter filter) => new SessionRecordingEpisodeEntity[0];

        public virtual string[] GetGroupNames() => new string[0];

        public virtual string[] GetMachineNames() => new string[0];

        public virtual string[] GetUserNames() => new string[0];

        public virtual bool DeleteLogs(DeleteConnectionLogFilter filter) => false;

        public virtual bool BackupLogs(DeleteConnectionLogFilter filter, string backupPath) => false;

        public virtual bool SaveRecording(SessionRecordingInfo info) => false;

        public virtual void DeleteEntryHistory(DateTime date)
        {
        }

        public virtual void DeleteHistory()
        {
        }

        public virtual void DeleteHistory(DateTime date)
        {
        }

        public virtual void DeleteHistory(Guid connectionID)
        {
        }

        public virtual void DeleteHistory(Guid connectionID, int historyID)
        {
        }

        public virtual void LogConnectionClosed(LogConnectionClosedInfo info)
        {
        }

        public virtual void UpdateLog(ConnectionLogEntity connectionLog)
        {
        }

        public void LogConnection(LogConnectionInfo info, ConnectionLogMessage message) => InsertLog(info, message);

        public void LogConnectionOpened(LogConnectionOpenedInfo info) => InsertLog(info);

        public void LogAdministrationAudit(LogAdministrationAuditInfo info) => InsertLog(info);

        public void LogServer(LogServerInfo info) => InsertLog(info);

        protected virtual void InsertLog(LogConnectionInfo info, ConnectionLogMessage connectionLogMessage)
        {
        }

        protected virtual void InsertLog(LogConnectionOpenedInfo info)
        {
        }

        protected virtual void InsertLog(LogVPNOpenedInfo info)
        {
        }

        protected virtual void InsertLog(LogVPNClosedInfo info)
        {
        }

        protected virtual void InsertLog(LogAdministrationAuditInfo info)
        {
        }

        protected virtual void InsertLog(LogMacroScriptToolExecutionInfo info)
        {
        }

        protected virtual void InsertLog(LogServerInfo info)
        {
        }
    }

    public class StateSubDataSource : SubDataSource
    {
        /// <summary>
        /// Column positions of GetAllConnectionStates.
        /// </summary>
        public enum ConnectionStateInformationFields
        {
            ConnectionIDField,
            UserIDField,
            StateField,
            ExpirationDateField,
            MachineNameField,
        }

        /// <summary>
        /// Column positions of GetCheckOut.
        /// </summary>
        public enum ConnectionStateInformationDetailFields
        {
            ConnectionIDField,
            RepositoryIDField,
            UserIDField,
            StateField,
            CommentField,
            ExpirationDateField,
            MachineNameField,
            CreationDateField,
            CreationUsernameField,
            CreationLoggedUserNameField,
        }

        /// <summary>
        /// Column positions of GetLockEdit (no comment).
        /// </summary>
        public enum ConnectionStateInformationDetailLockEditFields
        {
            ConnectionIDField,
            RepositoryIDField,
            UserIDField,
            StateField,
            MachineNameField,
            CreationDateField,
            CreationUsernameField,
            CreationLoggedUserNameField,
        }

        public virtual bool IsSupportedCheckInOverride => false;

        public virtual bool IsSupportedMarkAsClosedRunnings => false;

        public virtual bool CheckIn(Guid connectionID) => false;

        public virtual bool CheckOut(Connection connection, string comment, DateTime? expirationDate) => false;

        public virtual bool DeleteAllStatesFromConnection(Guid connectionID) => false;

        public virtual ConnectionStateInformation[] GetAllConnectionStates() => null;

        public virtual ConnectionStateInformationDetail GetCheckOut(string connectionID, bool canRetry = true) => null;

        public virtual ConnectionStateInformationDetail GetLockEdit(string connectionID) => null;

        public virtual bool LockEdit(Connection connection) => false;

        public virtual bool MarkAsClosed(Guid connectionID) => false;

        public virtual bool MarkAsClosedRunnings(Guid connectionID) => false;

        public virtual bool ReleaseLockEdit(Guid connectionID) => false;
    }

    /// <summary>
    /// Who may do what in the data source. A database without its own user tables has one user,
    /// who administers it.
    /// </summary>
    public class SecuritySubDataSource : SubDataSource
    {
        public virtual bool IsRepositorySupported => false;

        public virtual bool IsPermissionChangedSupported => false;

        public virtual bool IsSystemAdministrator => true;

        public virtual string CurrentLoggedUserName => string.IsNullOrEmpty(Parent?.ConnectionUserName) ? Environment.UserName : Parent.ConnectionUserName;

        public virtual OfflineMode OfflineMode => OfflineMode.ReadWrite;

        public virtual TimeBasedConnectionUsageDays TimeBasedUsageDays => TimeBasedConnectionUsageDays.None;

        public virtual TimeBasedUsageSettings ToTimeBasedUsageSettings()
        {
            return new TimeBasedUsageSettings();
        }

        public virtual string GetConnectionOverrides()
        {
            return Parent?.GetUserRoamingSettings(UserRoamingSettingType.ConnectionOverrides, null);
        }

        public virtual RepositoryEntity GetRepository(string repositoryID)
        {
            return null;
        }

        public virtual UserEntity GetCurrentUser()
        {
            return new UserEntity { Name = CurrentLoggedUserName, IsAdministrator = IsSystemAdministrator, HasAccess = true };
        }

        public virtual GroupInfoEntity[] GetGroupInfos()
        {
            return new GroupInfoEntity[0];
        }
    }

    public class AttachmentSubDataSource : SubDataSource
    {
        public override bool IsSupported => false;

        public virtual void SaveAttachment(AttachmentItem attachment, string path)
        {
        }

        public virtual void DeleteAttachment(AttachmentItem attachment)
        {
        }

        public virtual AttachmentItem[] GetAttachments(Guid connectionID) => new AttachmentItem[0];
    }

    public class InformationSubDataSource : SubDataSource
    {
    }

    public class HandbookSubDataSource : SubDataSource
    {
    }

    public class TodoSubDataSource : SubDataSource
    {
    }
}

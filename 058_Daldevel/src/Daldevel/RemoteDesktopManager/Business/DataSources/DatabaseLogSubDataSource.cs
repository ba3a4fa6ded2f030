/*
 * Stores and reads connection activity in a relational database reached through the parent
 * DatabaseConnectionDataSource: connection log rows, server messages, per-connection history and
 * session recordings. Every statement takes its table prefix, parameter objects and execution from
 * that parent. Values are bound to ? marks, so each parameter list is built in the order its marks
 * appear in the SQL text. Most operations first check OfflineManager.IsOffline and then do nothing
 * or return an empty array, null or false. An opened connection is written with its ResultID as
 * row ID and later completed by LogConnectionClosed through the same ID, and the open-connection
 * queries read both states back.
 */
using Daldevel.Recording.Info;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// Database-backed log store whose Parent must be a DatabaseConnectionDataSource. It writes to
    /// and reads from the ConnectionLog, ConnectionLog2, ConnectionHistory and SessionRecording
    /// tables, each named with the parent's SQLTablePrefix in front.
    /// </summary>
    public class DatabaseLogSubDataSource : LogSubDataSource
    {
        /// <summary>
        /// Always true here, since DeleteLogs, BackupLogs and every DeleteHistory overload run
        /// their statements directly against the database.
        /// </summary>
        public override bool IsDeleteLogSupported { get { return true; } }
        /// <summary>
        /// Shared INSERT for ConnectionLog used by six InsertLog overloads; {0} receives
        /// SQLTablePrefix. Values are marked only by ?, so they line up with the columns by
        /// position: each caller's array lists the same 31 names in exactly this column order.
        /// Adding, removing or reordering a column here needs the same change in all six arrays.
        /// </summary>
        private const string CommandText = @"INSERT INTO {0}ConnectionLog (
            ID
           ,Username
           ,MachineName
           ,Message
           ,MessageType
           ,ConnectionName
           ,ConnectionTypeName
           ,ConnectionID
           ,StartDateTime
           ,EndDateTime
           ,StartDateTimeUTC
           ,EndDateTimeUTC
           ,GroupName
           ,Comment
           ,LoggedUserName
           ,ConnectionUserName
           ,Prompt
           ,SecurityGroup
           ,Cost
           ,Data
           ,UserInfoID
           ,SupportClose
           ,CloseMode
           ,OpenMode
           ,HostName
           ,Application
           ,Version
           ,IsEmbedded
           ,RepositoryID
           ,TicketNumber
           ,CreationDate
)
 VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";

        public DatabaseLogSubDataSource()
        {
        }

        /// <summary>
        /// Recomputed on each access by casting Parent, and null when Parent is some other type.
        /// Only BackupLogs, DeleteLogs and SaveRecording test the cast themselves, so every other
        /// member requires Parent to be a DatabaseConnectionDataSource.
        /// </summary>
        private DatabaseConnectionDataSource _connectionDataSource
        {
            get { return Parent as DatabaseConnectionDataSource; }
        }

        /// <summary>
        /// Writes to backupPath, as DataTable XML, the same ConnectionLog rows that DeleteLogs
        /// would remove for this filter, because both build their SQL with CreateSelectQuery and
        /// differ only in its all flag (true here gives SELECT *). Returns false when offline, when
        /// Parent is not a database data source, or when writing the file raises
        /// UnauthorizedAccessException; other exceptions from the query or the write reach the
        /// caller.
        /// </summary>
        public override bool BackupLogs(DeleteConnectionLogFilter filter, string backupPath)
        {
            if (OfflineManager.IsOffline)
            {
                return false;
            }

            var parent = Parent as DatabaseConnectionDataSource;

            if (parent == null)
            {
                return false;
            }

            // The connection is opened here and disposed when the using block ends, whether the
            // write succeeds, returns false or throws.
            using (var dbConnection = parent.CreateDbConnection())
            {
                _connectionDataSource.OpenConnection(dbConnection);

                var query = CreateSelectQuery(filter, parent, true, out var parameters);

                var dataTable = parent.GetData(query, parameters.ToArray());

                try
                {
                    // Only an access-denied failure is turned into a UI message and a false
                    // result; any other write error leaves the method as an exception.
                    dataTable.WriteXml(backupPath);

                    return true;
                }
                catch (UnauthorizedAccessException ex)
                {
                    UIService.ShowErrorMessage(ex.Message);
                    return false;
                }
            }  
        }

        /// <summary>
        /// Removes ConnectionHistory rows last modified before date through DeleteHistoryEntryImpl,
        /// which does the delete and its follow-up update in one transaction.
        /// </summary>
        public override void DeleteEntryHistory(DateTime date)
        {
            DeleteHistoryEntryImpl(date);
        }

        /// <summary>
        /// No connection ID, history ID or date: DeleteHistoryImpl emits WHERE 1 = 1, so every
        /// ConnectionHistory row is deleted.
        /// </summary>
        public override void DeleteHistory()
        {
            DeleteHistoryImpl(null, null, null);
        }

        /// <summary>
        /// Deletes all history last modified before date; the SQL becomes WHERE 1 = 1 AND
        /// LastModificationDateTime&lt;?.
        /// </summary>
        public override void DeleteHistory(DateTime date)
        {
            DeleteHistoryImpl(null, null, date);
        }

        /// <summary>
        /// Deletes every history row of one connection; the SQL becomes WHERE ConnectionID=?.
        /// </summary>
        public override void DeleteHistory(Guid connectionID)
        {
            DeleteHistoryImpl(connectionID, null, null);
        }

        /// <summary>
        /// Deletes a single history entry of one connection; the SQL becomes WHERE ConnectionID=?
        /// AND ID=?, with the two parameters added in that order.
        /// </summary>
        public override void DeleteHistory(Guid connectionID, int historyID)
        {
            DeleteHistoryImpl(connectionID, historyID, null);
        }

        /// <summary>
        /// Deletes ConnectionLog rows created on or before filter.Date, narrowed by repository as
        /// CreateSelectQuery decides with all set to false (DELETE). Returns true once the
        /// statement has run, whatever number of rows it removed, and false only when offline or
        /// when Parent is not a DatabaseConnectionDataSource; database errors propagate. Calling
        /// BackupLogs first with the same filter saves exactly the rows this removes.
        /// </summary>
        public override bool DeleteLogs(DeleteConnectionLogFilter filter)
        {
            if (OfflineManager.IsOffline)
            {
                return false;
            }

            var parent = Parent as DatabaseConnectionDataSource;

            if (parent == null)
            {
                return false;
            }

            using (var dbConnection = parent.CreateDbConnection())
            {
                _connectionDataSource.OpenConnection(dbConnection);

                var query = CreateSelectQuery(filter, parent, false, out var parameters);                

                parent.ExecuteNonQuery(query, parameters.ToArray());

                return true;
            }
        }

        /// <summary>
        /// Reads administration audit rows, picked out by ConnectionID IS NULL, which is how
        /// InsertLog(LogAdministrationAuditInfo) stores them. Each filter field that is set adds
        /// one condition plus its parameters, and BuildPredicates combines them. Example: StartDate
        /// and MachineName set gives StartDateTime&gt;=?, MachineName like ? and ConnectionID IS
        /// NULL, with two parameters in that order.
        /// </summary>
        public override ConnectionLogEntity[] GetAdministrationLog(LogAdministrationFilter filter)
        {
            if (OfflineManager.IsOffline)
            {
                return new ConnectionLogEntity[0];
            }

            var conditions = new List<string>();
            var parameters = new List<IDbDataParameter>();

            if (filter.StartDate.HasValue)
            {
                conditions.Add("StartDateTime>=?");
                parameters.Add(_connectionDataSource.CreateParameter("StartDateTime", filter.StartDate.Value));
            }

            if (filter.EndDate.HasValue)
            {
                conditions.Add("EndDateTime<=?");
                parameters.Add(_connectionDataSource.CreateParameter("EndDateTime", filter.EndDate.Value));
            }

            if (filter.StartDateUTC.HasValue)
            {
                conditions.Add("StartDateTimeUTC>=?");
                parameters.Add(_connectionDataSource.CreateParameter("StartDateTimeUTC", filter.StartDateUTC.Value));
            }

            if (filter.EndDateUTC.HasValue)
            {
                conditions.Add("EndDateTimeUTC<=?");
                parameters.Add(_connectionDataSource.CreateParameter("EndDateTimeUTC", filter.EndDateUTC.Value));
            }

            // One UserName is tested against both Username and LoggedUserName, so the same value
            // is added twice, once for each ? in the OR.
            if (!string.IsNullOrEmpty(filter.UserName))
            {
                conditions.Add("(Username like ? or LoggedUserName like ?)");
                parameters.Add(_connectionDataSource.CreateParameter("Username", filter.UserName));
                parameters.Add(_connectionDataSource.CreateParameter("LoggedUserName", filter.UserName));
            }

            // UserName, MachineName, TicketNumber and LoggedUserName are passed unchanged, so LIKE
            // finds partial matches only if the caller includes wildcards; Message alone is
            // wrapped by LikeEscapeString and matches anywhere.
            if (!string.IsNullOrEmpty(filter.MachineName))
            {
                conditions.Add("MachineName like ?");
                parameters.Add(_connectionDataSource.CreateParameter("MachineName", filter.MachineName));
            }

            if (!string.IsNullOrEmpty(filter.TicketNumber))
            {
                conditions.Add("TicketNumber like ?");
                parameters.Add(_connectionDataSource.CreateParameter("TicketNumber", filter.TicketNumber));
            }

            if (!string.IsNullOrEmpty(filter.LoggedUserName))
            {
                conditions.Add("LoggedUserName like ?");
                parameters.Add(_connectionDataSource.CreateParameter("LoggedUserName", filter.LoggedUserName));
            }

            if (!string.IsNullOrEmpty(filter.Message))
            {
                conditions.Add("Message like ?");
                parameters.Add(_connectionDataSource.CreateParameter("Message", LikeEscapeString(filter.Message)));
            }

            // Added last and unconditionally; it carries no parameter, so the parameter order
            // built above is unaffected.
            conditions.Add("ConnectionID IS NULL");

            if (conditions.Count == 0)
            {
                return null;
            }

            var query = string.Format("SELECT * FROM {0}ConnectionLog WHERE {1}", _connectionDataSource.SQLTablePrefix, DatabaseConnectionDataSource.BuildPredicates(conditions));
            return LogConverterHelper.ToConnectionLogEntities(_connectionDataSource.GetData(query, parameters.ToArray()));
        }

        /// <summary>
        /// Returns, for each pair of ConnectionID and Username found in ConnectionLog, the latest
        /// StartDateTime; audit rows, which have no ConnectionID, are skipped. Example: user A
        /// opening connection X twice and user B once yields two rows for X, holding A's later
        /// start and B's start. No repository filter is applied here.
        /// </summary>
        public override ConnectionLastUsageEntity[] GetConnectionLastUsageLog()
        {
            if (OfflineManager.IsOffline)
            {
                return new ConnectionLastUsageEntity[0];
            }

            var query = "SELECT ConnectionID, MAX(StartDateTime) AS StartDateTime, Username FROM {0}ConnectionLog WHERE ConnectionID IS NOT NULL GROUP BY ConnectionID, Username";
            query = string.Format(query, _connectionDataSource.SQLTablePrefix);
            return LogConverterHelper.ToConnectionLastUsageEntities(_connectionDataSource.GetData(query));
        }

        /// <summary>
        /// Distinct GroupName values from ConnectionLog2, restricted to the parent's repository by
        /// AggregatedData.
        /// </summary>
        public override string[] GetGroupNames()
        {
            return AggregatedData("GroupName");
        }

        /// <summary>
        /// Lists the history rows of one connection, newest LastModificationDateTime first, without
        /// the HistoryData column; GetHistoryData fetches that payload for a single entry.
        /// </summary>
        public override ConnectionHistoryEntity[] GetHistory(Guid connectionID)
        {
            if (OfflineManager.IsOffline)
            {
                return new ConnectionHistoryEntity[0];
            }

            var parameters = new IDbDataParameter[1];
            parameters[0] = _connectionDataSource.CreateParameter("ConnectionID", connectionID);
            return LogConverterHelper.ToConnectionHistoryEntities(_connectionDataSource.GetData(string.Format("SELECT ID, ConnectionID, ConnectionName, GroupName, Username, MachineName, Prompt, LastModificationUser, LastModificationDateTime, CreationUser, CreationDateTime, RepositoryID FROM {0}ConnectionHistory WHERE ConnectionID=? ORDER BY LastModificationDateTime DESC", _connectionDataSource.SQLTablePrefix), parameters));
        }

        /// <summary>
        /// Fetches and decrypts the HistoryData of one entry, matched on both ID and ConnectionID;
        /// the parameters are built ID first to fit the WHERE clause. An empty or null value
        /// returns null without decrypting. Any exception, from the query or from Decrypt, is
        /// logged at debug level and also returns null, so callers cannot tell an absent entry from
        /// a failure.
        /// </summary>
        public override string GetHistoryData(Guid connectionID, int historyID)
        {
            if (OfflineManager.IsOffline)
            {
                return null;
            }

            IDbDataParameter[] parameters = new IDbDataParameter[] { _connectionDataSource.CreateParameter("ID", historyID),
                _connectionDataSource.CreateParameter("ConnectionID", connectionID)
            };
            try
            {
                var result = _connectionDataSource.ExecuteScalar<string>(string.Format("SELECT HistoryData FROM {0}ConnectionHistory WHERE ID=? AND ConnectionID=?", _connectionDataSource.SQLTablePrefix), parameters);

                // Decrypt receives the parent data source and the connection ID together with the
                // stored text.
                return String.IsNullOrEmpty(result) ? null : SecurityProviderManager.Provider.Decrypt(Parent, connectionID, result);
            }
            catch (Exception e)
            {
                LogManager.LogDebug(e);
                return null;
            }
        }

        /// <summary>
        /// Lists history rows whose ActionType is Delete for the current repository. The repository
        /// test is SQLIsNullSyntax(RepositoryID, default ID) = current ID, where the current ID
        /// falls back to the default when the parent's RepositoryID is blank; with a blank one, the
        /// last two parameters are both the default ID. A failure is logged at debug level and
        /// gives null, while the offline case gives an empty array.
        /// </summary>
        public override ConnectionHistoryEntity[] GetHistoryDeleted()
        {
            if (OfflineManager.IsOffline)
            {
                return new ConnectionHistoryEntity[0];
            }

            // Parameters follow the ? order: the ActionType value, then the default ID and the
            // current ID for the repository test.
            IDbDataParameter[] parameters = new IDbDataParameter[]{ _connectionDataSource.CreateParameter("ActionType", "Delete"),
                _connectionDataSource.CreateParameter("RepositoryIDDefault", ConnectionDefinitionManager.DefaultRepositoryID.ToString() ),
                _connectionDataSource.CreateParameter("RepositoryID",String.IsNullOrWhiteSpace(_connectionDataSource.RepositoryID)? ConnectionDefinitionManager.DefaultRepositoryID.ToString() : _connectionDataSource.RepositoryID)
            };
            try
            {
                return LogConverterHelper.ToConnectionHistoryEntities(_connectionDataSource.GetData(string.Format("SELECT ID, ConnectionID, ConnectionName, GroupName, Username, MachineName, Prompt, LastModificationUser, LastModificationDateTime, CreationUser, CreationDateTime, RepositoryID FROM {0}ConnectionHistory WHERE ActionType=? AND {1}(RepositoryID,?) =? ORDER BY LastModificationDateTime DESC", _connectionDataSource.SQLTablePrefix, _connectionDataSource.SQLIsNullSyntax), parameters));
            }
            catch (Exception e)
            {
                LogManager.LogDebug(e);
                return null;
            }
        }

        /// <summary>
        /// Builds a filtered ConnectionLog query: each filter field that is set adds one condition
        /// and its parameters, in the order the ? marks appear, and BuildPredicates combines the
        /// conditions. When no field is set the method returns an empty array instead of reading
        /// the whole table.
        /// </summary>
        public override ConnectionLogEntity[] GetLog(LogFilter filter)
        {
            if (OfflineManager.IsOffline)
            {
                return new ConnectionLogEntity[0];
            }

            var conditions = new List<string>();
            var parameters = new List<IDbDataParameter>();

            if (filter.ConnectionID.HasValue)
            {
                conditions.Add("ConnectionID=?");
                parameters.Add(_connectionDataSource.CreateParameter("ConnectionID", filter.ConnectionID.Value));
            }

            if (filter.StartDate.HasValue)
            {
                conditions.Add("StartDateTime>=?");
                parameters.Add(_connectionDataSource.CreateParameter("StartDateTime", filter.StartDate.Value));
            }

            if (filter.EndDate.HasValue)
            {
                conditions.Add("EndDateTime<=?");
                parameters.Add(_connectionDataSource.CreateParameter("EndDateTime", filter.EndDate.Value));
            }

            if (filter.StartDateUTC.HasValue)
            {
                conditions.Add("StartDateTimeUTC>=?");
                parameters.Add(_connectionDataSource.CreateParameter("StartDateTimeUTC", filter.StartDateUTC.Value));
            }

            if (filter.EndDateUTC.HasValue)
            {
                conditions.Add("EndDateTimeUTC<=?");
                parameters.Add(_connectionDataSource.CreateParameter("EndDateTimeUTC", filter.EndDateUTC.Value));
            }

            if (!string.IsNullOrEmpty(filter.UserName))
            {
                conditions.Add("(Username like ? or LoggedUserName like ?)");
                parameters.Add(_connectionDataSource.CreateParameter("Username", filter.UserName));
                parameters.Add(_connectionDataSource.CreateParameter("LoggedUserName", filter.UserName));
            }

            if (!string.IsNullOrEmpty(filter.MachineName))
            {
                conditions.Add("MachineName like ?");
                parameters.Add(_connectionDataSource.CreateParameter("MachineName", filter.MachineName));
            }

            if (!string.IsNullOrEmpty(filter.TicketNumber))
            {
                conditions.Add("TicketNumber like ?");
                parameters.Add(_connectionDataSource.CreateParameter("TicketNumber", filter.TicketNumber));
            }

            if (!string.IsNullOrEmpty(filter.ConnectionName))
            {
                conditions.Add("ConnectionName like ?");
                parameters.Add(_connectionDataSource.CreateParameter("ConnectionName", filter.ConnectionName));
            }

            if (!string.IsNullOrEmpty(filter.LoggedUserName))
            {
                conditions.Add("LoggedUserName like ?");
                parameters.Add(_connectionDataSource.CreateParameter("LoggedUserName", filter.LoggedUserName));
            }

            // GroupName, Message, Comment, Prompt and ClosePrompt are wrapped by LikeEscapeString,
            // so a value of web becomes %web% and matches anywhere in the column; the text fields
            // above are passed as given.
            if (!string.IsNullOrEmpty(filter.GroupName))
            {
                conditions.Add("GroupName like ?");
                parameters.Add(_connectionDataSource.CreateParameter("GroupName", LikeEscapeString(filter.GroupName)));
            }

            if (!string.IsNullOrEmpty(filter.Message))
            {
                conditions.Add("Message like ?");
                parameters.Add(_connectionDataSource.CreateParameter("Message", LikeEscapeString(filter.Message)));
            }

            if (!string.IsNullOrEmpty(filter.Comment))
            {
                conditions.Add("Comment like ?");
                parameters.Add(_connectionDataSource.CreateParameter("Comment", LikeEscapeString(filter.Comment)));
            }

            if (!string.IsNullOrEmpty(filter.Prompt))
            {
                conditions.Add("Prompt like ?");
                parameters.Add(_connectionDataSource.CreateParameter("Prompt", LikeEscapeString(filter.Prompt)));
            }

            if (!string.IsNullOrEmpty(filter.ClosePrompt))
            {
                conditions.Add("ClosePrompt like ?");
                parameters.Add(_connectionDataSource.CreateParameter("ClosePrompt", LikeEscapeString(filter.ClosePrompt)));
            }

            // Reached only for a non-empty RepositoryID, so the whitespace test below maps just a
            // value such as two spaces to the default ID. The two parameters follow the
            // condition's two ? marks: the default ID first, then the wanted ID.
            if (!string.IsNullOrEmpty(filter.RepositoryID))
            {
                conditions.Add(string.Format("{0}(RepositoryID,?) = ?", _connectionDataSource.SQLIsNullSyntax));
                parameters.Add(_connectionDataSource.CreateParameter("RepositoryIDDefault", ConnectionDefinitionManager.DefaultRepositoryID));
                parameters.Add(_connectionDataSource.CreateParameter("RepositoryID", ToDBGuid(string.IsNullOrWhiteSpace(filter.RepositoryID) ? ConnectionDefinitionManager.DefaultRepositoryID.ToString() : filter.RepositoryID)));
            }

            // An empty filter yields no rows rather than an unrestricted SELECT.
            if (conditions.Count == 0)
            {
                return new ConnectionLogEntity[0];
            }

            var query = string.Format("SELECT * FROM {0}ConnectionLog WHERE {1}", _connectionDataSource.SQLTablePrefix, DatabaseConnectionDataSource.BuildPredicates(conditions));
            return LogConverterHelper.ToConnectionLogEntities(_connectionDataSource.GetData(query, parameters.ToArray()));
        }

        /// <summary>
        /// Distinct MachineName values from ConnectionLog2 for the parent's repository.
        /// </summary>
        public override string[] GetMachineNames()
        {
            return AggregatedData("MachineName");
        }

        /// <summary>
        /// Finds ConnectionLog rows of one connection that still count as open: either
        /// SupportClose=0 with no EndDateTime and a start no earlier than what
        /// DateUtils.GetStartOfDay returns for seven days ago, or SupportClose=1 with
        /// SupportCloseServerStatus=1, which has no date limit. Rows whose MessageType equals 4 are
        /// excluded, and only the current repository is searched. Returns null when offline, not an
        /// empty array.
        /// </summary>
        public override ConnectionLogEntity[] GetOpenedConnectionInfo(Guid connectionID)
        {
            if (OfflineManager.IsOffline)
            {
                return null;
            }

            var repositoryIDParam = _connectionDataSource.CreateParameter("RepositoryID", ToDBGuid(String.IsNullOrWhiteSpace(_connectionDataSource.RepositoryID) ? ConnectionDefinitionManager.DefaultRepositoryID.ToString() : _connectionDataSource.RepositoryID));
            // Parameter order follows the ? marks in the SQL: MessageType, ConnectionID, the
            // seven-day start bound, the default repository ID, then the current repository ID.
            var parameters = new IDbDataParameter[]{ _connectionDataSource.CreateParameter("MessageType", 4),
                _connectionDataSource.CreateParameter("ConnectionID", connectionID),
                _connectionDataSource.CreateParameter("StartDateTime", DateUtils.GetStartOfDay(DateTime.Now.AddDays(-7))),
                _connectionDataSource.CreateParameter("RepositoryIDDefault", ConnectionDefinitionManager.DefaultRepositoryID.ToString()),
                repositoryIDParam
            };

            return LogConverterHelper.ToConnectionLogEntities(_connectionDataSource.GetData(string.Format("SELECT * FROM {0}ConnectionLog WHERE MessageType<>? AND ConnectionID=? AND ((SupportClose=0 AND EndDateTime IS NULL AND StartDateTime>=?) OR (SupportClose=1 AND SupportCloseServerStatus=1)) AND {1}(RepositoryID,?) =?", _connectionDataSource.SQLTablePrefix, _connectionDataSource.SQLIsNullSyntax), parameters));
        }

        /// <summary>
        /// Same open-row test as GetOpenedConnectionInfo but across all connections of the current
        /// repository, and here the seven-day StartDateTime bound applies to both branches, so a
        /// SupportClose=1 row started earlier is not returned. LogConnectionClosed writes
        /// SupportCloseServerStatus=0, which takes a row out of the second branch.
        /// </summary>
        public override ConnectionLogEntity[] GetOpenedConnections()
        {
            if (OfflineManager.IsOffline)
            {
                return new ConnectionLogEntity[0];
            }

            var repositoryIDParam = _connectionDataSource.CreateParameter("RepositoryID", ToDBGuid(String.IsNullOrWhiteSpace(_connectionDataSource.RepositoryID) ? ConnectionDefinitionManager.DefaultRepositoryID.ToString() : _connectionDataSource.RepositoryID) );
            // The default repository ID goes through ToDBGuid here, unlike in
            // GetOpenedConnectionInfo; parameters follow the ? order: MessageType, start bound,
            // default ID, current ID.
            var parameters = new IDbDataParameter[] { _connectionDataSource.CreateParameter("MessageType", 4),
                _connectionDataSource.CreateParameter("StartDateTime", DateUtils.GetStartOfDay(DateTime.Now.AddDays(-7))),
                _connectionDataSource.CreateParameter("RepositoryIDDefault", ToDBGuid(ConnectionDefinitionManager.DefaultRepositoryID.ToString())),
                repositoryIDParam
            };

            return LogConverterHelper.ToConnectionLogEntities(_connectionDataSource.GetData(string.Format("SELECT * FROM {0}ConnectionLog WHERE MessageType<>? AND ((SupportClose=0 AND EndDateTime IS NULL) OR (SupportClose=1 AND SupportCloseServerStatus=1)) AND StartDateTime>=? AND {1}(RepositoryID,?) =?", _connectionDataSource.SQLTablePrefix, _connectionDataSource.SQLIsNullSyntax), parameters));
        }

        /// <summary>
        /// Reads SessionRecording rows (ID, FileName, Created, SessionID, without the stored Data)
        /// filtered on ConnectionID and on Created between the start and end dates, both bounds
        /// inclusive. At least one filter field must be set; otherwise the result is empty.
        /// </summary>
        public override SessionRecordingEpisodeEntity[] GetRecordingEpisodes(SessionRecordingFilter filter)
        {
            if (OfflineManager.IsOffline)
            {
                return new SessionRecordingEpisodeEntity[0];
            }

            var conditions = new List<string>();
            var parameters = new List<IDbDataParameter>();

            if (filter.ConnectionID.HasValue)
            {
                conditions.Add("ConnectionID=?");
                parameters.Add(_connectionDataSource.CreateParameter("ConnectionID", filter.ConnectionID.Value));
            }

            if (filter.StartDate.HasValue)
            {
                conditions.Add("Created>=?");
                parameters.Add(_connectionDataSource.CreateParameter("StartDateTime", filter.StartDate.Value));
            }

            if (filter.EndDate.HasValue)
            {
                conditions.Add("Created<=?");
                parameters.Add(_connectionDataSource.CreateParameter("EndDateTime", filter.EndDate.Value));
            }

            if (conditions.Count == 0)
            {
                return new SessionRecordingEpisodeEntity[0];
            }

            var query = string.Format("SELECT ID, FileName, Created, SessionID FROM {0}SessionRecording WHERE {1}", _connectionDataSource.SQLTablePrefix, DatabaseConnectionDataSource.BuildPredicates(conditions));
            return ToSessionRecordingEpisodeEntity(_connectionDataSource.GetData(query, parameters.ToArray()));
        }

        /// <summary>
        /// Queries the ConnectionLog2 table written by InsertLog(LogServerInfo). Unlike most
        /// readers it does not check OfflineManager, and a null filter gives an empty array.
        /// Conditions are joined with AND; with none at all the query has no WHERE and returns
        /// every row.
        /// </summary>
        public override LogMessageEntity[] GetServerLogs(LogServerFilter filter)
        {
            if (filter == null)
            {
                return new LogMessageEntity[0];
            }

            var conditions = new List<string>();
            var parameters = new List<IDbDataParameter>();

            if (filter.Category.HasValue)
            {
                conditions.Add("MessageCategory=?");
                var param = _connectionDataSource.CreateParameter("MessageCategory", DbType.Int32, filter.Category.Value);
                parameters.Add(param);
            }

            if (filter.MessageType.HasValue)
            {
                conditions.Add("MessageType=?");
                var param = _connectionDataSource.CreateParameter("MessageType", DbType.Int32, filter.MessageType.Value);
                parameters.Add(param);
            }

            if (!string.IsNullOrEmpty(filter.UserName))
            {
                conditions.Add("Username like ?");
                // The user name and the text are wrapped in % by LikeEscapeString, so both match
                // anywhere in their column; the sizes 256 and 1000 are passed to CreateParameter
                // with the values.
                var param = _connectionDataSource.CreateParameter("Username", DbType.String, LikeEscapeString(filter.UserName), 256);
                parameters.Add(param);
            }

            if (!string.IsNullOrEmpty(filter.Text))
            {
                conditions.Add("Message like ?");
                var param = _connectionDataSource.CreateParameter("Message", DbType.String, LikeEscapeString(filter.Text), 1000);
                parameters.Add(param);
            }

            if (filter.FromDate.HasValue)
            {
                if (filter.ToDate.HasValue)
                {
                    // With both dates set, ToDate is pushed to one millisecond before the
                    // following day so the whole ToDate day is included: a ToDate at midnight of
                    // day D becomes D at 23:59:59.999.
                    conditions.Add("CreationDate >= ? AND CreationDate <= ?");
                    var param = _connectionDataSource.CreateParameter("P_DateS", DbType.DateTime, filter.FromDate.Value);
                    parameters.Add(param);
                    param = _connectionDataSource.CreateParameter("P_DateE", DbType.DateTime, filter.ToDate.Value.AddDays(1).AddMilliseconds(-1));
                    parameters.Add(param);
                }
                else
                {
                    conditions.Add("CreationDate >= ?");
                    // With only FromDate set, the single bound is a lower bound at the given
                    // date.
                    var param = _connectionDataSource.CreateParameter("P_DateS", DbType.DateTime, filter.FromDate.Value);
                    parameters.Add(param);
                }
            }
            else if (filter.ToDate.HasValue)
            {
                // ToDate alone is used as given, without the end-of-day shift applied when
                // FromDate is also set, so a midnight value excludes the rest of that day.
                conditions.Add("CreationDate <= ?");
                var param = _connectionDataSource.CreateParameter("P_DateE", DbType.DateTime, filter.ToDate.Value);
                parameters.Add(param);
            }

            // Runs after the built-in conditions, so any parameters it adds come after theirs,
            // matching the order of the ? marks in the joined WHERE text.
            AddCustomWhereFilters(filter, conditions, parameters);

            var queryFormat = "SELECT ID, Username, MachineName, Message, MessageType, MessageCategory, ConversationID, Title, CreationDate, LastModificationDate, RepositoryID FROM {0}ConnectionLog2";
            if (conditions.Count > 0)
            {
                // The first Format inserts the text holding {0} as an argument, so that
                // placeholder survives; the second Format below then fills it with SQLTablePrefix.
                queryFormat = string.Format("{0} WHERE {1}", queryFormat, conditions.Aggregate((c1, c2) => c1 + " AND " + c2));
            }

            return ToLogMessageEntities(_connectionDataSource.GetData(string.Format(queryFormat, _connectionDataSource.SQLTablePrefix), parameters.ToArray()));
        }

        /// <summary>
        /// Distinct Username values from ConnectionLog2 for the parent's repository.
        /// </summary>
        public override string[] GetUserNames()
        {
            return AggregatedData("Username");
        }

        /// <summary>
        /// Completes the ConnectionLog row whose ID is info.ResultID, the same property
        /// InsertLog(LogConnectionOpenedInfo) uses as row ID, by writing end times, closing details
        /// and SupportCloseServerStatus=0. No row is added when that ID does not exist. A database
        /// error is logged when info.HandleException is set and is rethrown in every case.
        /// </summary>
        public override void LogConnectionClosed(LogConnectionClosedInfo info)
        {
            if (OfflineManager.IsOffline)
            {
                return;
            }

            if (info == null)
            {
                return;
            }

            object currentWindowsUserName = DBNull.Value;
            string tempuser = null;

            // For an out-of-process close the current user names are not recorded: LoggedUserName
            // stays DBNull and ConnectionUserName gets ToDBString of null. Otherwise
            // LoggedUserName takes the current logged user name and ConnectionUserName the current
            // Windows user name.
            if (info.CloseMode != LogConnectionClosedMode.OutOfProcessClose)
            {
                currentWindowsUserName = SubDataSource.ToDBString(SecurityManager.CurrentLoggedUserName, 256);
                tempuser = SecurityManager.CurrentWindowsUserName;
            }

            // Parameters follow the SET list in order and end with the ID used by the WHERE
            // clause.
            var parameters = new IDbDataParameter[] { _connectionDataSource.CreateParameter("EndDateTime", info.EndDateTime),
                _connectionDataSource.CreateParameter("EndDateTimeUTC", info.EndDateTimeUtc),
                _connectionDataSource.CreateParameter("LoggedUserName", currentWindowsUserName),
                _connectionDataSource.CreateParameter("ConnectionUserName", SubDataSource.ToDBString(tempuser, 256)),
                _connectionDataSource.CreateParameter("CloseMode", info.CloseMode),
                _connectionDataSource.CreateParameter("ClosePrompt", info.ClosePrompt),
                _connectionDataSource.CreateParameter("ActiveTime", info.ActiveTime),
                _connectionDataSource.CreateParameter("TicketNumber", info.TicketNumber),
                _connectionDataSource.CreateParameter("IsSessionRecording", info.HasSessionRecording),
                _connectionDataSource.CreateParameter("ID", info.ResultID)
            };
            try
            {
                _connectionDataSource.ExecuteNonQuery(string.Format(@"UPDATE {0}ConnectionLog SET EndDateTime=?,EndDateTimeUTC=?,LoggedUserName=?,ConnectionUserName=?,CloseMode=?,ClosePrompt=?,ActiveTime=?,TicketNumber=?,IsSessionRecording=?,SupportCloseServerStatus=0 WHERE ID=?", _connectionDataSource.SQLTablePrefix), parameters);
            }
            catch (Exception ex)
            {
                if (info.HandleException)
                {
                    LogManager.LogSilentError(ex);
                }

                throw;
            }
        }

        /// <summary>
        /// Inserts one SessionRecording row from the attributes of info, with Data decoded from
        /// Base64 into bytes and Created set to the current UTC time, and returns true once the
        /// insert runs. Any failure, including a null or malformed Data attribute that makes
        /// Convert.FromBase64String throw, is logged silently and returns false. False is also
        /// returned offline, for a null info, or when Parent is not a DatabaseConnectionDataSource.
        /// </summary>
        public override bool SaveRecording(SessionRecordingInfo info)
        {
            if (OfflineManager.IsOffline)
            {
                return false;
            }

            if (info == null)
            {
                return false;
            }

            var parent = Parent as DatabaseConnectionDataSource;

            if (parent == null)
            {
                return false;
            }

            IDbDataParameter[] parameters;
            try
            {
                parameters = new IDbDataParameter[]{
                    parent.CreateParameter("UncPath", info.GetAttribute("UncPath")),
                    parent.CreateParameter("FileName", info.GetAttribute("FileName")),
                    parent.CreateParameter("Extension", info.GetAttribute("Extension")),
                    parent.CreateParameter("ConnectionID", info.GetAttribute("ConnectionID")),
                    parent.CreateParameter("ChecksumHash", info.GetAttribute("ChecksumHash")),
                    parent.CreateParameter("ChecksumMethod", info.GetAttribute("ChecksumMethod")),
                    parent.CreateParameter("Value", info.GetAttribute("Value")),
                    parent.CreateParameter("Version", info.GetAttribute("Version")),
                    parent.CreateParameter("Data", Convert.FromBase64String(info.GetAttribute("Data"))),
                    parent.CreateParameter("RecordingDescription", info.GetAttribute("RecordingDescription")),
                    parent.CreateParameter("SessionID", info.GetAttribute("SessionID")),
                    parent.CreateParameter("CreationDate", DateTime.UtcNow)
                };

                // Column and parameter order agree; the RecordingDescription attribute fills
                // [Description] and CreationDate fills [Created].
                parent.ExecuteNonQuery(string.Format(@"INSERT INTO {0}SessionRecording ([UncPath],[FileName],[Extension],[ConnectionID],[ChecksumHash],[ChecksumMethod],[Value],[Version],[Data],[Description], [SessionID], [Created]) VALUES (?,?,?,?,?,?,?,?,?,?,?,?)", _connectionDataSource.SQLTablePrefix), parameters);

                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
            }

            return false;
        }

        /// <summary>
        /// Overwrites Status, Comment, Prompt, ClosePrompt and TicketNumber on the ConnectionLog
        /// row with connectionLog.ID and leaves every other column alone. Status goes through
        /// ToDBString with 50 as its second argument. Errors are logged silently and swallowed,
        /// whereas the ConnectionLog InsertLog overloads rethrow.
        /// </summary>
        public override void UpdateLog(ConnectionLogEntity connectionLog)
        {
            if (OfflineManager.IsOffline)
            {
                return;
            }

            if (connectionLog == null)
            {
                return;
            }

            var parameters = new IDbDataParameter[] {
                _connectionDataSource.CreateParameter("Status", SubDataSource.ToDBString(connectionLog.Status, 50)),
                _connectionDataSource.CreateParameter("Comment", connectionLog.Comment),
                _connectionDataSource.CreateParameter("Prompt", connectionLog.Prompt),
                _connectionDataSource.CreateParameter("ClosePrompt", connectionLog.ClosePrompt),
                _connectionDataSource.CreateParameter("TicketNumber", connectionLog.TicketNumber),
                _connectionDataSource.CreateParameter("ID", connectionLog.ID)
            };
            try
            {
                _connectionDataSource.ExecuteNonQuery(string.Format(@"UPDATE {0}ConnectionLog SET Status=?,Comment=?,Prompt=?,ClosePrompt=?,TicketNumber=? WHERE ID=?", _connectionDataSource.SQLTablePrefix), parameters);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
            }
        }

        /// <summary>
        /// Maps each row to a LogMessageEntity through FromDataRow, keeping row order; a null table
        /// gives an empty array, not null.
        /// </summary>
        protected static LogMessageEntity[] ToLogMessageEntities(DataTable dataTable)
        {
            if (dataTable == null)
            {
                return new LogMessageEntity[0];
            }

            var entities = new List<LogMessageEntity>();

            foreach (DataRow row in dataTable.Rows)
            {
                LogMessageEntity entity = new LogMessageEntity();

                entity.FromDataRow(row);
                entities.Add(entity);
            }

            return entities.ToArray();
        }

        /// <summary>
        /// Same mapping as ToLogMessageEntities for session recording rows: one entity per row, and
        /// a null table gives an empty array.
        /// </summary>
        protected static SessionRecordingEpisodeEntity[] ToSessionRecordingEpisodeEntity(DataTable dataTable)
        {
            if (dataTable == null)
            {
                return new SessionRecordingEpisodeEntity[0];
            }

            var entities = new List<SessionRecordingEpisodeEntity>();
            foreach (DataRow row in dataTable.Rows)
            {
                SessionRecordingEpisodeEntity entity = new SessionRecordingEpisodeEntity();

                entity.FromDataRow(row);
                entities.Add(entity);
            }
            return entities.ToArray();
        }

        /// <summary>
        /// Extension point for GetServerLogs: an override can add its own conditions, provided each
        /// one's parameters are appended in the order of its ? marks. The base version restricts
        /// ConnectionLog2 to one repository when filter.RepositoryID is non-empty, mapping a
        /// whitespace-only value to the default ID as GetLog does.
        /// </summary>
        protected virtual void AddCustomWhereFilters(LogServerFilter filter, List<string> conditions, List<IDbDataParameter> dbDataParameters)
        {
            if (!string.IsNullOrEmpty(filter.RepositoryID))
            {
                conditions.Add(string.Format("{0}(RepositoryID,?) = ?", _connectionDataSource.SQLIsNullSyntax));
                dbDataParameters.Add(_connectionDataSource.CreateParameter("RepositoryIDDefault", ConnectionDefinitionManager.DefaultRepositoryID));
                var repositoryId = ToDBGuid(string.IsNullOrWhiteSpace(filter.RepositoryID) ? ConnectionDefinitionManager.DefaultRepositoryID.ToString() : filter.RepositoryID);
                dbDataParameters.Add(_connectionDataSource.CreateParameter("RepositoryID", repositoryId));
            }
        }

        /// <summary>
        /// Appends one message to ConnectionLog2, the table GetServerLogs reads. Nothing is written
        /// when offline or when info.Message is null. ContextID fills the ConversationID column,
        /// the user info ID fills LoggedUserName and CreationDate is the current UTC time. A
        /// failure while building parameters or inserting is logged silently and not rethrown.
        /// </summary>
        protected override void InsertLog(LogServerInfo info)
        {
            if (OfflineManager.IsOffline)
            {
                return;
            }

            if (info.Message == null)
            {
                return;
            }

            try
            {
                var parameters = new IDbDataParameter[] { _connectionDataSource.CreateParameter("Message", info.Message),
                _connectionDataSource.CreateParameter("Username", SubDataSource.ToDBString(SecurityManager.CurrentWindowsUserName, 256)),
                _connectionDataSource.CreateParameter("Title", SubDataSource.ToDBString(info.Title, 100)),
                _connectionDataSource.CreateParameter("MessageCategory", info.MessageCategory),
                _connectionDataSource.CreateParameter("MessageType", info.MessageType),
                _connectionDataSource.CreateParameter("MachineName", SubDataSource.ToDBString(System.Environment.MachineName, 256)),
                _connectionDataSource.CreateParameter("LoggedUserName", string.IsNullOrEmpty(SecurityManager.UserInfoID.ToString()) ? null : SubDataSource.ToDBString(SecurityManager.UserInfoID)),
                _connectionDataSource.CreateParameter("ContextID", info.ContextID),
                _connectionDataSource.CreateParameter("CreationDate", DateTime.UtcNow)
            };

                _connectionDataSource.ExecuteNonQuery(string.Format(@"INSERT INTO {0}ConnectionLog2 ([Message],[Username],[Title],[MessageCategory],[MessageType],[MachineName],[LoggedUserName],[ConversationID],[CreationDate]) VALUES (?,?,?,?,?,?,?,?,?)", _connectionDataSource.SQLTablePrefix), parameters);

            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
            }
        }

        /// <summary>
        /// Records a macro, script or tool execution against info.Connection with MessageType fixed
        /// to MacroScriptToolExecution. End times, Prompt, CloseMode and OpenMode are written as
        /// DBNull and SupportClose as false. The row ID is a fresh GUID, not a ResultID, so
        /// LogConnectionClosed does not update this row.
        /// </summary>
        protected override void InsertLog(LogMacroScriptToolExecutionInfo info)
        {
            if (OfflineManager.IsOffline)
            {
                return;
            }

            if (info == null)
            {
                return;
            }

            Connection connection = info.Connection;

            object securityGroup = GetSecurityGroup(connection);

            var parameters = new IDbDataParameter[] { _connectionDataSource.CreateParameter("ID", Guid.NewGuid()),
                _connectionDataSource.CreateParameter("Username", SubDataSource.ToDBString(SecurityManager.CurrentWindowsUserName, 256)),
                _connectionDataSource.CreateParameter("MachineName", SubDataSource.ToDBString(System.Environment.MachineName, 256)),
                _connectionDataSource.CreateParameter("Message", SubDataSource.ToDBString(info.Message, 0)),
                _connectionDataSource.CreateParameter("MessageType", ConnectionLogMessage.MacroScriptToolExecution),
                _connectionDataSource.CreateParameter("ConnectionName", SubDataSource.ToDBString(GetConnectionName(connection), 512)),
                _connectionDataSource.CreateParameter("ConnectionTypeName", SubDataSource.ToDBString(connection.ConnectionTypeName, 512)),
                _connectionDataSource.CreateParameter("ConnectionID", connection.ID),
                _connectionDataSource.CreateParameter("StartDateTime", info.StartDateTime),
                _connectionDataSource.CreateParameter("EndDateTime", DBNull.Value),
                _connectionDataSource.CreateParameter("StartDateTimeUTC", info.StartDateTimeUtc),
                _connectionDataSource.CreateParameter("EndDateTimeUTC", DBNull.Value),
                _connectionDataSource.CreateParameter("GroupName", SubDataSource.ToDBString(GetConnectionGroup(connection), 0)),
                _connectionDataSource.CreateParameter("Comment", SubDataSource.ToDBString(info.Comment, 0)),
                _connectionDataSource.CreateParameter("LoggedUserName", SubDataSource.ToDBString(SecurityManager.CurrentLoggedUserName, 256)),
                _connectionDataSource.CreateParameter("ConnectionUserName", SubDataSource.ToDBString(ConnectionTypeManager.GetHostUserName(info.Connection, false), 256)),
                _connectionDataSource.CreateParameter("Prompt", DBNull.Value),
                _connectionDataSource.CreateParameter("SecurityGroup", securityGroup),
                _connectionDataSource.CreateParameter("Cost", DBNull.Value),
                _connectionDataSource.CreateParameter("Data", DBNull.Value),
                _connectionDataSource.CreateParameter("UserInfoID", SubDataSource.ToDBString(SecurityManager.UserInfoID)),
                _connectionDataSource.CreateParameter("SupportClose", false),
                _connectionDataSource.CreateParameter("CloseMode", DBNull.Value),
                _connectionDataSource.CreateParameter("OpenMode", DBNull.Value),
                _connectionDataSource.CreateParameter("HostName", SubDataSource.ToDBString(connection.HostExpanded, 256)),
                _connectionDataSource.CreateParameter("Application", SubDataSource.ToDBString(ApplicationManager.Descriptor.ClientApplication.ToString(), 100)),
                _connectionDataSource.CreateParameter("Version", SubDataSource.ToDBString(ApplicationManager.Version, 100)),
                _connectionDataSource.CreateParameter("IsEmbedded", DBNull.Value),
                _connectionDataSource.CreateParameter("RepositoryID", ToDBGuid(info.RepositoryID)),
                _connectionDataSource.CreateParameter("TicketNumber", DBNull.Value),
                _connectionDataSource.CreateParameter("CreationDate", DateTime.UtcNow)
            };

            // A failure is logged only when info.HandleException is set and is then rethrown, so
            // the caller sees every database error.
            try
            {
                _connectionDataSource.ExecuteNonQuery(string.Format(CommandText, _connectionDataSource.SQLTablePrefix), parameters);
            }
            catch (Exception ex)
            {
                if (info.HandleException)
                {
                    LogManager.LogSilentError(ex);
                }

                throw;
            }
        }

        /// <summary>
        /// Writes an administration audit row through CommandText with every connection column
        /// (name, type, ID, group, host, connection user) set to DBNull; the null ConnectionID is
        /// what GetAdministrationLog selects on. MessageType comes from info.LogMessage.
        /// </summary>
        protected override void InsertLog(LogAdministrationAuditInfo info)
        {
            if (OfflineManager.IsOffline)
            {
                return;
            }

            if (info == null)
            {
                return;
            }

            // A non-empty Name is appended to the message: Message Deleted with Name Srv1 is
            // stored as Deleted --- (Srv1); with no Name the message is stored as it is.
            string nameInfo = !string.IsNullOrEmpty(info.Name) ? " --- (" + info.Name + ")" : string.Empty;
            var parameters = new IDbDataParameter[] { _connectionDataSource.CreateParameter("ID", Guid.NewGuid()),
                _connectionDataSource.CreateParameter("Username", SubDataSource.ToDBString(SecurityManager.CurrentWindowsUserName, 256)),
                _connectionDataSource.CreateParameter("MachineName", SubDataSource.ToDBString(System.Environment.MachineName, 256)),
                _connectionDataSource.CreateParameter("Message", SubDataSource.ToDBString(info.Message + nameInfo, 0)),
                _connectionDataSource.CreateParameter("MessageType", info.LogMessage),
                _connectionDataSource.CreateParameter("ConnectionName", DBNull.Value),
                _connectionDataSource.CreateParameter("ConnectionTypeName", DBNull.Value),
                _connectionDataSource.CreateParameter("ConnectionID", DBNull.Value),
                _connectionDataSource.CreateParameter("StartDateTime", info.StartDateTime),
                _connectionDataSource.CreateParameter("EndDateTime", DBNull.Value),
                _connectionDataSource.CreateParameter("StartDateTimeUTC", info.StartDateTimeUtc),
                _connectionDataSource.CreateParameter("EndDateTimeUTC", DBNull.Value),
                _connectionDataSource.CreateParameter("GroupName", DBNull.Value),
                _connectionDataSource.CreateParameter("Comment", SubDataSource.ToDBString(info.Comment, 0)),
                _connectionDataSource.CreateParameter("LoggedUserName", SubDataSource.ToDBString(SecurityManager.CurrentLoggedUserName, 256)),
                _connectionDataSource.CreateParameter("ConnectionUserName", DBNull.Value),
                _connectionDataSource.CreateParameter("Prompt", DBNull.Value),
                _connectionDataSource.CreateParameter("SecurityGroup", DBNull.Value),
                _connectionDataSource.CreateParameter("Cost", DBNull.Value),
                _connectionDataSource.CreateParameter("Data", DBNull.Value),
                _connectionDataSource.CreateParameter("UserInfoID", SubDataSource.ToDBString(SecurityManager.UserInfoID)),
                _connectionDataSource.CreateParameter("SupportClose", false),
                _connectionDataSource.CreateParameter("CloseMode", DBNull.Value),
                _connectionDataSource.CreateParameter("OpenMode", DBNull.Value),
                _connectionDataSource.CreateParameter("HostName", DBNull.Value),
                _connectionDataSource.CreateParameter("Application", SubDataSource.ToDBString(ApplicationManager.Descriptor.ClientApplication.ToString(), 100)),
                _connectionDataSource.CreateParameter("Version", SubDataSource.ToDBString(ApplicationManager.Version, 100)),
                _connectionDataSource.CreateParameter("IsEmbedded", DBNull.Value),
                _connectionDataSource.CreateParameter("RepositoryID", ToDBGuid(info.RepositoryID)),
                _connectionDataSource.CreateParameter("TicketNumber", DBNull.Value),
                _connectionDataSource.CreateParameter("CreationDate", DateTime.UtcNow)
            };

            try
            {
                var result = _connectionDataSource.ExecuteNonQuery(string.Format(CommandText, _connectionDataSource.SQLTablePrefix), parameters);
            }
            catch (Exception ex)
            {
                if (info.HandleException)
                {
                    LogManager.LogSilentError(ex);
                }

                throw;
            }
        }

        /// <summary>
        /// General connection event row: MessageType is the connectionLogMessage argument and both
        /// start and end times come from info, so one call can record a whole event. Prompt and
        /// TicketNumber come from info, SupportClose is false and the row ID is a fresh GUID.
        /// </summary>
        protected override void InsertLog(LogConnectionInfo info, ConnectionLogMessage connectionLogMessage)
        {
            if (OfflineManager.IsOffline)
            {
                return;
            }

            if (info == null)
            {
                return;
            }

            Connection connection = info.Connection;

            object securityGroup = GetSecurityGroup(connection);

            // Username takes SecurityManager.CurrentWindowsUserName and LoggedUserName takes
            // CurrentLoggedUserName, the same pair LogConnectionClosed rewrites on close;
            // ConnectionUserName is the host user name ConnectionTypeManager returns for the
            // connection.
            var parameters = new IDbDataParameter[] { _connectionDataSource.CreateParameter("ID", Guid.NewGuid()),
                _connectionDataSource.CreateParameter("Username", SubDataSource.ToDBString(SecurityManager.CurrentWindowsUserName, 256)),
                _connectionDataSource.CreateParameter("MachineName", SubDataSource.ToDBString(System.Environment.MachineName, 256)),
                _connectionDataSource.CreateParameter("Message", SubDataSource.ToDBString(info.Message, 0)),
                _connectionDataSource.CreateParameter("MessageType", connectionLogMessage),
                _connectionDataSource.CreateParameter("ConnectionName", SubDataSource.ToDBString(GetConnectionName(connection), 512)),
                _connectionDataSource.CreateParameter("ConnectionTypeName", SubDataSource.ToDBString(connection.ConnectionTypeName, 512)),
                _connectionDataSource.CreateParameter("ConnectionID", connection.ID),
                _connectionDataSource.CreateParameter("StartDateTime", info.StartDateTime),
                _connectionDataSource.CreateParameter("EndDateTime", info.EndDateTime),
                _connectionDataSource.CreateParameter("StartDateTimeUTC", info.StartDateTimeUtc),
                _connectionDataSource.CreateParameter("EndDateTimeUTC", info.EndDateTimeUtc),
                _connectionDataSource.CreateParameter("GroupName", SubDataSource.ToDBString(GetConnectionGroup(connection), 0)),
                _connectionDataSource.CreateParameter("Comment", SubDataSource.ToDBString(info.Comment, 0)),
                _connectionDataSource.CreateParameter("LoggedUserName", SubDataSource.ToDBString(SecurityManager.CurrentLoggedUserName, 256)),
                _connectionDataSource.CreateParameter("ConnectionUserName", SubDataSource.ToDBString(ConnectionTypeManager.GetHostUserName(info.Connection, false), 256)),
                _connectionDataSource.CreateParameter("Prompt", info.Prompt),
                _connectionDataSource.CreateParameter("SecurityGroup", securityGroup),
                _connectionDataSource.CreateParameter("Cost", DBNull.Value),
                _connectionDataSource.CreateParameter("Data", DBNull.Value),
                _connectionDataSource.CreateParameter("UserInfoID", SubDataSource.ToDBString(SecurityManager.UserInfoID)),
                _connectionDataSource.CreateParameter("SupportClose", false),
                _connectionDataSource.CreateParameter("CloseMode", DBNull.Value),
                _connectionDataSource.CreateParameter("OpenMode", DBNull.Value),
                _connectionDataSource.CreateParameter("HostName", SubDataSource.ToDBString(connection.HostExpanded, 256)),
                _connectionDataSource.CreateParameter("Application", SubDataSource.ToDBString(ApplicationManager.Descriptor.ClientApplication.ToString(), 100)),
                _connectionDataSource.CreateParameter("Version", SubDataSource.ToDBString(ApplicationManager.Version, 100)),
                _connectionDataSource.CreateParameter("IsEmbedded", DBNull.Value),
                _connectionDataSource.CreateParameter("RepositoryID", ToDBGuid(info.RepositoryID)),
                _connectionDataSource.CreateParameter("TicketNumber", info.TicketNumber),
                _connectionDataSource.CreateParameter("CreationDate", DateTime.UtcNow)
            };

            try
            {
                var result = _connectionDataSource.ExecuteNonQuery(string.Format(CommandText, _connectionDataSource.SQLTablePrefix), parameters);
            }
            catch (Exception ex)
            {
                if (info.HandleException)
                {
                    LogManager.LogSilentError(ex);
                }

                throw;
            }
        }

        /// <summary>
        /// Records a VPN close for info.Connection with MessageType VPNClosed, taking both start
        /// and end times from info. Each call adds a new row with a fresh GUID; it does not update
        /// the row InsertLog(LogVPNOpenedInfo) wrote.
        /// </summary>
        protected override void InsertLog(LogVPNClosedInfo info)
        {
           if (OfflineManager.IsOffline)
            {
                return;
            }

            if (info == null)
            {
                return;
            }

            Connection connection = info.Connection;

            object securityGroup = GetSecurityGroup(connection);

            var parameters = new IDbDataParameter[] { _connectionDataSource.CreateParameter("ID", Guid.NewGuid()),
                _connectionDataSource.CreateParameter("Username", SubDataSource.ToDBString(SecurityManager.CurrentWindowsUserName, 256)),
                _connectionDataSource.CreateParameter("MachineName", SubDataSource.ToDBString(System.Environment.MachineName, 256)),
                _connectionDataSource.CreateParameter("Message", SubDataSource.ToDBString(info.Message, 0)),
                _connectionDataSource.CreateParameter("MessageType", ConnectionLogMessage.VPNClosed),
                _connectionDataSource.CreateParameter("ConnectionName", SubDataSource.ToDBString(GetConnectionName(connection), 512)),
                _connectionDataSource.CreateParameter("ConnectionTypeName", SubDataSource.ToDBString(connection.ConnectionTypeName, 512)),
                _connectionDataSource.CreateParameter("ConnectionID", connection.ID),
                _connectionDataSource.CreateParameter("StartDateTime", info.StartDateTime),
                _connectionDataSource.CreateParameter("EndDateTime", info.EndDateTime),
                _connectionDataSource.CreateParameter("StartDateTimeUTC", info.StartDateTimeUtc),
                _connectionDataSource.CreateParameter("EndDateTimeUTC", info.EndDateTimeUtc),
                _connectionDataSource.CreateParameter("GroupName", SubDataSource.ToDBString(GetConnectionGroup(connection), 0)),
                _connectionDataSource.CreateParameter("Comment", SubDataSource.ToDBString(info.Comment, 0)),
                _connectionDataSource.CreateParameter("LoggedUserName", SubDataSource.ToDBString(SecurityManager.CurrentLoggedUserName, 256)),
                _connectionDataSource.CreateParameter("ConnectionUserName", SubDataSource.ToDBString(ConnectionTypeManager.GetHostUserName(info.Connection, false), 256)),
                _connectionDataSource.CreateParameter("Prompt", DBNull.Value),
                _connectionDataSource.CreateParameter("SecurityGroup", securityGroup),
                _connectionDataSource.CreateParameter("Cost", DBNull.Value),
                _connectionDataSource.CreateParameter("Data", DBNull.Value),
                _connectionDataSource.CreateParameter("UserInfoID", SubDataSource.ToDBString(SecurityManager.UserInfoID)),
                _connectionDataSource.CreateParameter("SupportClose", false),
                _connectionDataSource.CreateParameter("CloseMode", DBNull.Value),
                _connectionDataSource.CreateParameter("OpenMode", DBNull.Value),
                _connectionDataSource.CreateParameter("HostName", SubDataSource.ToDBString(connection.HostExpanded, 256)),
                _connectionDataSource.CreateParameter("Application", SubDataSource.ToDBString(ApplicationManager.Descriptor.ClientApplication.ToString(), 100)),
                _connectionDataSource.CreateParameter("Version", SubDataSource.ToDBString(ApplicationManager.Version, 100)),
                _connectionDataSource.CreateParameter("IsEmbedded", DBNull.Value),
                _connectionDataSource.CreateParameter("RepositoryID", ToDBGuid(info.RepositoryID)),
                _connectionDataSource.CreateParameter("TicketNumber", DBNull.Value),
                _connectionDataSource.CreateParameter("CreationDate", DateTime.UtcNow)
            };

            try
            {
                var result = _connectionDataSource.ExecuteNonQuery(string.Format(CommandText, _connectionDataSource.SQLTablePrefix), parameters);
            }
            catch (Exception ex)
            {
                if (info.HandleException)
                {
                    LogManager.LogSilentError(ex);
                }

                throw;
            }
        }

        /// <summary>
        /// Records a VPN open with MessageType VPNOpened and null end times. With SupportClose
        /// false and EndDateTime null, such a row meets the SupportClose=0 and EndDateTime IS NULL
        /// part of the open-connection queries, subject to their MessageType and date tests.
        /// </summary>
        protected override void InsertLog(LogVPNOpenedInfo info)
        {
            if (OfflineManager.IsOffline)
            {
                return;
            }

            if (info == null)
            {
                return;
            }

            Connection connection = info.Connection;

            object securityGroup = GetSecurityGroup(connection);

            var parameters = new IDbDataParameter[] { _connectionDataSource.CreateParameter("ID", Guid.NewGuid()),
                _connectionDataSource.CreateParameter("Username", SubDataSource.ToDBString(SecurityManager.CurrentWindowsUserName, 256)),
                _connectionDataSource.CreateParameter("MachineName", SubDataSource.ToDBString(System.Environment.MachineName, 256)),
                _connectionDataSource.CreateParameter("Message", SubDataSource.ToDBString(info.Message, 0)),
                _connectionDataSource.CreateParameter("MessageType", ConnectionLogMessage.VPNOpened),
                _connectionDataSource.CreateParameter("ConnectionName", SubDataSource.ToDBString(GetConnectionName(connection), 512)),
                _connectionDataSource.CreateParameter("ConnectionTypeName", SubDataSource.ToDBString(connection.ConnectionTypeName, 512)),
                _connectionDataSource.CreateParameter("ConnectionID", connection.ID),
                _connectionDataSource.CreateParameter("StartDateTime", info.StartDateTime),
                _connectionDataSource.CreateParameter("EndDateTime", DBNull.Value),
                _connectionDataSource.CreateParameter("StartDateTimeUTC", info.StartDateTimeUtc),
                _connectionDataSource.CreateParameter("EndDateTimeUTC", DBNull.Value),
                _connectionDataSource.CreateParameter("GroupName", SubDataSource.ToDBString(GetConnectionGroup(connection), 0)),
                _connectionDataSource.CreateParameter("Comment", SubDataSource.ToDBString(info.Comment, 0)),
                _connectionDataSource.CreateParameter("LoggedUserName", SubDataSource.ToDBString(SecurityManager.CurrentLoggedUserName, 256)),
                _connectionDataSource.CreateParameter("ConnectionUserName", SubDataSource.ToDBString(ConnectionTypeManager.GetHostUserName(info.Connection, false), 256)),
                _connectionDataSource.CreateParameter("Prompt", DBNull.Value),
                _connectionDataSource.CreateParameter("SecurityGroup", securityGroup),
                _connectionDataSource.CreateParameter("Cost", DBNull.Value),
                _connectionDataSource.CreateParameter("Data", DBNull.Value),
                _connectionDataSource.CreateParameter("UserInfoID", SubDataSource.ToDBString(SecurityManager.UserInfoID)),
                _connectionDataSource.CreateParameter("SupportClose", false),
                _connectionDataSource.CreateParameter("CloseMode", DBNull.Value),
                _connectionDataSource.CreateParameter("OpenMode", DBNull.Value),
                _connectionDataSource.CreateParameter("HostName", SubDataSource.ToDBString(connection.HostExpanded, 256)),
                _connectionDataSource.CreateParameter("Application", SubDataSource.ToDBString(ApplicationManager.Descriptor.ClientApplication.ToString(), 100)),
                _connectionDataSource.CreateParameter("Version", SubDataSource.ToDBString(ApplicationManager.Version, 100)),
                _connectionDataSource.CreateParameter("IsEmbedded", DBNull.Value),
                _connectionDataSource.CreateParameter("RepositoryID", ToDBGuid(info.RepositoryID)),
                _connectionDataSource.CreateParameter("TicketNumber", DBNull.Value),
                _connectionDataSource.CreateParameter("CreationDate", DateTime.UtcNow)
            };

            try
            {
                var result = _connectionDataSource.ExecuteNonQuery(string.Format(CommandText, _connectionDataSource.SQLTablePrefix), parameters);
            }
            catch (Exception ex)
            {
                if (info.HandleException)
                {
                    LogManager.LogSilentError(ex);
                }

                throw;
            }
        }

        /// <summary>
        /// Writes the row that stands for an opened connection. Its ID is info.ResultID instead of
        /// a new GUID, so LogConnectionClosed can later update this same row. A null Connection
        /// also skips the insert. SupportClose, OpenMode (stored as its int value), IsEmbedded,
        /// ConnectionUserName and TicketNumber come from info, and EndDateTime stays DBNull until
        /// the close.
        /// </summary>
        protected override void InsertLog(LogConnectionOpenedInfo info)
        {
            if (OfflineManager.IsOffline)
            {
                return;
            }

            if (info == null)
            {
                return;
            }

            if (info.Connection == null)
            {
                return;
            }

            Connection connection = info.Connection;

            object securityGroup = GetSecurityGroup(connection);

            var parameters = new IDbDataParameter[] { _connectionDataSource.CreateParameter("ID", info.ResultID),
                _connectionDataSource.CreateParameter("Username", SubDataSource.ToDBString(SecurityManager.CurrentWindowsUserName, 256)),
                _connectionDataSource.CreateParameter("MachineName", SubDataSource.ToDBString(System.Environment.MachineName, 256)),
                _connectionDataSource.CreateParameter("Message", SubDataSource.ToDBString(info.Message, 0)),
                _connectionDataSource.CreateParameter("MessageType", info.ConnectionLogMessage),
                _connectionDataSource.CreateParameter("ConnectionName", SubDataSource.ToDBString(GetConnectionName(connection), 512)),
                _connectionDataSource.CreateParameter("ConnectionTypeName",SubDataSource.ToDBString(connection.ConnectionTypeName, 512)),
                _connectionDataSource.CreateParameter("ConnectionID", connection.ID),
                _connectionDataSource.CreateParameter("StartDateTime", info.StartDateTime),
                _connectionDataSource.CreateParameter("EndDateTime", DBNull.Value),
                _connectionDataSource.CreateParameter("StartDateTimeUTC", info.StartDateTimeUtc),
                _connectionDataSource.CreateParameter("EndDateTimeUTC", DBNull.Value),
                _connectionDataSource.CreateParameter("GroupName", SubDataSource.ToDBString(GetConnectionGroup(connection), 0)),
                _connectionDataSource.CreateParameter("Comment", SubDataSource.ToDBString(info.Comment, 0)),
                _connectionDataSource.CreateParameter("LoggedUserName", SubDataSource.ToDBString( SecurityManager.CurrentLoggedUserName, 256)),
                _connectionDataSource.CreateParameter("ConnectionUserName",SubDataSource.ToDBString(info.ConnectionUserName, 256)),
                _connectionDataSource.CreateParameter("Prompt", SubDataSource.ToDBString(info.Prompt, 0)),
                _connectionDataSource.CreateParameter("SecurityGroup", securityGroup),
                _connectionDataSource.CreateParameter("Cost", DBNull.Value),
                _connectionDataSource.CreateParameter("Data", DBNull.Value),
                _connectionDataSource.CreateParameter("UserInfoID", SubDataSource.ToDBString(SecurityManager.UserInfoID)),
                _connectionDataSource.CreateParameter("SupportClose", info.SupportClose),
                _connectionDataSource.CreateParameter("CloseMode", DBNull.Value),
                _connectionDataSource.CreateParameter("OpenMode", (int)info.OpenConnectionMode),
                _connectionDataSource.CreateParameter("HostName", SubDataSource.ToDBString(connection.HostExpanded, 256)),
                _connectionDataSource.CreateParameter("Application", SubDataSource.ToDBString(ApplicationManager.Descriptor.ClientApplication.ToString(), 100)),
                _connectionDataSource.CreateParameter("Version", SubDataSource.ToDBString(ApplicationManager.Version, 100)),
                _connectionDataSource.CreateParameter("IsEmbedded", info.IsEmbedded),
                _connectionDataSource.CreateParameter("RepositoryID", ToDBGuid(info.RepositoryID)),
                _connectionDataSource.CreateParameter("TicketNumber", info.TicketNumber),
                _connectionDataSource.CreateParameter("CreationDate", DateTime.UtcNow)
            };

            // As with the other ConnectionLog inserts, a failure is logged only if
            // info.HandleException is set and is then rethrown.
            try
            {
                var result = _connectionDataSource.ExecuteNonQuery(string.Format(CommandText, _connectionDataSource.SQLTablePrefix), parameters);
            }
            catch (Exception ex)
            {
                if (info.HandleException)
                {
                    LogManager.LogSilentError(ex);
                }

                throw;
            }
        }

        /// <summary>
        /// Adds % wildcards to a LIKE pattern: startTag appends one at the end and endTag prepends
        /// one at the start, each only when not already there. Defaults turn abc and abc% into
        /// %abc%; startTag false gives %abc. Null or empty becomes % when either flag is set,
        /// matching everything, or an empty string when neither is. % and _ inside the value are
        /// left as they are, so they still act as wildcards.
        /// </summary>
        protected virtual string LikeEscapeString(string value, bool startTag = true, bool endTag = true)
        {
            if (string.IsNullOrEmpty(value))
            {
                return startTag || endTag ? "%" : string.Empty;
            }

            if (startTag)
            {
                if (!value.EndsWith("%"))
                {
                    value += "%";
                }
            }

            if (endTag)
            {
                if (!value.StartsWith("%"))
                {
                    value = "%" + value;
                }
            }

            return value;
        }

        /// <summary>
        /// Appends a repository test as the first (WHERE) or a later (AND) condition and adds its
        /// parameters in ? order. When ToDBGuid of the parent's RepositoryID gives DBNull.Value,
        /// the test takes no parameters and, since ISNULL(x, NULL) is x, keeps only rows with a
        /// null RepositoryID. Otherwise a row matches when ISNULL(RepositoryID, default ID cast to
        /// uniqueidentifier) equals the repository ID, so rows with no RepositoryID count as the
        /// default repository.
        /// </summary>
        private string AddRepositoryCondition(string query, List<IDbDataParameter> parameters, bool isFirstCondition = true)
        {
            object repoID = ToDBGuid(Parent.RepositoryID);

            query += isFirstCondition ? " WHERE " : " AND ";
            query += repoID == DBNull.Value ? " IsNull(RepositoryID,NULL) IS NULL " : " IsNull(RepositoryID,CAST(? AS uniqueidentifier)) = ?";

            if (repoID != DBNull.Value)
            {
                parameters.Add(_connectionDataSource.CreateParameter("RepositoryIDDefault", ConnectionDefinitionManager.DefaultRepositoryID.ToString()));
                parameters.Add(_connectionDataSource.CreateParameter("RepositoryID", repoID));
            }
            return query;
        }

        /// <summary>
        /// Builds the shared statement for BackupLogs (all true, SELECT *) and DeleteLogs (all
        /// false, DELETE) over ConnectionLog rows whose CreationDate is on or before filter.Date,
        /// which is always the first parameter. With AllRepositories and IncludeAdministrationLogs
        /// both set only the date applies; otherwise one of the branches below adds a repository
        /// test and its parameters.
        /// </summary>
        private string CreateSelectQuery(DeleteConnectionLogFilter filter, DatabaseConnectionDataSource parent, bool all, out List<IDbDataParameter> parameters)
        {
            string sqlStatement = "{0} FROM {1}ConnectionLog WHERE CreationDate <= ?";

            var action = all ? "SELECT *" : "DELETE";

            var commandText = string.Format(sqlStatement, action, parent.SQLTablePrefix);

            parameters = new List<IDbDataParameter>();
            parameters.Add(parent.CreateParameter("CreationDate", filter.Date));

            if (!(filter.AllRepositories && filter.IncludeAdministrationLogs))
            {
                // Single-repository mode when the parent supports repositories:
                // SQLIsNullSyntax(RepositoryID, default) must equal the current ID, which falls
                // back to the default when the parent's RepositoryID is blank;
                // IncludeAdministrationLogs widens this with an OR on a fixed GUID literal.
                // Example: AllRepositories false and IncludeAdministrationLogs true gives three
                // parameters: date, default ID, current ID.
                if (!filter.AllRepositories && parent.Security.IsRepositorySupported)
                {
                    commandText += " and ({0}(RepositoryID,CAST(? AS uniqueidentifier)) = CAST(? AS uniqueidentifier){1})";
                    // This second Format fills {0} and {1} of the appended text; the part
                    // formatted earlier already holds the action and table prefix.
                    commandText = string.Format(commandText, _connectionDataSource.SQLIsNullSyntax, filter.IncludeAdministrationLogs ? " or convert(char(36),RepositoryID) = '00000000-0000-0000-0000-000000000000'" : string.Empty);
                    parameters.Add(parent.CreateParameter("RepositoryIDDefault", ConnectionDefinitionManager.DefaultRepositoryID.ToString()));
                    parameters.Add(parent.CreateParameter("RepositoryID", ToDBGuid(string.IsNullOrWhiteSpace(Parent.RepositoryID) ? ConnectionDefinitionManager.DefaultRepositoryID.ToString() : Parent.RepositoryID)));
                }
                else
                {
                    // Reached when AllRepositories is set without IncludeAdministrationLogs, or
                    // when AllRepositories is clear and repositories are not supported. With
                    // IncludeAdministrationLogs the test compares RepositoryID converted to 36
                    // characters with a fixed GUID literal and needs no parameter; otherwise it is
                    // RepositoryID = ? bound to the current or default ID.
                    commandText += " and " + (filter.IncludeAdministrationLogs ? " convert(char(36),RepositoryID) = '00000000-0000-0000-0000-000000000000'" : "RepositoryID = ?");
                    if (!filter.IncludeAdministrationLogs)
                    {
                        parameters.Add(parent.CreateParameter("RepositoryID", ToDBGuid(string.IsNullOrWhiteSpace(Parent.RepositoryID) ? ConnectionDefinitionManager.DefaultRepositoryID.ToString() : Parent.RepositoryID)));
                    }
                }
            }

            return commandText;
        }

        /// <summary>
        /// Deletes ConnectionHistory rows modified before from, then runs the
        /// LastModificationDateTime IS NULL update, both in one transaction on a connection created
        /// here, so either both take effect or neither does. Errors inside the transaction are
        /// rolled back and logged at debug level without reaching the caller; a failure to open the
        /// connection or begin the transaction propagates. Nothing happens when offline or when
        /// from is null.
        /// </summary>
        private void DeleteHistoryEntryImpl(DateTime? from = null)
        {
            if (OfflineManager.IsOffline)
            {
                return;
            }

            if (!from.HasValue)
            {
                return;
            }

            var connection = _connectionDataSource.CreateDbConnection();

            try
            {
                _connectionDataSource.OpenConnection(connection);
                var transaction = connection.BeginTransaction();

                try
                {
                    _connectionDataSource.ExecuteNonQuery(string.Format(@"DELETE FROM {0}ConnectionHistory WHERE LastModificationDateTime<?", _connectionDataSource.SQLTablePrefix), transaction, new IDbDataParameter[] { _connectionDataSource.CreateParameter("LastModificationDateTime", from) }, -1);
                    _connectionDataSource.ExecuteNonQuery(string.Format(@"UPDATE {0}ConnectionHistory SET LastModificationDateTime= {1} WHERE LastModificationDateTime IS NULL", _connectionDataSource.SQLTablePrefix, _connectionDataSource.SQLNewGuid), transaction, null, -1);

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    _connectionDataSource.Rollback(transaction);
                    LogManager.LogDebug(ex);
                }
            }
            finally
            {
                // Disposed in finally whether the work committed, rolled back or threw.
                connection?.Dispose();
            }
        }

        /// <summary>
        /// Builds the DELETE text piece by piece: deleteSqlPart starts as WHERE and becomes AND
        /// once a condition is written, and parameters are added in the order of their ? marks.
        /// Traces: no arguments gives WHERE 1 = 1; a date alone gives WHERE 1 = 1 AND
        /// LastModificationDateTime&lt;?; a connection ID gives WHERE ConnectionID=?; connection
        /// and history IDs give WHERE ConnectionID=? AND ID=?.
        /// </summary>
        private void DeleteHistoryImpl(Guid? connectionId = null, int? historyId = null, DateTime? from = null)
        {
            if (OfflineManager.IsOffline)
            {
                return;
            }

            var arguments = new List<IDbDataParameter>();

            var deleteSql = "DELETE FROM {0}ConnectionHistory";
            var deleteSqlPart = " WHERE";

            // With no ID filter, 1 = 1 opens the WHERE clause so that the date test can always
            // follow with AND.
            if (!connectionId.HasValue && !historyId.HasValue)
            {
                deleteSql += deleteSqlPart + " 1 = 1";
                deleteSqlPart = " AND";
            }

            if (connectionId.HasValue)
            {
                deleteSql += deleteSqlPart + " ConnectionID=?";
                deleteSqlPart = " AND";
                arguments.Add(_connectionDataSource.CreateParameter("ConnectionID", connectionId.Value));
            }

            if (historyId.HasValue)
            {
                deleteSql += deleteSqlPart + " ID=?";
                arguments.Add(_connectionDataSource.CreateParameter("ID", historyId.Value));
            }

            if (from.HasValue)
            {
                deleteSql += deleteSqlPart + " LastModificationDateTime<?";
                arguments.Add(_connectionDataSource.CreateParameter("LastModificationDateTime", from));
            }

            // The delete and the follow-up update share one transaction; an error rolls both back
            // and is only logged at debug level, while an error opening the connection propagates
            // after the connection is disposed.
            var connection = _connectionDataSource.CreateDbConnection();
            try
            {
                _connectionDataSource.OpenConnection(connection);
                var transaction = connection.BeginTransaction();
                try
                {
                    _connectionDataSource.ExecuteNonQuery(string.Format(deleteSql, _connectionDataSource.SQLTablePrefix), transaction, arguments.ToArray(), -1);
                    _connectionDataSource.ExecuteNonQuery(string.Format(@"UPDATE {0}ConnectionHistory SET LastModificationDateTime= {1} WHERE LastModificationDateTime IS NULL", _connectionDataSource.SQLTablePrefix, _connectionDataSource.SQLNewGuid), transaction, null, -1);

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    _connectionDataSource.Rollback(transaction);
                    LogManager.LogDebug(ex);
                }
            }
            finally
            {
                connection?.Dispose();
            }
        }

        /// <summary>
        /// Returns the distinct values of one ConnectionLog2 column for the parent's repository, as
        /// strings through GetDataStrings. fieldName is written into the SQL text itself rather
        /// than bound as a parameter; the callers here pass the fixed names GroupName, MachineName
        /// and Username.
        /// </summary>
        private string[] AggregatedData(string fieldName)
        {
            string query = string.Format("SELECT DISTINCT {1} FROM {0}ConnectionLog2", _connectionDataSource.SQLTablePrefix, fieldName);

            var parameters = new List<IDbDataParameter>();
            // The SELECT has no WHERE yet, so the repository test is added as the first condition.
            query = AddRepositoryCondition(query, parameters, true);

            return _connectionDataSource.GetDataStrings(query, parameters.ToArray());
        }
    }
}

/*
 * Records and reads connection activity, history versions and server log entries in a SQLite
 * database that is reached through the parent data source. Reads build parameterized SQL, run it
 * through the parent's GetData, ExecuteScalar or GetDataStrings, and turn the rows into entities
 * with LogConverterHelper or ToLogMessageEntities. Most reads return an empty array when offline
 * or when the query fails. Every insert uses one shared 29-column INSERT and differs only in the
 * values it fills. A connection-opened row is keyed by the caller's ResultID so that
 * LogConnectionClosed can later update that same row, and history deletes remove
 * ConnectionHistoryData rows before the ConnectionHistory rows that point at them, inside one
 * transaction.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Data.SQLite;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// SQLite flavour of the database log sub data source; it holds no state of its own and does
    /// all database work through the parent cast to SQLiteConnectionDataSource.
    /// </summary>
    public class SQLiteLogSubDataSource : DatabaseLogSubDataSource
    {
        /// <summary>
        /// Shared by every InsertLog overload. The values use anonymous '?' placeholders, which
        /// bind by position, so each parameter array must list its values in exactly this column
        /// order. The names given to CreateParameter make the arrays easier to read but do not
        /// decide where a value lands, so reordering an array moves values into the wrong columns.
        /// </summary>
        const string InsertLogScript = @"INSERT INTO ConnectionLog (
            [ID]
           ,[Username]
           ,[MachineName]
           ,[Message]
           ,[MessageType]
           ,[ConnectionName]
           ,[ConnectionTypeName]
           ,[ConnectionID]
           ,[ConnectionUserName]
           ,[StartDateTime]
           ,[EndDateTime]
           ,[StartDateTimeUTC]
           ,[EndDateTimeUTC]
           ,[GroupName]
           ,[Comment]
           ,[LoggedUserName]
           ,[Prompt]
           ,[TicketNumber]
           ,[SecurityGroup]
           ,[Cost]
           ,[Data]
           ,[UserInfoID]
           ,[SupportClose]
           ,[CloseMode]
           ,[OpenMode]
           ,[HostName]
           ,[Application]
           ,[Version]
           ,[IsEmbedded]
)
 VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";

        public SQLiteLogSubDataSource()
        {
        }

        /// <summary>
        /// Logging through this source is offered only when RegistrationManager reports the
        /// enterprise edition; the two version-history flags below follow the same rule.
        /// </summary>
        public override bool IsSupported
        {
            get { return Managers.RegistrationManager.IsEnterpriseEdition; }
        }

        public override bool IsVersionHistoryDeleteSupported
        {
            get { return Managers.RegistrationManager.IsEnterpriseEdition; }
        }

        public override bool IsVersionHistorySupported
        {
            get { return Managers.RegistrationManager.IsEnterpriseEdition; }
        }

        /// <summary>
        /// Resolves the parent on every access. The 'as' cast yields null when the parent is some
        /// other data source type, and every member that touches DataSource would then throw a
        /// NullReferenceException.
        /// </summary>
        protected SQLiteConnectionDataSource DataSource
        {
            get { return this.Parent as SQLiteConnectionDataSource; }
        }

        /// <summary>
        /// Purges history of every security group older than the date; see DeleteEntryHistoryImpl.
        /// DeleteHistory(DateTime) is the variant that only purges the 'Deleted' group.
        /// </summary>
        public override void DeleteEntryHistory(DateTime date)
        {
            this.DeleteEntryHistoryImpl(date);
        }

        /// <summary>
        /// With no arguments DeleteHistoryImpl purges every history row in the 'Deleted' security
        /// group, together with the data rows they reference.
        /// </summary>
        public override void DeleteHistory()
        {
            this.DeleteHistoryImpl();
        }

        public override void DeleteHistory(Guid connectionID)
        {
            this.DeleteHistoryImpl(connectionID);
        }

        /// <summary>
        /// The named argument skips connectionID and historyID, which stay null. DeleteHistoryImpl
        /// then limits the purge to 'Deleted' rows dated on or before the given date.
        /// </summary>
        public override void DeleteHistory(DateTime date)
        {
            this.DeleteHistoryImpl(date: date);
        }

        public override void DeleteHistory(Guid connectionID, int historyID)
        {
            this.DeleteHistoryImpl(connectionID, historyID);
        }

        /// <summary>
        /// Returns the distinct group names held in the log for filter lists. Unlike the other
        /// reads it has no offline check and no exception handling, so failures reach the caller.
        /// </summary>
        public override string[] GetGroupNames()
        {
            return this.DataSource.GetDataStrings(QueryLogGroup);
        }

        /// <summary>
        /// Lists the history versions stored for one connection, newest first. HasHistory is 1 only
        /// when the row points at a data row, which lets callers know whether GetHistoryData can
        /// return content without loading it.
        /// </summary>
        public override ConnectionHistoryEntity[] GetHistory(Guid connectionID)
        {
            // Offline mode reads nothing and returns an empty array rather than null, so callers
            // can iterate the result without a check.
            if (OfflineManager.IsOffline) return new ConnectionHistoryEntity[] { };
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(this.DataSource.CreateParameter("@ConnectionID", connectionID));
            try
            {
                // The HistoryData column itself is not selected, only the computed flag, which
                // keeps the possibly large stored content out of the listing.
                return LogConverterHelper.ToConnectionHistoryEntities(this.DataSource.GetData(@"SELECT [ID], [Username], [MachineName], [DateTime], [UTCDateTime], [GroupName], [ConnectionName], [ConnectionTypeName], [ConnectionHost], [ConnectionUserName], (CASE WHEN HistoryData IS NULL THEN 0 ELSE 1 END) AS HasHistory FROM ConnectionHistory WHERE ConnectionID=@ConnectionID ORDER BY DateTime DESC", parameters.ToArray()));
            }
            catch (Exception e)
            {
                // A failed query is logged visibly and turned into an empty list, so callers
                // cannot tell a failure apart from a connection that has no history.
                LogManager.LogError(e);
                return new ConnectionHistoryEntity[] { };
            }
        }

        /// <summary>
        /// Fetches the stored content of one history version and decrypts it. It returns null when
        /// offline, when no content is stored, or when either the query or the decryption fails.
        /// </summary>
        public override string GetHistoryData(Guid connectionID, int historyID)
        {
            if (OfflineManager.IsOffline) return null;
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(this.DataSource.CreateParameter("@HistoryID", historyID));
            parameters.Add(this.DataSource.CreateParameter("@ConnectionID", connectionID));
            try
            {
                // Both the ID and the ConnectionID must match, so a history ID that belongs to
                // another connection yields no row and the method returns null.
                string data = this.DataSource.ExecuteScalar<string>("SELECT HistoryData FROM ConnectionHistory WHERE ID=@HistoryID AND ConnectionID=@ConnectionID", parameters.ToArray());
                // Null and empty are both treated as "no content" so that the decryption is never
                // given an empty payload.
                if (string.IsNullOrEmpty(data))
                {
                    return null;
                }
                // Decryption is keyed by the parent data source and the connection ID, so the
                // content can only be read back in the context of the connection it was saved for.
                return SecurityProviderManager.Provider.Decrypt(this.Parent, connectionID, data);
            }
            catch (Exception e)
            {
                // This read logs silently, unlike GetHistory, so a failed decryption returns null
                // without telling the user.
                LogManager.LogSilentError(e);
                return null;
            }
        }

        /// <summary>
        /// Lists the history versions whose security group is the literal 'Deleted', newest first.
        /// These are the same rows that DeleteHistory() and DeleteHistory(DateTime) purge.
        /// </summary>
        public override ConnectionHistoryEntity[] GetHistoryDeleted()
        {
            if (OfflineManager.IsOffline) return new ConnectionHistoryEntity[] { };
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            // The group name is passed as a parameter here, while the delete methods put 'Deleted'
            // into the SQL text; both spellings must stay identical.
            parameters.Add(this.DataSource.CreateParameter("@SecurityGroup", "Deleted"));
            try
            {
                return LogConverterHelper.ToConnectionHistoryEntities(this.DataSource.GetData(@"SELECT ID, Username, MachineName, DateTime, UTCDateTime, GroupName, ConnectionName, ConnectionTypeName, ConnectionHost, ConnectionUserName, (CASE WHEN HistoryData IS NULL THEN 0 ELSE 1 END) AS HasHistory FROM ConnectionHistory WHERE SecurityGroup=@SecurityGroup ORDER BY DateTime DESC", parameters.ToArray()));
            }
            catch (Exception e)
            {
                LogManager.LogError(e);
                return new ConnectionHistoryEntity[] { };
            }
        }

        /// <summary>
        /// Builds a WHERE clause from whichever LogFilter fields are set and returns the matching
        /// log rows. Exact-match fields use '=', free-text fields use LIKE on an escaped value, and
        /// date fields use strict comparisons.
        /// </summary>
        public override ConnectionLogEntity[] GetLog(LogFilter filter)
        {
            // Offline mode short-circuits before any parameter is built.
            if (OfflineManager.IsOffline) return new ConnectionLogEntity[] { };
            List<string> filters = new List<string>();
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            // Each set field adds one predicate string and one parameter with the same name, so
            // the filters and parameters lists grow in step.
            if (filter.ConnectionID.HasValue)
            {
                filters.Add("ConnectionID=@ConnectionID");
                parameters.Add(this.DataSource.CreateParameter("@ConnectionID", filter.ConnectionID.Value));
            }

            if (filter.StartDate.HasValue)
            {
                // Both bounds are strict: a row whose StartDateTime equals StartDate is excluded,
                // and likewise for EndDate. Rows with a null EndDateTime, such as connections
                // still open, never satisfy the EndDate predicate.
                filters.Add("StartDateTime>@StartDate");
                parameters.Add(this.DataSource.CreateParameter("@StartDate", filter.StartDate.Value));
            }

            if (filter.EndDate.HasValue)
            {
                filters.Add("EndDateTime<@EndDate");
                parameters.Add(this.DataSource.CreateParameter("@EndDate", filter.EndDate.Value));
            }

            if (filter.StartDateUTC.HasValue)
            {
                filters.Add("StartDateTimeUTC>@StartDateUTC");
                parameters.Add(this.DataSource.CreateParameter("@StartDateUTC", filter.StartDateUTC.Value));
            }

            if (filter.EndDateUTC.HasValue)
            {
                filters.Add("EndDateTimeUTC<@EndDateUTC");
                parameters.Add(this.DataSource.CreateParameter("@EndDateUTC", filter.EndDateUTC.Value));
            }

            // String filters are skipped when null or empty, so an empty text box does not
            // restrict the results.
            if (!String.IsNullOrEmpty(filter.UserName))
            {
                filters.Add("Username=@UserName");
                parameters.Add(this.DataSource.CreateParameter("@UserName", filter.UserName));
            }

            if (!String.IsNullOrEmpty(filter.MachineName))
            {
                filters.Add("MachineName=@MachineName");
                parameters.Add(this.DataSource.CreateParameter("@MachineName", filter.MachineName));
            }

            if (!String.IsNullOrEmpty(filter.ConnectionName))
            {
                filters.Add("ConnectionName=@ConnectionName");
                parameters.Add(this.DataSource.CreateParameter("@ConnectionName", filter.ConnectionName));
            }

            if (!String.IsNullOrEmpty(filter.LoggedUserName))
            {
                filters.Add("LoggedUserName=@LoggedUserName");
                parameters.Add(this.DataSource.CreateParameter("@LoggedUserName", filter.LoggedUserName));
            }

            if (!String.IsNullOrEmpty(filter.GroupName))
            {
                // The LIKE fields pass their value through LikeEscapeString with both flags set
                // before binding; the matching rules come from that helper.
                filters.Add("GroupName LIKE @GroupName");
                parameters.Add(this.DataSource.CreateParameter("@GroupName", LikeEscapeString(filter.GroupName, true, true)));
            }

            if (!String.IsNullOrEmpty(filter.Message))
            {
                filters.Add("Message LIKE @Message");
                parameters.Add(this.DataSource.CreateParameter("@Message", LikeEscapeString(filter.Message, true, true)));
            }

            if (!string.IsNullOrEmpty(filter.Comment))
            {
                filters.Add("Comment LIKE @Comment");
                parameters.Add(this.DataSource.CreateParameter("@Comment", LikeEscapeString(filter.Comment, true, true)));
            }

            if (!String.IsNullOrEmpty(filter.Prompt))
            {
                filters.Add("Prompt LIKE @Prompt");
                parameters.Add(this.DataSource.CreateParameter("@Prompt", LikeEscapeString(filter.Prompt, true, true)));
            }

            if (!String.IsNullOrEmpty(filter.ClosePrompt))
            {
                filters.Add("ClosePrompt LIKE @ClosePrompt");
                parameters.Add(this.DataSource.CreateParameter("@ClosePrompt", LikeEscapeString(filter.ClosePrompt, true, true)));
            }

            try
            {
                // A filter with no fields set returns an empty result instead of the whole table,
                // so a caller must set at least one field to see any rows.
                if (filters.Count == 0)
                {
                    return new ConnectionLogEntity[] { };
                }
                // QueryLogConnection is a format string whose {0} receives the predicate text
                // produced by BuildPredicates from the collected conditions.
                return LogConverterHelper.ToConnectionLogEntities(this.DataSource.GetData(string.Format(QueryLogConnection, DatabaseConnectionDataSource.BuildPredicates(filters)), parameters.ToArray()));
            }
            catch (Exception e)
            {
                LogManager.LogError(e);
                return new ConnectionLogEntity[] { };
            }
        }

        /// <summary>
        /// Distinct machine names for filter lists; like GetGroupNames it has no offline check or
        /// exception handling.
        /// </summary>
        public override string[] GetMachineNames()
        {
            return this.DataSource.GetDataStrings(QueryLogMachine);
        }

        /// <summary>
        /// Finds the most recent still-closable open entry for one connection within roughly the
        /// last week. The result holds at most one row because of LIMIT 1 after sorting by
        /// StartDateTime descending.
        /// </summary>
        public override ConnectionLogEntity[] GetOpenedConnectionInfo(Guid connectionID)
        {
            if (OfflineManager.IsOffline) return new ConnectionLogEntity[] { };
            // The lower bound is the start of the day seven days ago, so the window covers seven
            // full days plus today up to now.
            IDbDataParameter[] parameters = new IDbDataParameter[]
            {
                this.DataSource.CreateParameter("@Message", ConnectionLogMessage.ConnectionOpened),
                this.DataSource.CreateParameter("@ConnectionID", connectionID),
                this.DataSource.CreateParameter("@StartDate", DateUtils.GetStartOfDay(DateTime.Now.AddDays(-7))),
            };
            try
            {
                // SupportClose = 1 keeps only opens that were logged as closable, which in this
                // file only the LogConnectionOpenedInfo overload can set.
                return LogConverterHelper.ToConnectionLogEntities(this.DataSource.GetData(@"SELECT ID, Username, MachineName, Message, MessageType, ConnectionName, ConnectionTypeName, ConnectionID, ConnectionUserName, StartDateTime, EndDateTime, StartDateTimeUTC, EndDateTimeUTC, GroupName, Comment, LoggedUserName, Prompt, TicketNumber, SecurityGroup, Cost, Data, UserInfoID, SupportClose, CloseMode, OpenMode, IsEmbedded FROM ConnectionLog WHERE MessageType=@Message AND StartDateTime >= @StartDate AND ConnectionID=@ConnectionID AND SupportClose = 1 ORDER BY StartDateTime DESC LIMIT 1", parameters));
            }
            catch (Exception e)
            {
                LogManager.LogError(e);
                return new ConnectionLogEntity[] { };
            }
        }

        /// <summary>
        /// Lists closable open entries for every connection started since the start of the day
        /// seven days ago, at most 400 rows and in no defined order.
        /// </summary>
        public override ConnectionLogEntity[] GetOpenedConnections()
        {
            if (OfflineManager.IsOffline) return new ConnectionLogEntity[] { };
            IDbDataParameter[] parameters = new IDbDataParameter[]
            {
                this.DataSource.CreateParameter("@Message", ConnectionLogMessage.ConnectionOpened),
                this.DataSource.CreateParameter("@StartDate", DateUtils.GetStartOfDay(DateTime.Now.AddDays(-7))),
            };
            try
            {
                // With no ORDER BY, which 400 rows come back is up to SQLite when more than 400
                // entries match.
                return LogConverterHelper.ToConnectionLogEntities(this.DataSource.GetData(@"SELECT ID, Username, MachineName, Message, MessageType, ConnectionName, ConnectionTypeName, ConnectionID, ConnectionUserName, StartDateTime, EndDateTime, StartDateTimeUTC, EndDateTimeUTC, GroupName, Comment, LoggedUserName, Prompt, TicketNumber, SecurityGroup, Cost, Data, UserInfoID, SupportClose, CloseMode, OpenMode, IsEmbedded FROM ConnectionLog WHERE MessageType=@Message AND StartDateTime >= @StartDate AND SupportClose = 1 LIMIT 400", parameters));
            }
            catch (Exception e)
            {
                LogManager.LogError(e);
                // On failure this method returns null rather than an empty array, so callers must
                // check for null.
                return null;
            }
        }

        /// <summary>
        /// Queries the ServerLogs table with optional category, type, user name, text and date
        /// filters. It has no offline check and no exception handling, so database errors reach the
        /// caller.
        /// </summary>
        public override LogMessageEntity[] GetServerLogs(LogServerFilter filter)
        {
            // A null filter yields an empty array instead of every server log entry.
            if (filter == null) return new LogMessageEntity[] { };
            List<string> filters = new List<string>();
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            if (filter.Category.HasValue)
            {
                filters.Add("Category=@Category");
                var p = this.DataSource.CreateParameter("@Category", SqlDbType.Int);
                p.Value = filter.Category.Value;
                parameters.Add(p);
            }

            if (filter.MessageType.HasValue)
            {
                filters.Add("Type=@Type");
                var p = this.DataSource.CreateParameter("@Type", SqlDbType.Int);
                p.Value = filter.MessageType.Value;
                parameters.Add(p);
            }

            if (!String.IsNullOrEmpty(filter.UserName))
            {
                filters.Add("UserName LIKE @UserName");
                var p = this.DataSource.CreateParameter("@UserName", SqlDbType.NVarChar);
                string userName = filter.UserName;
                // A value without any '%' is wrapped on both sides for a contains match, so
                // "admin" becomes "%admin%". A value that already has a '%' anywhere, such as
                // "ad%", is used exactly as typed, which lets callers write their own pattern. The
                // inner StartsWith and EndsWith checks always pass here because the value has no
                // '%'.
                if (!userName.Contains("%"))
                {
                    if (!userName.StartsWith("%"))
                        userName = "%" + userName;

                    if (!userName.EndsWith("%"))
                        userName = userName + "%";
                }
                p.Value = userName;
                parameters.Add(p);
            }

            if (!String.IsNullOrEmpty(filter.Text))
            {
                filters.Add("Text LIKE @Text");
                var p = this.DataSource.CreateParameter("@Text", SqlDbType.NVarChar);
                string text = filter.Text;
                // Same wrapping rule as for the user name: "timeout" becomes "%timeout%", while
                // "%timeout" is kept as typed.
                if (!text.Contains("%"))
                {
                    if (!text.StartsWith("%"))
                        text = "%" + text;

                    if (!text.EndsWith("%"))
                        text = text + "%";
                }
                p.Value = text;
                parameters.Add(p);
            }

            // The four date cases give four predicate shapes: both bounds, only a lower bound,
            // only an upper bound, or no date predicate at all.
            if (filter.FromDate.HasValue)
            {
                if (filter.ToDate.HasValue)
                {
                    filters.Add("Date>=@FromDate AND Date<=@ToDate");
                    var p = this.DataSource.CreateParameter("@FromDate", SqlDbType.DateTime);
                    p.Value = filter.FromDate.Value;
                    parameters.Add(p);

                    p = this.DataSource.CreateParameter("@ToDate", SqlDbType.DateTime);
                    // The upper bound is moved to the last millisecond of that day, so a ToDate at
                    // midnight includes entries up to 23:59:59.999 of the same day. A ToDate that
                    // carries a time of day is pushed a full day past that time.
                    p.Value = filter.ToDate.Value.AddDays(1).AddMilliseconds(-1);
                    parameters.Add(p);
                }
                else
                {
                    filters.Add("Date>=@FromDate");
                    var p = this.DataSource.CreateParameter("@FromDate", SqlDbType.DateTime);
                    p.Value = filter.FromDate.Value;
                    parameters.Add(p);
                }
            }
            else if (filter.ToDate.HasValue)
            {
                // The same end-of-day adjustment applies when only ToDate is set.
                filters.Add("Date<=@ToDate");
                var p = this.DataSource.CreateParameter("@ToDate", SqlDbType.DateTime);
                p.Value = filter.ToDate.Value.AddDays(1).AddMilliseconds(-1);
                parameters.Add(p);
            }

            // Without filters the whole ServerLogs table is returned, unordered.
            string sql = @"SELECT Date, UserName, AppVersion, Category, Type, Text FROM ServerLogs";
            if (filters.Count > 0)
            {
                // Aggregate throws on an empty sequence, which is why it only runs when at least
                // one filter exists. Two filters, for example, give " WHERE Category=@Category AND
                // Type=@Type".
                sql += string.Format(" WHERE {0}", filters.Aggregate((c, n) => c + " AND " + n));
            }

            // The parameter names match the predicate text placeholders one for one, because each
            // branch above added both together.
            return ToLogMessageEntities(this.DataSource.GetData(sql, parameters.ToArray()));
        }

        /// <summary>
        /// Distinct user names for filter lists; no offline check or exception handling.
        /// </summary>
        public override string[] GetUserNames()
        {
            return this.DataSource.GetDataStrings(QueryLogUsername);
        }

        /// <summary>
        /// Completes the open entry written by InsertLog(LogConnectionOpenedInfo). The row is found
        /// by the same ResultID, and its end times, close details, prompt and active time are
        /// filled in.
        /// </summary>
        public override void LogConnectionClosed(LogConnectionClosedInfo info)
        {
            if (OfflineManager.IsOffline) return;
            if (info == null) return;

            // DBNull, not null, is used so that the columns are written as SQL NULL when the close
            // mode is Unknown.
            object closeMode = DBNull.Value;
            object user = DBNull.Value;

            // The close-mode date and user are only recorded for a known close mode; for Unknown
            // both columns are set to NULL.
            if (info.CloseMode != LogConnectionClosedMode.Unknown)
            {
                closeMode = info.StartDateTime;
                user = SecurityManager.CurrentWindowsUserName;
            }

            // These are named parameters in an UPDATE, so unlike the insert arrays their order
            // here does not matter. The ID is converted with new Guid before the try block, so a
            // conversion failure is not covered by the HandleException logic below.
            IDbDataParameter[] parameters = new IDbDataParameter[]
            {
                this.DataSource.CreateParameter("@EndDateTime", info.EndDateTime),
                this.DataSource.CreateParameter("@EndDateTimeUTC", info.EndDateTimeUtc),
                this.DataSource.CreateParameter("@CloseModeDate", closeMode),
                this.DataSource.CreateParameter("@CloseModeUser", user),
                this.DataSource.CreateParameter("@CloseMode", info.CloseMode),
                this.DataSource.CreateParameter("@ClosePrompt", info.ClosePrompt),
                this.DataSource.CreateParameter("@Cost", info.ActiveTime),
                this.DataSource.CreateParameter("@ID", new Guid(info.ResultID)),
            };
            try
            {
                // Matches on ID only, so a ResultID with no open row updates nothing and raises no
                // error.
                this.DataSource.ExecuteNonQuery(@"UPDATE ConnectionLog SET EndDateTime=@EndDateTime,EndDateTimeUTC=@EndDateTimeUTC,CloseModeDate=@CloseModeDate,CloseModeUser=@CloseModeUser,CloseMode=@CloseMode,ClosePrompt=@ClosePrompt,Cost=@Cost WHERE ID=@ID", parameters);
            }
            catch (Exception e)
            {
                // HandleException only decides whether the error is logged silently first. The
                // exception is always rethrown, so callers must catch it themselves.
                if (info.HandleException)
                {
                    LogManager.LogSilentError(e);
                }
                throw;
            }
        }

        /// <summary>
        /// Saves the user-editable fields of an existing log row: status, comment and close prompt.
        /// It does nothing when offline or when the entity is null.
        /// </summary>
        public override void UpdateLog(ConnectionLogEntity connectionLog)
        {
            if (OfflineManager.IsOffline) return;
            if (connectionLog == null) return;

            IDbDataParameter[] parameters = new IDbDataParameter[]
            {
                this.DataSource.CreateParameter("@Status", connectionLog.Status),
                this.DataSource.CreateParameter("@Comment", connectionLog.Comment),
                this.DataSource.CreateParameter("@ClosePrompt", connectionLog.ClosePrompt),
                this.DataSource.CreateParameter("@ID", connectionLog.ID),
            };
            try
            {
                // The row is matched by the entity ID. Zero matched rows is not treated as an
                // error.
                int rows = this.DataSource.ExecuteNonQuery(@"UPDATE ConnectionLog SET Status=@Status,Comment=@Comment,ClosePrompt=@ClosePrompt WHERE ID=@ID", parameters);
            }
            catch (Exception e)
            {
                // Failures are logged silently and swallowed, so a caller cannot tell whether the
                // update was stored.
                LogManager.LogSilentError(e);
            }
        }

        /// <summary>
        /// Purges history of every security group dated on or before the given date, removing the
        /// data rows first and then the history rows, in one transaction on its own connection.
        /// </summary>
        void DeleteEntryHistoryImpl(DateTime? date = null)
        {
            if (OfflineManager.IsOffline) return;
            // Without a date nothing is deleted; the optional parameter gives no "delete all"
            // default.
            if (!date.HasValue) return;
            // The connection is disposed by the using block whatever the outcome, after a commit
            // or a rollback.
            using (var connection = this.DataSource.CreateDbConnection())
            {
                connection.Open();
                var transaction = connection.BeginTransaction();
                try
                {
                    // Must run before the ConnectionHistory delete because its subquery reads
                    // HistoryData from those rows; in the reverse order it would find no rows and
                    // leave the data rows behind. A row matches when either its local or its UTC
                    // timestamp is on or before the date.
                    var rows2 = this.DataSource.ExecuteNonQuery("DELETE FROM ConnectionHistoryData WHERE ID IN (SELECT HistoryData FROM ConnectionHistory WHERE DateTime <= @Date OR UTCDateTime <= @Date)", transaction,
                        new IDbDataParameter[] { this.DataSource.CreateParameter("@Date", date.Value) });

                    // A new parameter object is built for this command rather than reusing the
                    // previous one, and the predicate matches the one used for the data rows
                    // above.
                    int rows = this.DataSource.ExecuteNonQuery("DELETE FROM ConnectionHistory WHERE DateTime <= @Date OR UTCDateTime <= @Date", transaction,
                        new IDbDataParameter[] { this.DataSource.CreateParameter("@Date", date.Value) });

                    transaction.Commit();
                }
                catch (Exception exception)
                {
                    // On any failure both deletes are rolled back and the exception is only
                    // written at debug level, so the caller sees no error.
                    this.DataSource.Rollback(transaction);
                    LogManager.LogDebug(exception);
                }
            }
        }

        /// <summary>
        /// Shared worker for the DeleteHistory overloads. It builds one DELETE on ConnectionHistory
        /// from the given arguments, first deletes the ConnectionHistoryData rows the same
        /// predicate selects, then deletes the history rows and commits.
        /// </summary>
        void DeleteHistoryImpl(Guid? connectionID = null, int? historyID = null, DateTime? date = null)
        {
            if (OfflineManager.IsOffline) return;
            using (var connection = this.DataSource.CreateDbConnection())
            {
                connection.Open();
                var transaction = connection.BeginTransaction();
                try
                {
                    List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                    // The statement prefix is later stripped by its exact length to reuse the
                    // WHERE part in a subquery, so this text and the literal on the final data
                    // delete must stay identical.
                    string sql = "DELETE FROM ConnectionHistory";
                    string condition = " WHERE ";
                    
                    // The condition variable holds " WHERE " until the first predicate is added
                    // and " AND " afterwards, so each later predicate joins correctly.
                    if (!connectionID.HasValue)
                    {
                        // With no arguments at all the target is the 'Deleted' security group, so
                        // the purge never reaches live history.
                        if (!historyID.HasValue && !date.HasValue)
                        {
                            sql += condition;
                            sql += "SecurityGroup = 'Deleted'";
                            condition = " AND ";

                            try
                            {
                                // Deletes the data rows of the 'Deleted' group ahead of the main
                                // statement. A failure here is logged and swallowed so the history
                                // delete still goes ahead.
                                int rows = this.DataSource.ExecuteNonQuery("DELETE FROM ConnectionHistoryData WHERE ID IN (SELECT HistoryData FROM ConnectionHistory WHERE SecurityGroup = 'Deleted')", transaction);
                            }
                            catch (Exception exception)
                            {
                                LogManager.LogSilentError(exception);
                            }
                        }
                    }

                    // A connection ID restricts the purge to that connection. No security-group
                    // predicate is added in this case, so history in any group is removed.
                    if (connectionID.HasValue)
                    {
                        sql += condition;
                        sql += "ConnectionID=@ConnectionID";
                        condition = " AND ";
                        parameters.Add(this.DataSource.CreateParameter("@ConnectionID", connectionID.Value));
                    }

                    // The history ID predicate does not switch condition to " AND ". In the
                    // shipped overloads historyID always comes with a connection ID and never with
                    // a date, so "ConnectionID=@ConnectionID AND ID=@HistoryID" is the only shape
                    // produced.
                    if (historyID.HasValue)
                    {
                        sql += condition;
                        sql += "ID=@HistoryID";
                        parameters.Add(this.DataSource.CreateParameter("@HistoryID", historyID.Value));
                    }

                    // For DeleteHistory(date) the final statement becomes "DELETE FROM
                    // ConnectionHistory WHERE SecurityGroup = 'Deleted' AND (DateTime <= @Date OR
                    // UTCDateTime <= @Date)".
                    if (date.HasValue)
                    {
                        // Without a connection ID the date purge is confined to the 'Deleted'
                        // group, mirroring the no-argument case.
                        if (!connectionID.HasValue)
                        {
                            sql += condition;
                            sql += "SecurityGroup = 'Deleted'";
                            condition = " AND ";
                            try
                            {
                                // Deletes the matching data rows early, using the same group and
                                // date predicate as the main statement; a failure is logged and
                                // swallowed.
                                int rows = this.DataSource.ExecuteNonQuery("DELETE FROM ConnectionHistoryData WHERE ID IN (SELECT HistoryData FROM ConnectionHistory WHERE SecurityGroup = 'Deleted' AND (DateTime <= @Date OR UTCDateTime <= @Date))", transaction, new IDbDataParameter[] { this.DataSource.CreateParameter("@Date", date.Value) });
                            }
                            catch (Exception exception)
                            {
                                LogManager.LogSilentError(exception);
                            }
                        }
                        // The two timestamps are OR'ed, so a row is purged when either its local
                        // or its UTC time is on or before the date.
                        sql += condition;
                        sql += "(DateTime <= @Date OR UTCDateTime <= @Date)";
                        parameters.Add(this.DataSource.CreateParameter("@Date", date.Value));
                    }

                    // This block always runs, even when an earlier step already removed the same
                    // data rows. In that case the repeated data delete simply matches nothing.
                    try
                    {
                        // Reuses the WHERE text by cutting the prefix off the built statement. For
                        // example "DELETE FROM ConnectionHistory WHERE ConnectionID=@ConnectionID"
                        // yields "DELETE FROM ConnectionHistoryData WHERE ID IN (SELECT
                        // HistoryData FROM ConnectionHistory WHERE ConnectionID=@ConnectionID)".
                        // Parameters are rebuilt from name and value so that this command and the
                        // next do not share parameter instances.
                        var rows = this.DataSource.ExecuteNonQuery("DELETE FROM ConnectionHistoryData WHERE ID IN (SELECT HistoryData FROM ConnectionHistory" + sql.Substring("DELETE FROM ConnectionHistory".Length) + ")", transaction, parameters.Select(p => this.DataSource.CreateParameter(p.ParameterName, p.Value)).ToArray());
                        // Runs after the data delete because the subquery above depends on these
                        // rows still existing.
                        rows = this.DataSource.ExecuteNonQuery(sql, transaction, parameters.ToArray());
                        transaction.Commit();
                    }
                    catch (Exception exception)
                    {
                        // A failure in either final delete is logged silently and Commit is
                        // skipped. The outer catch does not see this exception, so Rollback is not
                        // called for it.
                        LogManager.LogSilentError(exception);
                    }
                }
                catch
                {
                    // Reached only for failures raised outside the inner try blocks, such as while
                    // building parameters.
                    this.DataSource.Rollback(transaction);
                }
            }
        }

        /// <summary>
        /// Writes a generic log row for a connection event with the message type supplied by the
        /// caller. Prompt, ticket, cost, data, close and open mode and IsEmbedded stay NULL, and
        /// SupportClose is false, so GetOpenedConnections never returns these rows.
        /// </summary>
        protected override void InsertLog(LogConnectionInfo info, ConnectionLogMessage connectionLogMessage)
        {
            if (OfflineManager.IsOffline) return;
            if (info == null) return;
            var connection = info.Connection;
            // The security group comes from the connection, which is dereferenced without a null
            // check here and below.
            object securityGroup = GetSecurityGroup(connection);
            // The order must follow the column list of InsertLogScript, because binding is
            // positional. Each row gets a fresh Guid, so nothing can update it later by a
            // caller-known ID.
            IDbDataParameter[] parameters = new IDbDataParameter[]
            {
                this.DataSource.CreateParameter("@ID", Guid.NewGuid()), //ID
                this.DataSource.CreateParameter("@Username", ToDBString(SecurityManager.CurrentWindowsUserName)), //Username
                this.DataSource.CreateParameter("@MachineName", ToDBString(Environment.MachineName)), //MachineName
                this.DataSource.CreateParameter("@Message", ToDBString(info.Message)), //Message
                this.DataSource.CreateParameter("@MessageType", connectionLogMessage), //MessageType
                this.DataSource.CreateParameter("@ConnectionName", ToDBString(GetConnectionName(connection))), //ConnectionName
                this.DataSource.CreateParameter("@ConnectionTypeName", ToDBString(connection.ConnectionTypeName)), //ConnectionTypeName
                this.DataSource.CreateParameter("@ConnectionID", connection.ID), //ConnectionID´
                this.DataSource.CreateParameter("@ConnectionUserName", ToDBString(ConnectionTypeManager.GetHostUserName(info.Connection, false))), //ConnectionUserName
                this.DataSource.CreateParameter("@StartDateTime", info.StartDateTime), //StartDateTime
                this.DataSource.CreateParameter("@EndDateTime", info.EndDateTime), //EndDateTime
                this.DataSource.CreateParameter("@StartDateTimeUTC", info.StartDateTimeUtc), //StartDateTimeUTC
                this.DataSource.CreateParameter("@EndDateTimeUTC", info.EndDateTimeUtc), //EndDateTimeUTC
                this.DataSource.CreateParameter("@GroupName", ToDBString(GetConnectionGroup(connection))), //GroupName
                this.DataSource.CreateParameter("@Comment", ToDBString(info.Comment)), //Comment
                this.DataSource.CreateParameter("@LoggedUserName", ToDBString(SecurityManager.CurrentLoggedUserName)), //LoggedUserName
                this.DataSource.CreateParameter("@Prompt", DBNull.Value), //Prompt
                this.DataSource.CreateParameter("@TicketNumber", DBNull.Value), //TicketNumber
                this.DataSource.CreateParameter("@SecurityGroup", securityGroup), //SecurityGroup
                this.DataSource.CreateParameter("@Cost", DBNull.Value), //Cost
                this.DataSource.CreateParameter("@Data", DBNull.Value), //Data
                this.DataSource.CreateParameter("@UserInfoID", ToDBString(SecurityManager.UserInfoID)), //UserInfoID
                this.DataSource.CreateParameter("@SupportClose", false), //SupportClose
                this.DataSource.CreateParameter("@CloseMode", DBNull.Value), //CloseMode
                this.DataSource.CreateParameter("@OpenMode", DBNull.Value), //OpenMode
                this.DataSource.CreateParameter("@HostName", connection.HostExpanded), //HostName
                this.DataSource.CreateParameter("@Application", ApplicationManager.ApplicationName), //Application
                this.DataSource.CreateParameter("@Version", ApplicationManager.Version), //Version
                this.DataSource.CreateParameter("@IsEmbedded", DBNull.Value), //IsEmbedded
            };

            try
            {
                // The affected-row count is not checked; success is taken as the absence of an
                // exception.
                var rows = this.DataSource.ExecuteNonQuery(InsertLogScript, parameters);
            }
            catch (Exception e)
            {
                // As with LogConnectionClosed, HandleException only controls silent logging and
                // the exception is always rethrown.
                if (info.HandleException)
                {
                    LogManager.LogSilentError(e);
                }
                throw;
            }
        }

        /// <summary>
        /// Records a VPN being closed. The message type is fixed to VpnClosed, and both start and
        /// end times are written from the info object in the same row.
        /// </summary>
        protected override void InsertLog(LogVPNClosedInfo info)
        {
            if (OfflineManager.IsOffline) return;
            if (info == null) return;
            var connection = info.Connection;
            object securityGroup = GetSecurityGroup(connection);
            // Same positional layout as the generic insert; apart from the message type, the
            // values match those of the generic connection insert.
            IDbDataParameter[] parameters = new IDbDataParameter[]
            {
                this.DataSource.CreateParameter("@ID", Guid.NewGuid()), //ID
                this.DataSource.CreateParameter("@Username", ToDBString(SecurityManager.CurrentWindowsUserName)), //Username
                this.DataSource.CreateParameter("@MachineName", ToDBString(Environment.MachineName)), //MachineName
                this.DataSource.CreateParameter("@Message", ToDBString(info.Message)), //Message
                this.DataSource.CreateParameter("@MessageType", ConnectionLogMessage.VpnClosed), //MessageType
                this.DataSource.CreateParameter("@ConnectionName", ToDBString(GetConnectionName(connection))), //ConnectionName
                this.DataSource.CreateParameter("@ConnectionTypeName", ToDBString(connection.ConnectionTypeName)), //ConnectionTypeName
                this.DataSource.CreateParameter("@ConnectionID", connection.ID), //ConnectionID´
                this.DataSource.CreateParameter("@ConnectionUserName", ToDBString(ConnectionTypeManager.GetHostUserName(info.Connection, false))), //ConnectionUserName
                this.DataSource.CreateParameter("@StartDateTime", info.StartDateTime), //StartDateTime
                this.DataSource.CreateParameter("@EndDateTime", info.EndDateTime), //EndDateTime
                this.DataSource.CreateParameter("@StartDateTimeUTC", info.StartDateTimeUtc), //StartDateTimeUTC
                this.DataSource.CreateParameter("@EndDateTimeUTC", info.EndDateTimeUtc), //EndDateTimeUTC
                this.DataSource.CreateParameter("@GroupName", ToDBString(GetConnectionGroup(connection))), //GroupName
                this.DataSource.CreateParameter("@Comment", ToDBString(info.Comment)), //Comment
                this.DataSource.CreateParameter("@LoggedUserName", ToDBString(SecurityManager.CurrentLoggedUserName)), //LoggedUserName
                this.DataSource.CreateParameter("@Prompt", DBNull.Value), //Prompt
                this.DataSource.CreateParameter("@TicketNumber", DBNull.Value), //TicketNumber
                this.DataSource.CreateParameter("@SecurityGroup", securityGroup), //SecurityGroup
                this.DataSource.CreateParameter("@Cost", DBNull.Value), //Cost
                this.DataSource.CreateParameter("@Data", DBNull.Value), //Data
                this.DataSource.CreateParameter("@UserInfoID", ToDBString(SecurityManager.UserInfoID)), //UserInfoID
                this.DataSource.CreateParameter("@SupportClose", false), //SupportClose
                this.DataSource.CreateParameter("@CloseMode", DBNull.Value), //CloseMode
                this.DataSource.CreateParameter("@OpenMode", DBNull.Value), //OpenMode
                this.DataSource.CreateParameter("@HostName", connection.HostExpanded), //HostName
                this.DataSource.CreateParameter("@Application", ApplicationManager.ApplicationName), //Application
                this.DataSource.CreateParameter("@Version", ApplicationManager.Version), //Version
                this.DataSource.CreateParameter("@IsEmbedded", DBNull.Value), //IsEmbedded
            };

            try
            {
                var rows = this.DataSource.ExecuteNonQuery(InsertLogScript, parameters);
            }
            catch (Exception e)
            {
                if (info.HandleException)
                {
                    LogManager.LogSilentError(e);
                }
                throw;
            }
        }

        /// <summary>
        /// Records a VPN being opened with type VpnOpened. End times stay NULL because the VPN is
        /// still open, and no later update of this row appears in this class.
        /// </summary>
        protected override void InsertLog(LogVPNOpenedInfo info)
        {
            if (OfflineManager.IsOffline) return;
            if (info == null) return;
            var connection = info.Connection;
            object securityGroup = GetSecurityGroup(connection);
            // Same positional layout; the EndDateTime and EndDateTimeUTC positions are explicitly
            // NULL.
            IDbDataParameter[] parameters = new IDbDataParameter[]
            {
                this.DataSource.CreateParameter("@ID", Guid.NewGuid()), //ID
                this.DataSource.CreateParameter("@Username", ToDBString(SecurityManager.CurrentWindowsUserName)), //Username
                this.DataSource.CreateParameter("@MachineName", ToDBString(Environment.MachineName)), //MachineName
                this.DataSource.CreateParameter("@Message", ToDBString(info.Message)), //Message
                this.DataSource.CreateParameter("@MessageType", ConnectionLogMessage.VpnOpened), //MessageType
                this.DataSource.CreateParameter("@ConnectionName", ToDBString(GetConnectionName(connection))), //ConnectionName
                this.DataSource.CreateParameter("@ConnectionTypeName", ToDBString(connection.ConnectionTypeName)), //ConnectionTypeName
                this.DataSource.CreateParameter("@ConnectionID", connection.ID), //ConnectionID´
                this.DataSource.CreateParameter("@ConnectionUserName", ToDBString(ConnectionTypeManager.GetHostUserName(info.Connection, false))), //ConnectionUserName
                this.DataSource.CreateParameter("@StartDateTime", info.StartDateTime), //StartDateTime
                this.DataSource.CreateParameter("@EndDateTime", DBNull.Value), //EndDateTime
                this.DataSource.CreateParameter("@StartDateTimeUTC", info.StartDateTimeUtc), //StartDateTimeUTC
                this.DataSource.CreateParameter("@EndDateTimeUTC", DBNull.Value), //EndDateTimeUTC
                this.DataSource.CreateParameter("@GroupName", ToDBString(GetConnectionGroup(connection))), //GroupName
                this.DataSource.CreateParameter("@Comment", ToDBString(info.Comment)), //Comment
                this.DataSource.CreateParameter("@LoggedUserName", ToDBString(SecurityManager.CurrentLoggedUserName)), //LoggedUserName
                this.DataSource.CreateParameter("@Prompt", DBNull.Value), //Prompt
                this.DataSource.CreateParameter("@TicketNumber", DBNull.Value), //TicketNumber
                this.DataSource.CreateParameter("@SecurityGroup", securityGroup), //SecurityGroup
                this.DataSource.CreateParameter("@Cost", DBNull.Value), //Cost
                this.DataSource.CreateParameter("@Data", DBNull.Value), //Data
                this.DataSource.CreateParameter("@UserInfoID", ToDBString(SecurityManager.UserInfoID)), //UserInfoID
                this.DataSource.CreateParameter("@SupportClose", false), //SupportClose
                this.DataSource.CreateParameter("@CloseMode", DBNull.Value), //CloseMode
                this.DataSource.CreateParameter("@OpenMode", DBNull.Value), //OpenMode
                this.DataSource.CreateParameter("@HostName", connection.HostExpanded), //HostName
                this.DataSource.CreateParameter("@Application", ApplicationManager.ApplicationName), //Application
                this.DataSource.CreateParameter("@Version", ApplicationManager.Version), //Version
                this.DataSource.CreateParameter("@IsEmbedded", DBNull.Value), //IsEmbedded
            };

            try
            {
                var rows = this.DataSource.ExecuteNonQuery(InsertLogScript, parameters);
            }
            catch (Exception e)
            {
                if (info.HandleException)
                {
                    LogManager.LogSilentError(e);
                }
                throw;
            }
        }

        /// <summary>
        /// Records a connection being opened. This is the only insert that uses a caller-supplied
        /// ID, that fills prompt, ticket number, open mode and IsEmbedded, and that can set
        /// SupportClose from the info object.
        /// </summary>
        protected override void InsertLog(LogConnectionOpenedInfo info)
        {
            if (OfflineManager.IsOffline) return;
            if (info == null) return;

            // Unlike the other connection inserts, a missing connection is checked and the call
            // returns without writing anything.
            if (info.Connection == null)
            {
                return;
            }
            
            var connection = info.Connection;
            object securityGroup = GetSecurityGroup(connection);
            // The ID is info.ResultID, the same value LogConnectionClosed later converts with new
            // Guid to find this row, so both calls must receive a matching ResultID.
            IDbDataParameter[] parameters = new IDbDataParameter[]
            {
                this.DataSource.CreateParameter("@ID", info.ResultID), //ID
                this.DataSource.CreateParameter("@Username", ToDBString(SecurityManager.CurrentWindowsUserName)), //Username
                this.DataSource.CreateParameter("@MachineName", ToDBString(Environment.MachineName)), //MachineName
                this.DataSource.CreateParameter("@Message", ToDBString(info.Message)), //Message
                this.DataSource.CreateParameter("@MessageType", ConnectionLogMessage.ConnectionOpened), //MessageType
                this.DataSource.CreateParameter("@ConnectionName", ToDBString(GetConnectionName(connection))), //ConnectionName
                this.DataSource.CreateParameter("@ConnectionTypeName", ToDBString(connection.ConnectionTypeName)), //ConnectionTypeName
                this.DataSource.CreateParameter("@ConnectionID", connection.ID), //ConnectionID´
                this.DataSource.CreateParameter("@ConnectionUserName", ToDBString(info.ConnectionUserName, 256)), //ConnectionUserName
                this.DataSource.CreateParameter("@StartDateTime", info.StartDateTime), //StartDateTime
                this.DataSource.CreateParameter("@EndDateTime", DBNull.Value), //EndDateTime
                this.DataSource.CreateParameter("@StartDateTimeUTC", info.StartDateTimeUtc), //StartDateTimeUTC
                this.DataSource.CreateParameter("@EndDateTimeUTC", DBNull.Value), //EndDateTimeUTC
                this.DataSource.CreateParameter("@GroupName", ToDBString(GetConnectionGroup(connection))), //GroupName
                this.DataSource.CreateParameter("@Comment", ToDBString(info.Comment)), //Comment
                this.DataSource.CreateParameter("@LoggedUserName", ToDBString(SecurityManager.CurrentLoggedUserName)), //LoggedUserName
                this.DataSource.CreateParameter("@Prompt", ToDBString(info.Prompt)), //Prompt
                this.DataSource.CreateParameter("@TicketNumber", ToDBString(info.TicketNumber)), //TicketNumber
                this.DataSource.CreateParameter("@SecurityGroup", securityGroup), //SecurityGroup
                this.DataSource.CreateParameter("@Cost", DBNull.Value), //Cost
                this.DataSource.CreateParameter("@Data", DBNull.Value), //Data
                this.DataSource.CreateParameter("@UserInfoID", ToDBString(SecurityManager.UserInfoID)), //UserInfoID
                this.DataSource.CreateParameter("@SupportClose", info.SupportClose), //SupportClose
                this.DataSource.CreateParameter("@CloseMode", DBNull.Value), //CloseMode
                this.DataSource.CreateParameter("@OpenMode", (int)info.OpenConnectionMode), //OpenMode
                this.DataSource.CreateParameter("@HostName", connection.HostExpanded), //HostName
                this.DataSource.CreateParameter("@Application", ApplicationManager.ApplicationName), //Application
                this.DataSource.CreateParameter("@Version", ApplicationManager.Version), //Version
                this.DataSource.CreateParameter("@IsEmbedded", info.IsEmbedded), //IsEmbedded
            };

            try
            {
                var rows = this.DataSource.ExecuteNonQuery(InsertLogScript, parameters);
            }
            catch (Exception e)
            {
                if (info.HandleException)
                {
                    LogManager.LogSilentError(e);
                }
                throw;
            }
        }

        /// <summary>
        /// Records an administration audit event that is not tied to a connection. Every
        /// connection-related column is NULL, and the message type comes from the info object.
        /// </summary>
        protected override void InsertLog(LogAdministrationAuditInfo info)
        {
            if (OfflineManager.IsOffline) return;

            if (info == null) return;

            // When the info carries a name, it is appended to the message in brackets; for
            // example, Message "Entry deleted" with Name "Srv1" is stored as "Entry deleted
            // [Srv1]".
            string connectionName = string.IsNullOrEmpty(info.Name) ? string.Empty : " [" + info.Name + "]";

            // The user and machine names are passed to ToDBString with a length of 256, and the
            // application and version with 100. Application is the client application value as
            // text rather than ApplicationManager.ApplicationName as used by the other inserts.
            IDbDataParameter[] parameters = new IDbDataParameter[]
            {
                this.DataSource.CreateParameter("@ID", Guid.NewGuid()), //ID
                this.DataSource.CreateParameter("@Username", ToDBString(SecurityManager.CurrentWindowsUserName, 256)), //Username
                this.DataSource.CreateParameter("@MachineName", ToDBString(Environment.MachineName, 256)), //MachineName
                this.DataSource.CreateParameter("@Message", ToDBString(info.Message + connectionName)), //Message
                this.DataSource.CreateParameter("@MessageType", info.LogMessage), //MessageType
                this.DataSource.CreateParameter("@ConnectionName", DBNull.Value), //ConnectionName
                this.DataSource.CreateParameter("@ConnectionTypeName", DBNull.Value), //ConnectionTypeName
                this.DataSource.CreateParameter("@ConnectionID", DBNull.Value), //ConnectionID´
                this.DataSource.CreateParameter("@ConnectionUserName", DBNull.Value), //ConnectionUserName
                this.DataSource.CreateParameter("@StartDateTime", info.StartDateTime), //StartDateTime
                this.DataSource.CreateParameter("@EndDateTime", DBNull.Value), //EndDateTime
                this.DataSource.CreateParameter("@StartDateTimeUTC", info.StartDateTimeUtc), //StartDateTimeUTC
                this.DataSource.CreateParameter("@EndDateTimeUTC", DBNull.Value), //EndDateTimeUTC
                this.DataSource.CreateParameter("@GroupName", DBNull.Value), //GroupName
                this.DataSource.CreateParameter("@Comment", ToDBString(info.Comment)), //Comment
                this.DataSource.CreateParameter("@LoggedUserName", ToDBString(SecurityManager.CurrentLoggedUserName, 256)), //LoggedUserName
                this.DataSource.CreateParameter("@Prompt", DBNull.Value), //Prompt
                this.DataSource.CreateParameter("@TicketNumber", DBNull.Value), //TicketNumber
                this.DataSource.CreateParameter("@SecurityGroup", DBNull.Value), //SecurityGroup
                this.DataSource.CreateParameter("@Cost", DBNull.Value), //Cost
                this.DataSource.CreateParameter("@Data", DBNull.Value), //Data
                this.DataSource.CreateParameter("@UserInfoID", ToDBString(SecurityManager.UserInfoID)), //UserInfoID
                this.DataSource.CreateParameter("@SupportClose", false), //SupportClose
                this.DataSource.CreateParameter("@CloseMode", DBNull.Value), //CloseMode
                this.DataSource.CreateParameter("@OpenMode", DBNull.Value), //OpenMode
                this.DataSource.CreateParameter("@HostName", DBNull.Value), //HostName
                this.DataSource.CreateParameter("@Application", ToDBString(ApplicationManager.Descriptor.ClientApplication.ToString(), 100)), //Application
                this.DataSource.CreateParameter("@Version", ToDBString(ApplicationManager.Version, 100)), //Version
                this.DataSource.CreateParameter("@IsEmbedded", DBNull.Value), //IsEmbedded
            };

            try
            {
                var rows = this.DataSource.ExecuteNonQuery(InsertLogScript, parameters);
            }
            catch (Exception e)
            {
                if (info.HandleException)
                {
                    LogManager.LogSilentError(e);
                }
                throw;
            }
        }

        /// <summary>
        /// Records the execution of a macro, script or tool against a connection with the message
        /// type ScriptExecution; end times stay NULL.
        /// </summary>
        protected override void InsertLog(LogMacroScriptToolExecutionInfo info)
        {
            if (OfflineManager.IsOffline) return;

            if (info == null) return;

            var connection = info.Connection;
            object securityGroup = GetSecurityGroup(connection);
            // Same positional layout as the generic insert; the connection is dereferenced without
            // a null check, as in the other connection-based inserts.
            IDbDataParameter[] parameters = new IDbDataParameter[]
            {
                this.DataSource.CreateParameter("@ID", Guid.NewGuid()), //ID
                this.DataSource.CreateParameter("@Username", ToDBString(SecurityManager.CurrentWindowsUserName)), //Username
                this.DataSource.CreateParameter("@MachineName", ToDBString(Environment.MachineName)), //MachineName
                this.DataSource.CreateParameter("@Message", ToDBString(info.Message)), //Message
                this.DataSource.CreateParameter("@MessageType", ConnectionLogMessage.ScriptExecution), //MessageType
                this.DataSource.CreateParameter("@ConnectionName", ToDBString(GetConnectionName(connection))), //ConnectionName
                this.DataSource.CreateParameter("@ConnectionTypeName", ToDBString(connection.ConnectionTypeName)), //ConnectionTypeName
                this.DataSource.CreateParameter("@ConnectionID", connection.ID), //ConnectionID´
                this.DataSource.CreateParameter("@ConnectionUserName", ToDBString(ConnectionTypeManager.GetHostUserName(info.Connection, false))), //ConnectionUserName
                this.DataSource.CreateParameter("@StartDateTime", info.StartDateTime), //StartDateTime
                this.DataSource.CreateParameter("@EndDateTime", DBNull.Value), //EndDateTime
                this.DataSource.CreateParameter("@StartDateTimeUTC", info.StartDateTimeUtc), //StartDateTimeUTC
                this.DataSource.CreateParameter("@EndDateTimeUTC", DBNull.Value), //EndDateTimeUTC
                this.DataSource.CreateParameter("@GroupName", ToDBString(GetConnectionGroup(connection))), //GroupName
                this.DataSource.CreateParameter("@Comment", ToDBString(info.Comment)), //Comment
                this.DataSource.CreateParameter("@LoggedUserName", ToDBString(SecurityManager.CurrentLoggedUserName)), //LoggedUserName
                this.DataSource.CreateParameter("@Prompt", DBNull.Value), //Prompt
                this.DataSource.CreateParameter("@TicketNumber", DBNull.Value), //TicketNumber
                this.DataSource.CreateParameter("@SecurityGroup", securityGroup), //SecurityGroup
                this.DataSource.CreateParameter("@Cost", DBNull.Value), //Cost
                this.DataSource.CreateParameter("@Data", DBNull.Value), //Data
                this.DataSource.CreateParameter("@UserInfoID", ToDBString(SecurityManager.UserInfoID)), //UserInfoID
                this.DataSource.CreateParameter("@SupportClose", false), //SupportClose
                this.DataSource.CreateParameter("@CloseMode", DBNull.Value), //CloseMode
                this.DataSource.CreateParameter("@OpenMode", DBNull.Value), //OpenMode
                this.DataSource.CreateParameter("@HostName", connection.HostExpanded), //HostName
                this.DataSource.CreateParameter("@Application", ApplicationManager.ApplicationName), //Application
                this.DataSource.CreateParameter("@Version", ApplicationManager.Version), //Version
                this.DataSource.CreateParameter("@IsEmbedded", DBNull.Value), //IsEmbedded
            };

            try
            {
                var rows = this.DataSource.ExecuteNonQuery(InsertLogScript, parameters);
            }
            catch (Exception e)
            {
                if (info.HandleException)
                {
                    LogManager.LogSilentError(e);
                }
                throw;
            }
        }
    }
}

/*
 * Keeps per-connection states (check-out, edit lock, closed) as rows of a ConnectionState table
 * reached through the parent DatabaseConnectionDataSource, whose SQLTablePrefix is put before
 * every table name. Every public method first checks IsSupported, the AllowConnectionStates
 * setting and offline mode, and returns false or null when any of them fails. CheckOut and
 * LockEdit insert new rows, MarkAsClosed rewrites rows in place, and CheckIn, ReleaseLockEdit and
 * MarkAsClosedRunnings remove rows through the shared DataSourceChangeState. The read methods skip
 * expired rows, using SQL fragments from the parent for the comparison operator, the UTC date and
 * date arithmetic.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business.Loger;
using Daldevel.RemoteDesktopManager.Business.Results;
using Daldevel.RemoteDesktopManager.Business.Settings;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// Stores connection states in a database. Every query and parameter goes through the parent
    /// data source obtained from Parent.
    /// </summary>
    public class DatabaseStateSubDataSource : StateSubDataSource
    {
        /// <summary>
        /// Re-reads Parent on every access. Because of the "as" cast it is null when the parent is
        /// not a DatabaseConnectionDataSource, and only DeleteAllStatesFromConnection and
        /// DataSourceChangeState test for that before using it.
        /// </summary>
        private DatabaseConnectionDataSource _databaseConnectionDataSource { get { return this.Parent as DatabaseConnectionDataSource; } }

        public DatabaseStateSubDataSource()
        {
        }

        /// <summary>
        /// Checking in deletes this connection's CheckOut rows through DataSourceChangeState. The
        /// result is true only when at least one row was removed, so a connection that was never
        /// checked out returns false.
        /// </summary>
        public override bool CheckIn(System.Guid connectionID)
        {
            return this.DataSourceChangeState(connectionID, ConnectionStateType.CheckOut);
        }

        /// <summary>
        /// Returns false when a guard fails, the connection is null or has an empty ID, or a live
        /// check-out already exists. Otherwise it inserts a CheckOut row and returns true. Database
        /// exceptions are not caught here.
        /// </summary>
        public override bool CheckOut(Daldevel.RemoteDesktopManager.Business.Connection connection, string comment, DateTime? expirationDate)
        {
            if (this.IsSupported == false)
                return false;

            if (DataSourceManager.DataSourceSettings.AllowConnectionStates == false)
                return false;

            if (OfflineManager.IsOffline)
                return false;

            if (connection == null)
                return false;

            if (connection.ID == Guid.Empty)
                return false;

            // This refuses rather than adds a second live check-out. CheckOutExists also returns
            // false under the same guards that were already passed above.
            if (CheckOutExists(connection.ID))
                return false;


            // Each parameter name matches a placeholder in the INSERT below, and a fresh
            // ConnectionStateID is made for every call. A null expirationDate is stored as given,
            // and the read queries treat a null ExpirationDate as never expiring. CreationDate is
            // not supplied by this insert.
            var parameters = new IDbDataParameter[] {
                _databaseConnectionDataSource.CreateParameter("ConnectionStateID", Guid.NewGuid()),
                _databaseConnectionDataSource.CreateParameter("ConnectionID", connection.ID),
                _databaseConnectionDataSource.CreateParameter("RepositoryID", RepositoryManager.RepositoryID),
                _databaseConnectionDataSource.CreateParameter("UserID", SecurityManager.UserInfoID),
                _databaseConnectionDataSource.CreateParameter("State", ConnectionStateType.CheckOut),
                _databaseConnectionDataSource.CreateParameter("Comment", comment),
                _databaseConnectionDataSource.CreateParameter("ExpirationDate", expirationDate),
                _databaseConnectionDataSource.CreateParameter("MachineName", System.Environment.MachineName),
                _databaseConnectionDataSource.CreateParameter("LastUpdateDate", DateTime.UtcNow),
                _databaseConnectionDataSource.CreateParameter("CreationUsername", SecurityManager.CurrentWindowsUserName),
                _databaseConnectionDataSource.CreateParameter("CreationLoggedUserName", SecurityManager.CurrentLoggedUserName)
              };

            int status = _databaseConnectionDataSource.ExecuteNonQuery(String.Format(@"INSERT INTO [{0}ConnectionState] 
                                                    ([ConnectionStateID], [ConnectionID], [RepositoryID], [UserID], [State], [Comment], [ExpirationDate], [MachineName], [LastUpdateDate], [CreationUsername], [CreationLoggedUserName])
                                                    VALUES (@ConnectionStateID, @ConnectionID, @RepositoryID, @UserID, @State, @Comment, @ExpirationDate, @MachineName, @LastUpdateDate, @CreationUsername, @CreationLoggedUserName)"
                                                   , _databaseConnectionDataSource.SQLTablePrefix), parameters);

            // The result does not depend on the number of affected rows. Once the insert returns
            // without throwing, the method reports success.
            return true;
        }

        /// <summary>
        /// Deletes every state row of the connection, whatever its state, user or repository. It
        /// returns true only if at least one row was removed.
        /// </summary>
        public override bool DeleteAllStatesFromConnection(Guid connectionID)
        {
            if (this.IsSupported == false)
                return false;

            if (DataSourceManager.DataSourceSettings.AllowConnectionStates == false)
                return false;

            if (OfflineManager.IsOffline)
                return false;

            if (connectionID == Guid.Empty)
                return false;

            if (_databaseConnectionDataSource == null)
                return false;

            var parameters = new IDbDataParameter[] {
                _databaseConnectionDataSource.CreateParameter("ConnectionID", connectionID),
            };

            return _databaseConnectionDataSource.ExecuteNonQuery(String.Format(@"DELETE FROM [{0}ConnectionState] WHERE [ConnectionID] = @ConnectionID"
                                                           , _databaseConnectionDataSource.SQLTablePrefix), parameters) > 0;
        }

        /// <summary>
        /// Lists the states stored for the current repository. It returns null when a guard fails,
        /// and an empty array when nothing matches.
        /// </summary>
        public override ConnectionStateInformation[] GetAllConnectionStates()
        {
            if (this.IsSupported == false)
                return null;

            if (DataSourceManager.DataSourceSettings.AllowConnectionStates == false)
                return null;

            if (OfflineManager.IsOffline)
                return null;

            // Rows are collected here so that whatever was read before an exception can still be
            // returned.
            List<ConnectionStateInformation> informations = new List<ConnectionStateInformation>();

            // Only the SELECT uses RepositoryID. The purge DELETE below takes no parameters and is
            // not limited to a repository.
            var parameters = new IDbDataParameter[] {
                _databaseConnectionDataSource.CreateParameter("RepositoryID", RepositoryManager.RepositoryID)
              };

            try
            {

                using (var conn = _databaseConnectionDataSource.CreateDbConnection())
                {

                    // The purge and the read share this one connection, so it is opened explicitly
                    // before either command runs.
                    _databaseConnectionDataSource.OpenConnection(conn);

                    // Removes rows with State 1 whose LastUpdateDate is older than the expression
                    // passed here, before the read below, so the returned list never includes
                    // them.
                    int status = _databaseConnectionDataSource.ExecuteNonQuery(String.Format(@"DELETE FROM [{0}ConnectionState] WHERE [State] = 1 AND [LastUpdateDate] < {1}", _databaseConnectionDataSource.SQLTablePrefix,
                        _databaseConnectionDataSource.SQLGetDateAdd("mi", -30, _databaseConnectionDataSource.SQLGetUtcDate))
                    , conn);

                    // Columns are read by ordinal through ConnectionStateInformationFields.
                    // Reordering this SELECT list means that enum has to change with it.
                    using (var reader = _databaseConnectionDataSource.ExecuteReader(String.Format(@"SELECT
                                                                           [ConnectionID], [UserID], [State], [ExpirationDate], [MachineName]
		                                                                   FROM [{0}ConnectionState]
		                                                                   WHERE [RepositoryID] = @RepositoryID"
                                                               , _databaseConnectionDataSource.SQLTablePrefix), conn, parameters))
                    {
                        // A new ConnectionStateInformation is built for each row returned by the
                        // reader.
                        while (reader.Read())
                        {
                            ConnectionStateInformation information = new ConnectionStateInformation()
                            {
                                ConnectionID = Utils.DataReaderUtils.ReadGuid(reader, (int)StateSubDataSource.ConnectionStateInformationFields.ConnectionIDField),
                                UserID = Utils.DataReaderUtils.ReadGuid(reader, (int)StateSubDataSource.ConnectionStateInformationFields.UserIDField),
                                State = Utils.DataReaderUtils.ReadEnum<ConnectionStateType>(reader, (int)StateSubDataSource.ConnectionStateInformationFields.StateField),
                                ExpirationDate = Utils.DataReaderUtils.ReadNullableDateTime(reader, (int)StateSubDataSource.ConnectionStateInformationFields.ExpirationDateField),
                                MachineName = Utils.DataReaderUtils.ReadString(reader, (int)StateSubDataSource.ConnectionStateInformationFields.MachineNameField),
                            };

                            informations.Add(information);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure in the purge, the read or the mapping is logged at debug level and is
                // not rethrown. The caller then gets only the rows added before the failure.
                LogManager.LogDebug(ex);
            }


            return informations.ToArray();
        }

        public override ConnectionStateInformationDetail GetCheckOut(String connectionID, bool canRetry = true)
        {
            if (this.IsSupported == false)
                return null;

            if (DataSourceManager.DataSourceSettings.AllowConnectionStates == false)
                return null;

            if (OfflineManager.IsOffline)
                return null;

            if (String.IsNullOrEmpty(connectionID))
                return null;


            // The dialect-specific comparison operator is concatenated into the text first.
            // String.Format then fills in the table prefix for every {0}.
            var query = @"SELECT
                            [{0}ConnectionState].[ConnectionID], [{0}ConnectionState].[RepositoryID], [{0}ConnectionState].[UserID], [{0}ConnectionState].[State], [{0}ConnectionState].[Comment], [{0}ConnectionState].[ExpirationDate], [{0}ConnectionState].[MachineName], [{0}ConnectionState].[CreationDate], [{0}ConnectionState].[CreationUsername], [{0}ConnectionState].[CreationLoggedUserName]
		            FROM [{0}ConnectionState]
		            WHERE [{0}ConnectionState].[ConnectionID] = @ConnectionID AND [{0}ConnectionState].[State] = @State AND
		            ({0}ConnectionState.[ExpirationDate] IS NULL OR ({0}ConnectionState.[ExpirationDate]" + _databaseConnectionDataSource.SQLGetBiggerThan + "@CurrentDate));";

            // @State limits the match to CheckOut rows. DateTime.UtcNow becomes the cut-off for
            // expiry.
            var parameters = new IDbDataParameter[] {
                _databaseConnectionDataSource.CreateParameter("ConnectionID", connectionID),
                _databaseConnectionDataSource.CreateParameter("State", ConnectionStateType.CheckOut),
                _databaseConnectionDataSource.CreateParameter("CurrentDate", DateTime.UtcNow)
              };


            try
            {
                using (var conn = _databaseConnectionDataSource.CreateDbConnection())
                {

                    _databaseConnectionDataSource.OpenConnection(conn);

                    using (var reader = _databaseConnectionDataSource.ExecuteReader(String.Format(query
                                                               , _databaseConnectionDataSource.SQLTablePrefix), conn, parameters))
                    {
                        // Only the first matching row is read. The query has no ORDER BY, so if
                        // several live check-outs exist the database decides which one is
                        // returned.
                        if (reader.Read())
                        {
                            // A mapping error is caught here and logged at debug level. Control
                            // then falls through to the final return null, so this kind of error
                            // never causes a retry.
                            try
                            {

                                return new ConnectionStateInformationDetail()
                                {
                                    ConnectionID = Utils.DataReaderUtils.ReadGuid(reader, (int)StateSubDataSource.ConnectionStateInformationDetailFields.ConnectionIDField),
                                    RepositoryID = Utils.DataReaderUtils.ReadGuid(reader, (int)StateSubDataSource.ConnectionStateInformationDetailFields.RepositoryIDField),
                                    UserID = Utils.DataReaderUtils.ReadGuid(reader, (int)StateSubDataSource.ConnectionStateInformationDetailFields.UserIDField),
                                    State = Utils.DataReaderUtils.ReadEnum<ConnectionStateType>(reader, (int)StateSubDataSource.ConnectionStateInformationDetailFields.StateField),
                                    Comment = Utils.DataReaderUtils.ReadString(reader, (int)StateSubDataSource.ConnectionStateInformationDetailFields.CommentField),
                                    ExpirationDate = Utils.DataReaderUtils.ReadNullableDateTime(reader, (int)StateSubDataSource.ConnectionStateInformationDetailFields.ExpirationDateField),
                                    MachineName = Utils.DataReaderUtils.ReadString(reader, (int)StateSubDataSource.ConnectionStateInformationDetailFields.MachineNameField),
                                    CreationDate = Utils.DataReaderUtils.ReadDateTime(reader, (int)StateSubDataSource.ConnectionStateInformationDetailFields.CreationDateField),
                                    CreationUsername = Utils.DataReaderUtils.ReadString(reader, (int)StateSubDataSource.ConnectionStateInformationDetailFields.CreationUsernameField),
                                    CreationLoggedUserName = Utils.DataReaderUtils.ReadString(reader, (int)StateSubDataSource.ConnectionStateInformationDetailFields.CreationLoggedUserNameField)
                                };
                            }
                            catch (Exception ex)
                            {
                                LogManager.LogDebug(ex);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors from creating or opening the connection or running the query end up here.
                LogManager.LogError(ex);

                // canRetry is passed as false on the recursive call, so there are at most two
                // attempts. When the second attempt also fails, the method returns null.
                if (canRetry)
                {
                    LogManager.LogError("Retry connecting to database 1 time");
                    return this.GetCheckOut(connectionID, false);
                }

            }

            // Reached when no row matched, when mapping failed, or when both attempts failed.
            return null;
        }

        /// <summary>
        /// Works like GetCheckOut but for LockEdit rows. It does not select Comment or
        /// ExpirationDate, so the ordinals come from ConnectionStateInformationDetailLockEditFields
        /// instead. There is no outer try, so connection and query errors reach the caller.
        /// </summary>
        public override ConnectionStateInformationDetail GetLockEdit(String connectionID)
        {
            if (this.IsSupported == false)
                return null;

            if (DataSourceManager.DataSourceSettings.AllowConnectionStates == false)
                return null;

            if (OfflineManager.IsOffline)
                return null;

            if (String.IsNullOrEmpty(connectionID))
                return null;


            // Expired locks are filtered out in the WHERE clause in the same way as in
            // GetCheckOut, even though ExpirationDate itself is not selected.
            var query = @"SELECT
                            [{0}ConnectionState].[ConnectionID], [{0}ConnectionState].[RepositoryID], [{0}ConnectionState].[UserID], [{0}ConnectionState].[State], [{0}ConnectionState].[MachineName], [{0}ConnectionState].[CreationDate], [{0}ConnectionState].[CreationUsername], [{0}ConnectionState].[CreationLoggedUserName]
		            FROM [{0}ConnectionState]
		            WHERE [{0}ConnectionState].[ConnectionID] = @ConnectionID AND [{0}ConnectionState].[State] = @State AND
		            ([{0}ConnectionState].[ExpirationDate] IS NULL OR ({0}ConnectionState.[ExpirationDate]" + _databaseConnectionDataSource.SQLGetBiggerThan + "@CurrentDate));";

            var parameters = new IDbDataParameter[] {
                _databaseConnectionDataSource.CreateParameter("ConnectionID", connectionID),
                _databaseConnectionDataSource.CreateParameter("State", ConnectionStateType.LockEdit),
                _databaseConnectionDataSource.CreateParameter("CurrentDate", DateTime.UtcNow)
              };


            using (var conn = _databaseConnectionDataSource.CreateDbConnection())
            {

                _databaseConnectionDataSource.OpenConnection(conn);

                using (var reader = _databaseConnectionDataSource.ExecuteReader(String.Format(query
                                                           , _databaseConnectionDataSource.SQLTablePrefix), conn, parameters))
                {
                    // Only the first live lock is mapped. An empty result returns null.
                    if (reader.Read())
                    {
                        try
                        {

                            return new ConnectionStateInformationDetail()
                            {
                                ConnectionID = Utils.DataReaderUtils.ReadGuid(reader, (int)StateSubDataSource.ConnectionStateInformationDetailLockEditFields.ConnectionIDField),
                                RepositoryID = Utils.DataReaderUtils.ReadGuid(reader, (int)StateSubDataSource.ConnectionStateInformationDetailLockEditFields.RepositoryIDField),
                                UserID = Utils.DataReaderUtils.ReadGuid(reader, (int)StateSubDataSource.ConnectionStateInformationDetailLockEditFields.UserIDField),
                                State = Utils.DataReaderUtils.ReadEnum<ConnectionStateType>(reader, (int)StateSubDataSource.ConnectionStateInformationDetailLockEditFields.StateField),
                                MachineName = Utils.DataReaderUtils.ReadString(reader, (int)StateSubDataSource.ConnectionStateInformationDetailLockEditFields.MachineNameField),
                                CreationDate = Utils.DataReaderUtils.ReadDateTime(reader, (int)StateSubDataSource.ConnectionStateInformationDetailLockEditFields.CreationDateField),
                                CreationUsername = Utils.DataReaderUtils.ReadString(reader, (int)StateSubDataSource.ConnectionStateInformationDetailLockEditFields.CreationUsernameField),
                                CreationLoggedUserName = Utils.DataReaderUtils.ReadString(reader, (int)StateSubDataSource.ConnectionStateInformationDetailLockEditFields.CreationLoggedUserNameField)
                            };
                        }
                        catch (Exception ex)
                        {
                            LogManager.LogDebug(ex);
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Inserts a LockEdit row that expires 20 minutes later. It returns false when a guard
        /// fails, the connection is null or has an empty ID, or it is a virtual group.
        /// </summary>
        public override bool LockEdit(Daldevel.RemoteDesktopManager.Business.Connection connection)
        {
            if (this.IsSupported == false)
                return false;

            if (DataSourceManager.DataSourceSettings.AllowConnectionStates == false)
                return false;

            if (OfflineManager.IsOffline)
                return false;

            if (connection == null)
                return false;

            if (connection.ID == Guid.Empty)
                return false;

            // Virtual groups are refused only when their GroupDetails also reports IsVirtual.
            // Other group types pass through.
            if (connection.ConnectionType == ConnectionType.VirtualGroup)
            {
                if (connection.GroupDetails.IsVirtual)
                    return false;
            }

            // Example: a lock taken at 10:00 UTC is stored with 10:20 as its expiry, and from then
            // on GetLockEdit no longer returns it. No existing lock is looked up before the
            // insert.
            var expirationDate = DateTime.UtcNow.AddMinutes(20);

            var parameters = new IDbDataParameter[] {
                _databaseConnectionDataSource.CreateParameter("ConnectionStateID", Guid.NewGuid()),
                _databaseConnectionDataSource.CreateParameter("ConnectionID", connection.ID),
                _databaseConnectionDataSource.CreateParameter("RepositoryID", RepositoryManager.RepositoryID),
                _databaseConnectionDataSource.CreateParameter("UserID", SecurityManager.UserInfoID),
                _databaseConnectionDataSource.CreateParameter("State", ConnectionStateType.LockEdit),
                _databaseConnectionDataSource.CreateParameter("ExpirationDate", expirationDate),
                _databaseConnectionDataSource.CreateParameter("MachineName", System.Environment.MachineName),
                _databaseConnectionDataSource.CreateParameter("LastUpdateDate", DateTime.UtcNow),
                _databaseConnectionDataSource.CreateParameter("CreationUsername", SecurityManager.CurrentWindowsUserName),
                _databaseConnectionDataSource.CreateParameter("CreationLoggedUserName", SecurityManager.CurrentLoggedUserName)
              };


            try
            {
                int status = _databaseConnectionDataSource.ExecuteNonQuery(String.Format(@"INSERT INTO [{0}ConnectionState] 
                                                        ([ConnectionStateID], [ConnectionID], [RepositoryID], [UserID], [State], [ExpirationDate], [MachineName], [LastUpdateDate], [CreationUsername], [CreationLoggedUserName])
                                                        VALUES (@ConnectionStateID, @ConnectionID, @RepositoryID, @UserID, @State, @ExpirationDate, @MachineName, @LastUpdateDate, @CreationUsername, @CreationLoggedUserName)"
                                                       , _databaseConnectionDataSource.SQLTablePrefix), parameters);
            }
            catch (SqlException ex)
            {
                // When ErrorManager.IsSQLException matches SQL Server error 547, a constraint
                // conflict, the method still returns true although no row was inserted. Other
                // SqlExceptions are rethrown, and non-SQL exceptions are never caught.
                if (ErrorManager.IsSQLException(ex, new int[] { 547 }))
                    return true;

                throw;
            }

            return true;
        }

        /// <summary>
        /// Rewrites this connection's rows whose State is 2 to Closed, and stamps them with the
        /// current user and machine. The Creation* columns stay as they were. It returns true even
        /// when no row matched.
        /// </summary>
        public override bool MarkAsClosed(Guid connectionID)
        {
            if (this.IsSupported == false)
                return false;

            if (DataSourceManager.DataSourceSettings.AllowConnectionStates == false)
                return false;

            if (OfflineManager.IsOffline)
                return false;

            if (connectionID == Guid.Empty)
                return false;

            var parameters = new IDbDataParameter[] {
                _databaseConnectionDataSource.CreateParameter("ConnectionID", connectionID),
                _databaseConnectionDataSource.CreateParameter("State", ConnectionStateType.Closed),
                _databaseConnectionDataSource.CreateParameter("UserID", SecurityManager.UserInfoID),
                _databaseConnectionDataSource.CreateParameter("MachineName", System.Environment.MachineName)
              };

            int status = _databaseConnectionDataSource.ExecuteNonQuery(String.Format(@"UPDATE [{0}ConnectionState] SET [State] = @State, [UserID] = @UserID, [MachineName] = @MachineName
                                                                   WHERE [ConnectionID] = @ConnectionID AND [State] = 2"
                                                   , _databaseConnectionDataSource.SQLTablePrefix), parameters);

            return true;
        }

        /// <summary>
        /// Deletes this connection's rows that are in the Closed state, through
        /// DataSourceChangeState. It returns true only if at least one row was removed.
        /// </summary>
        public override bool MarkAsClosedRunnings(Guid connectionID)
        {
            return this.DataSourceChangeState(connectionID, ConnectionStateType.Closed);
        }

        /// <summary>
        /// Deletes every LockEdit row of the connection, whoever created it. It returns false when
        /// nothing was deleted or a guard fails.
        /// </summary>
        public override bool ReleaseLockEdit(Guid connectionID)
        {
            return this.DataSourceChangeState(connectionID, ConnectionStateType.LockEdit);
        }

        /// <summary>
        /// Returns true when a non-expired CheckOut row exists for the connection. Rows whose
        /// ExpirationDate has passed are ignored, so an expired check-out does not block a new
        /// CheckOut.
        /// </summary>
        protected virtual bool CheckOutExists(Guid connectionID)
        {
            if (this.IsSupported == false)
                return false;

            if (connectionID == Guid.Empty)
                return false;

            if (DataSourceManager.DataSourceSettings.AllowConnectionStates == false)
                return false;

            if (OfflineManager.IsOffline)
                return false;


            var parameters = new IDbDataParameter[] {
                _databaseConnectionDataSource.CreateParameter("ConnectionID", connectionID),
                _databaseConnectionDataSource.CreateParameter("State", ConnectionStateType.CheckOut)
              };

            // ExecuteScalar returns the first column of the first row, so any non-null value means
            // a live row exists. Expiry is compared against the database's UTC date expression,
            // not the client clock.
            return _databaseConnectionDataSource.ExecuteScalar<object>(String.Format(@"SELECT
                                                                   [ConnectionID]
		                                                         FROM [{0}ConnectionState]
		                                                         WHERE [ConnectionID] = @ConnectionID AND [State] = @State AND
		                                                         ([ExpirationDate] IS NULL OR ([ExpirationDate]{1}{2}))", _databaseConnectionDataSource.SQLTablePrefix,
                                                                   _databaseConnectionDataSource.SQLGetBiggerThan, _databaseConnectionDataSource.SQLGetUtcDate), parameters) != null;
        }

        /// <summary>
        /// Shared by CheckIn, MarkAsClosedRunnings and ReleaseLockEdit, it deletes the connection's
        /// rows in the given state. The delete covers all users and repositories, and it returns
        /// true only when at least one row was removed.
        /// </summary>
        private bool DataSourceChangeState(Guid connectionID, ConnectionStateType state)
        {
            if (this.IsSupported == false)
                return false;

            if (DataSourceManager.DataSourceSettings.AllowConnectionStates == false)
                return false;

            if (OfflineManager.IsOffline)
                return false;

            if (connectionID == Guid.Empty)
                return false;

            // Unlike most of the other methods, this one checks for a missing parent before
            // building parameters, and returns false instead of throwing.
            if (_databaseConnectionDataSource == null)
                return false;

            var parameters = new IDbDataParameter[] {
                _databaseConnectionDataSource.CreateParameter("ConnectionID", connectionID),
                _databaseConnectionDataSource.CreateParameter("State", state)
            };

            return _databaseConnectionDataSource.ExecuteNonQuery(String.Format(@"DELETE FROM [{0}ConnectionState] WHERE [ConnectionID] = @ConnectionID AND [State] = @State"
                                                           , _databaseConnectionDataSource.SQLTablePrefix), parameters) > 0;
        }
    }
}

/*
 * Loads and saves connection entries in a relational database through the ADO.NET interfaces. It
 * also reads settings history, server version stamps, diagnostic rows and per-user roaming values.
 * Most reads go through the GetData overloads. Each one builds a command with CreateDbCommand,
 * attaches parameters, rewrites the command with PrepareDbCommand, fills a DataSet and returns its
 * first table; they differ in whether they open a new connection, reuse the caller's connection or
 * join a transaction. Writes open a connection, begin a transaction, call SaveConnections and
 * commit, calling Rollback if anything throws. GetConnections also updates the instance's
 * Repository, ConnectionCacheVersion and cache ID before returning the list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Business.Upgrade;
using Daldevel.RemoteDesktopManager.Helpers;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Daldevel.Utils.DbProvider;
using Daldevel.RemoteDesktopManager.Business.Authentications;
using Daldevel.RemoteDesktopManager.Caching;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public abstract partial class DatabaseConnectionDataSource : BaseConnectionDataSource, IDatabaseUpdater, IDatabaseConnectionDataSource
    {
        /// <summary>
        /// Reads every connection with one command, then records repository and cache information
        /// on the instance. Returns an empty array when no database connection can be created. When
        /// repositories are supported but none was loaded, it either reports missing access or
        /// switches to the first repository. Both of those paths then throw
        /// UserCancelConnectionException, so the caller gets no list from this call.
        /// </summary>
        public override Connection[] GetConnections()
        {
            using (DebugStopwatchManager.Create("DatabaseConnectionDataSource.GetConnections"))
            {
                int lastConnectionID;
                List<Connection> connectionList;
                byte[] originalCachingInfo;
                List<DatabaseConnectionInformation> connectionInformationList;
                RepositoryEntity repository;

                using (var connection = CreateDbConnection())
                {
                    if (connection == null)
                    {
                        return Array.Empty<Connection>();
                    }

                    OpenConnection(connection);

                    // The command for the connection list is always built with the security flag
                    // off.
                    const bool securityIsEnabled = false;
                    using (var command = this.CreateCommandGetConnection(connection, securityIsEnabled))
                    {
                        using (var connectionLocalLogger = DebugStopwatchManager.Create(FormatLogSQL(command), true, ProfilerLevel.SqlCommand))
                        {
                            // LoadConnectionInformation fills the connection list, the cache
                            // version bytes, the last connection ID and the repository through out
                            // parameters while the database connection is still open. Everything
                            // after the using block works on these locals.
                            connectionInformationList = this.LoadConnectionInformation(command, out connectionList, out originalCachingInfo, out lastConnectionID, out repository);
                        }
                    }
                }

                // These instance values are assigned only after the read has finished. An
                // exception thrown during the query leaves the previous Repository and
                // ConnectionCacheVersion in place.
                Repository = repository;
                ConnectionCacheVersion = originalCachingInfo;
                this.RefreshCacheID();
                this.SetConnectionHistory(connectionInformationList, connectionList);
                this.LogCacheStatistics(lastConnectionID, connectionList);
                // The information objects are disposed only after the history and statistics steps
                // have used them.
                connectionInformationList.ForEach(x => x.Dispose());

                if (Repository == null)
                {
                    if (this.Security.IsRepositorySupported)
                    {
                        RepositoryManager.Refresh(true);
                        RepositoryEntity[] repositories = RepositoryManager.Repositories;
                        if (repositories.IsNullOrEmpty())
                        {
                            var adminMail = "[email protected]";
                            var msg = string.Format(MsgResources.UserXHasNotBeenGrantedAccessRightsToRepositoryYPleaseContactYourSystemAdministrator, SecurityManager.CurrentLoggedUserName, adminMail);
                            UIService.ShowErrorMessage(msg);
                        }
                        else
                        {
                            // Sorting by name makes the choice repeatable: with repositories named
                            // "Beta" and "Alpha", "Alpha" is selected.
                            RepositoryEntity firstRepository = repositories.OrderBy(x => x.Name).First();
                            this.DoChangeRepository(firstRepository);
                        }
                        // Thrown on both branches, after the error message or the repository
                        // switch, so the current load stops and HandleCancelError can recognise
                        // it.
                        throw new UserCancelConnectionException();
                    }
                }

                return connectionList != null
                    ? connectionList.ToArray()
                    : Array.Empty<Connection>();
            }
        }

        /// <summary>
        /// Returns an empty array when multi-vault search is not supported. Otherwise, results from
        /// the requested vaults come first, followed by the private vault results when
        /// IncludePrivateVault is set.
        /// </summary>
        public override Connection[] GetConnectionsWithMultiVaultFilter(Guid[] vaultIDs, MultiVaultSearchItemParameters searchParameters)
        {
            if (!this.SupportMultiVaultSearch)
            {
                return new Connection[] { };
            }

            var results = new List<Connection>();

            results.AddRange(this.GetMultiVaultSearchItem(vaultIDs, searchParameters));

            if (searchParameters.IncludePrivateVault)
            {
                results.AddRange(this.SearchConnections(searchParameters));
            }

            return results.ToArray();
        }

        /// <summary>
        /// Collects the distinct connection types found in the given vaults. A null or empty vault
        /// list returns an empty array without running a query.
        /// </summary>
        public override ConnectionType[] GetConnectionTypes(Guid[] vaultIDs)
        {
            if (!this.SupportMultiVaultSearch)
            {
                return new ConnectionType[0];
            }

            var repositoryIdList = string.Empty;
            if (vaultIDs != null && vaultIDs.Any())
            {
                foreach (var repositoryId in vaultIDs)
                {
                    // The first ID gets no leading comma. For vault IDs g1 and g2, the loop builds
                    // 'g1','g2' for the IN clause.
                    if (string.IsNullOrWhiteSpace(repositoryIdList))
                    {
                        repositoryIdList = "'" + repositoryId + "'";
                    }
                    else
                    {
                        repositoryIdList += ",'" + repositoryId + "'";
                    }
                }
            }

            if (string.IsNullOrWhiteSpace(repositoryIdList))
            {
                return new ConnectionType[0];
            }

            var sql = $"SELECT DISTINCT({SQLTablePrefix}a.ConnectionTypeID) FROM (tbConnects a INNER JOIN tbConCrypt b ON a.ConnectionID = b.ConnectionID INNER JOIN tbRepository c ON c.VaultID = a.RepositoryID) WHERE {SQLTablePrefix}a.RepositoryID IN ({repositoryIdList})";
            var dataTable = this.GetData(sql, null);
            var multiVaultFilterConnectionTypeList = new List<ConnectionType>();

            foreach (DataRow row in dataTable.Rows)
            {
                // A missing or unreadable type value falls back to 0 before the cast to
                // ConnectionType.
                var connectionType = (ConnectionType)DataRowHelper.GetIntField(row, "ConnectionTypeID", 0);
                multiVaultFilterConnectionTypeList.Add(connectionType);
            }

            return multiVaultFilterConnectionTypeList.ToArray();
        }

        /// <summary>
        /// Opens and disposes its own connection. The returned table stays usable afterwards
        /// because the DataSet holds the rows in memory. The query must produce at least one result
        /// set, because Tables[0] is read without a check.
        /// </summary>
        public DataTable GetData(string sql, IDbDataParameter[] parameters = null)
        {
            using (DebugStopwatchManager.Create(this.FormatLogSQL(sql), true, ProfilerLevel.SqlCommand))
            {
                using (var connection = this.CreateDbConnection())
                {
                    this.OpenConnection(connection);

                    using (var cmd = this.CreateDbCommand(sql, connection))
                    {
                        this.AddParameters(cmd, parameters);

                        this.PrepareDbCommand(cmd);

                        IDbDataAdapter adapter = this.CreateDbDataAdapter(cmd);
                        var ds = new DataSet();
                        adapter.Fill(ds);

                        return ds.Tables[0];
                    }
                }
            }
        }

        /// <summary>
        /// Creates a connection from the given connection string instead of the instance's
        /// settings. Unlike the first overload, it does not call OpenConnection, so IsReady is not
        /// changed here.
        /// </summary>
        public DataTable GetData(string sql, IDbDataParameter[] parameters, string connectionString)
        {
            using (DebugStopwatchManager.Create(this.FormatLogSQL(sql), true, ProfilerLevel.SqlCommand))
            {
                using (var connection = CreateDbConnection(connectionString))
                {
                    using (var cmd = this.CreateDbCommand(sql, connection))
                    {
                        this.AddParameters(cmd, parameters);

                        this.PrepareDbCommand(cmd);

                        IDbDataAdapter adapter = this.CreateDbDataAdapter(cmd);
                        var ds = new DataSet();
                        adapter.Fill(ds);

                        return ds.Tables[0];
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the caller's connection and leaves that connection open and undisposed. Returns
        /// null instead of a table when no connection is given.
        /// </summary>
        public DataTable GetData(string sql, IDbDataParameter[] parameters, IDbConnection dbConnection)
        {
            if (dbConnection == null)
            {
                return null;
            }

            using (DebugStopwatchManager.Create(this.FormatLogSQL(sql), true, ProfilerLevel.SqlCommand))
            {
                using (var cmd = this.CreateDbCommand(sql, dbConnection))
                {
                    this.AddParameters(cmd, parameters);

                    this.PrepareDbCommand(cmd);

                    IDbDataAdapter adapter = this.CreateDbDataAdapter(cmd);
                    var ds = new DataSet();
                    adapter.Fill(ds);

                    return ds.Tables[0];
                }
            }
        }

        /// <summary>
        /// Without a transaction this falls back to the first overload, which uses a separate
        /// connection.
        /// </summary>
        public DataTable GetData(string sql, IDbDataParameter[] parameters, IDbTransaction dbTransaction)
        {
            if (dbTransaction == null)
            {
                return this.GetData(sql, parameters);
            }

            using (DebugStopwatchManager.Create(this.FormatLogSQL(sql), true, ProfilerLevel.SqlCommand))
            {
                using (var cmd = this.CreateDbCommand(sql, dbTransaction.Connection))
                {
                    // ADO.NET providers require the command to be enlisted in the pending
                    // transaction of its connection; without this assignment the command would not
                    // see that transaction's uncommitted work.
                    cmd.Transaction = dbTransaction;

                    this.AddParameters(cmd, parameters);

                    this.PrepareDbCommand(cmd);

                    IDbDataAdapter adapter = this.CreateDbDataAdapter(cmd);
                    var ds = new DataSet();
                    adapter.Fill(ds);

                    return ds.Tables[0];
                }
            }
        }

        /// <summary>
        /// Returns the settings history newest first. ModifiedDate and EventProcessed are cast
        /// directly, so a NULL in either column throws InvalidCastException.
        /// </summary>
        public override DataSourceSettingHistoryEntity[] GetDataSourceSettingHistories()
        {
            string sql = "select ID, ModifiedDate, ModifiedUserName, ModifiedLoggedUserName, Data, EventProcessed from " + SQLTablePrefix + @"tbDataSourceSetting order by ModifiedDate desc";
            DataTable dt = this.GetData(sql);
            dt.TableName = "tbDataSourceSetting";

            var list = new List<DataSourceSettingHistoryEntity>();

            foreach (DataRow row in dt.Rows)
            {
                list.Add(new DataSourceSettingHistoryEntity()
                {
                    ID = Convert.ToInt32(row["ID"]),
                    ModifiedDate = (DateTime)row["ModifiedDate"],
                    ModifiedUserName = row["ModifiedUserName"].ToString(),
                    ModifiedLoggedUserName = row["ModifiedLoggedUserName"].ToString(),
                    Data = row["Data"].ToString(),
                    EventProcessed = (bool)row["EventProcessed"],
                });
            }

            return list.ToArray();
        }

        /// <summary>
        /// Returns an empty string unless exactly one row matches. Both a missing ID and duplicate
        /// rows give an empty result.
        /// </summary>
        public override string GetDataSourceSettingHistoryData(int historyId)
        {
            string sql = "select Data from " + SQLTablePrefix + "tbDataSourceSetting where ID = @Id";
            var parameters = new IDbDataParameter[]
            {
                this.CreateParameter("@Id", historyId),
            };

            DataTable dt = this.GetData(sql, parameters);

            if (dt.Rows.Count != 1)
            {
                return string.Empty;
            }

            return dt.Rows[0][0].ToString();
        }

        public override DataSourceSettings GetDataSourceSettings()
        {
            return this.GetDataSourceSetting(null);
        }

        /// <summary>
        /// Reads only the first column with a data reader and skips NULL and empty values. For
        /// example, rows "a", NULL, "" and "b" give ["a", "b"]. Duplicates are kept in query order.
        /// </summary>
        public string[] GetDataStrings(string sql, IDbDataParameter[] parameters)
        {
            using (DebugStopwatchManager.Create(this.FormatLogSQL(sql), true, ProfilerLevel.SqlCommand))
            {
                using (var connection = this.CreateDbConnection())
                {
                    this.OpenConnection(connection);

                    using (var cmd = this.CreateDbCommand(sql, connection))
                    {
                        this.AddParameters(cmd, parameters);
                        this.PrepareDbCommand(cmd);

                        List<string> list = new List<string>();
                        using (IDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                if (!reader.IsDBNull(0))
                                {
                                    var s = reader.GetString(0);
                                    if (!string.IsNullOrEmpty(s))
                                    {
                                        list.Add(s);
                                    }
                                }
                            }
                        }

                        return list.ToArray();
                    }
                }
            }
        }

        /// <summary>
        /// Returns raw connection rows for diagnostics, with one of two query shapes.
        /// </summary>
        public override DataTable GetDiagnosticDataRAW()
        {
            if (this.Security == null || this.Security.IsRepositorySupported == false)
            {
                // Without repository support, the inner join returns only connections that have a
                // matching tbConCrypt row.
                string sql = $"SELECT ConnectionID, RepositoryID, {this.SQLTablePrefix}tbConnects.ConnectionTypeID, ConnectionGroupID, Name, Host, ConnectionTypeName, CredentialsConnectionID, CacheCredentials, EncryptedUserName, EncryptedUserPassword, EncryptedUserDomain, EncryptedUserToken, UserOtherHash, MetaInformation FROM {this.SQLTablePrefix}tbConnects INNER JOIN {this.SQLTablePrefix}tbConCrypt ON {this.SQLTablePrefix}tbConnects.ConnectionID = {this.SQLTablePrefix}tbConCrypt.ConnectionID";
                return this.GetData(sql, null);
            }
            else
            {                
                // A blank RepositoryID falls back to the default repository ID, so the query
                // always has a repository to filter on.
                string repository_ID = string.IsNullOrWhiteSpace(this.RepositoryID) ? ConnectionDefinitionManager.DefaultRepositoryID.ToString() : this.RepositoryID;

                var paramRepositoryId = this.CreateParameter("@RepositoryID", repository_ID);
                var paramSecuritychecks = this.CreateParameter("@DefaultRepositoryID", ConnectionDefinitionManager.DefaultRepositoryID.ToString());

                var parameters = new IDbDataParameter[]
                {
                    paramRepositoryId,
                    paramSecuritychecks
                };

                // Placeholders: {0} is the table prefix, {1} is the database's null-replacement
                // syntax, and {2} and {3} are parameter names. Security checks whose RepositoryID
                // is NULL are therefore matched as if they belonged to the default repository. The
                // left joins keep connections that have no crypt, group, repository or
                // security-check row.
                string sql = string.Format(@"SELECT tbC.ConnectionID, tbC.RepositoryID, tbC.ConnectionTypeID, tbC.ConnectionGroupID, tbRep.VaultName, tbC.Name, tbC.Host, tbC.ConnectionTypeName, tbC.CredentialsConnectionID, tbC.CacheCredentials, tbCC.EncryptedUserName, tbCC.EncryptedUserPassword, tbCC.EncryptedUserDomain, tbCC.EncryptedUserToken, tbCC.UserOtherHash, tbCG.CredentialsConnectionID, tbC.MetaInformation, tbC.IndexedSecretsInformation, tbSC.SecuritychecksID FROM {0}tbConnects tbC LEFT JOIN {0}tbConCrypt tbCC ON tbC.ConnectionID = tbCC.ConnectionID LEFT JOIN {0}tbConnectGroup tbCG ON tbC.ConnectionGroupID = tbCG.ConnectionGroupID LEFT JOIN {0}tbRepository tbRep ON tbRep.VaultID = tbC.RepositoryID LEFT JOIN {0}tbSecuritychecks tbSC ON tbSC.CheckID = tbC.ConnectionID AND {1}(tbSC.RepositoryID, {3}) = {2}", SQLTablePrefix, SQLIsNullSyntax, "@RepositoryID", "@DefaultRepositoryID");
                return this.GetData(sql, parameters);
            }
        }

        /// <summary>
        /// Normalises an ID for use as a parameter value. A Guid is returned as it is, and a string
        /// is parsed. Null, blank text, unparseable text and any other type (for example the int 5)
        /// all return defaultValue, or DBNull.Value when no default is given.
        /// </summary>
        public virtual object GetGuidValue(object id, object defaultValue = null)
        {
            if (id == null)
            {
                return defaultValue ?? DBNull.Value;
            }

            if (id is Guid)
            {
                return id;
            }

            var idString = id as string;
            if (string.IsNullOrWhiteSpace(idString))
            {
                return defaultValue ?? DBNull.Value;
            }

            Guid newId;
            if (Guid.TryParse(idString, out newId))
            {
                return newId;
            }

            return defaultValue ?? DBNull.Value;
        }

        /// <summary>
        /// The base implementation has no schema and returns null.
        /// </summary>
        public virtual string GetSchemaXml()
        {
            return null;
        }

        /// <summary>
        /// Returns two byte arrays: the highest data source version and the highest cache version.
        /// Returns null when the result does not have exactly two columns or has no rows.
        /// </summary>
        public override byte[][] GetServerVersions()
        {
            string sql = "SELECT MAX({0}tbDataSource.Version), MAX(tbCachingInfo.CacheVersion) FROM {0}tbDataSource LEFT JOIN {0}tbCachingInfo ON {1}";
            IDbDataParameter[] parameters = Array.Empty<IDbDataParameter>();

            if (Security.IsRepositorySupported)
            {
                // With repository support, caching rows with a NULL RepositoryID are treated as
                // belonging to the default repository. Without it, the "1 = 1" condition joins
                // every caching row.
                var isNullSyntax = string.Format("{0}(tbCachingInfo.RepositoryID, @DefaultRepositoryID) = @RepositoryID", SQLIsNullSyntax);
                parameters = new IDbDataParameter[]
                {
                    CreateParameter("@DefaultRepositoryID", GetGuidValue(ConnectionDefinitionManager.DefaultRepositoryID)),
                    CreateParameter("@RepositoryID", GetGuidValue(RepositoryID, ConnectionDefinitionManager.DefaultRepositoryID)),
                };
                sql = string.Format(sql, SQLTablePrefix, isNullSyntax);
            }
            else
            {
                sql = string.Format(sql, SQLTablePrefix, "1 = 1");
            }

            DataTable dt = this.GetData(sql, parameters);
            if (dt.Columns.Count != 2)
            {
                return null;
            }

            if (dt.Rows.Count <= 0)
            {
                return null;
            }

            DataRow row = dt.Rows[0];
            var lList = new List<byte[]>();
            lList.Add(this.ConvertVersionToBytes(row[0]));
            lList.Add(this.ConvertVersionToBytes(row[1]));
            return lList.ToArray();
        }

        /// <summary>
        /// Returns null while offline, without touching the database.
        /// </summary>
        public override string GetUserRoamingSettings(UserRoamingSettingType settingType, string cacheId)
        {
            if (OfflineManager.IsOffline)
            {
                return null;
            }

            using (IDbConnection connection = this.CreateDbConnection())
            {
                this.OpenConnection(connection);

                string sql = @"SELECT Value FROM {0}tbInfo WHERE UserInfoID = @UserInfoID AND InfoType = @InfoType AND (CacheID = @CacheID OR CacheID is null) ORDER BY CacheID DESC";

                var parameters = new List<IDbDataParameter>();

                // A freshly generated GUID will not match any stored CacheID. With no cache ID
                // given, only rows whose CacheID is NULL can match.
                if (string.IsNullOrEmpty(cacheId))
                {
                    cacheId = Guid.NewGuid().ToString();
                }

                parameters.Add(this.CreateParameter("@UserInfoID", this.GetGuidValue(SecurityManager.UserInfoID)));
                parameters.Add(this.CreateParameter("@InfoType", (int)settingType));
                parameters.Add(this.CreateParameter("@CacheID", cacheId));

                // ExecuteScalar takes the value from the first row. When both a cache-specific row
                // and a NULL-CacheID row match, which one comes first depends on how the database
                // sorts NULL under DESC.
                return this.ExecuteScalar<string>(
                    string.Format(sql, this.SQLTablePrefix),
                    parameters.ToArray());
            }
        }

        /// <summary>
        /// Lets callers tell the cancellation thrown by GetConnections apart from real failures.
        /// </summary>
        public bool HandleCancelError(Exception ex)
        {
            return ErrorManager.IsException<UserCancelConnectionException>(ex);
        }

        /// <summary>
        /// With caching enabled, the session counts as changed when the highest stored session
        /// version differs from the version held by this instance.
        /// </summary>
        public override bool HasSessionChanged()
        {
            if (CachingEnabled)
            {
                byte[] maxSessionVersion = this.GetMaxSessionVersion();
                return !this.VersionEqual(maxSessionVersion);
            }

            return base.HasSessionChanged();
        }

        /// <summary>
        /// Queries the database only on the first call, then reuses serverEncryptedCache for the
        /// life of the instance. Convert.ToBoolean turns a missing value into false, accepts
        /// "True"/"False" in any letter case, and throws FormatException for any other text.
        /// </summary>
        public bool IsServerEncrypted()
        {
            if (serverEncryptedCache == null)
            {
                serverEncryptedCache = Convert.ToBoolean(this.ExecuteScalar<string>(string.Format("select value from {0}tbParameters where Key='{1}'", this.SQLTablePrefix, "CryptIsCrypt")));
            }

            return serverEncryptedCache.Value;
        }

        public void LogDebug(Exception ex)
        {
            LogManager.LogDebug(ex);
        }
        /// <summary>
        /// Debug messages from this overload are always logged at the Low level.
        /// </summary>
        public void LogDebug(string message)
        {
            LogManager.LogDebug(message, DebugLevel.Low);
        }
        public void LogInfo(string message)
        {
            LogManager.LogInfo(message);
        }
        public void LogSilentError(string message)
        {
            LogManager.LogSilentError(message);
        }
        public void LogSilentError(Exception ex)
        {
            LogManager.LogSilentError(ex);
        }

        /// <summary>
        /// After the base logic runs, this method can also mark the cache dirty by comparing
        /// database login details with the original data source. It first sets the flag and keeps
        /// it set if OriginalCompare returns true for the user name, the password or the advanced
        /// parameters; otherwise it clears the flag. A non-database original leaves the flag
        /// unchanged.
        /// </summary>
        public override void OfflineCacheDirty(BaseConnectionDataSource original)
        {
            base.OfflineCacheDirty(original);

            if (!IsOfflineCacheDirty)
            {
                var databaseConnection = original as DatabaseConnectionDataSource;

                if (databaseConnection == null)
                {
                    return;
                }

                IsOfflineCacheDirty = true;

                if (OriginalCompare(databaseConnection.DBLoginUserName, DBLoginUserName))
                {
                    return;
                }

                if (OriginalCompare(databaseConnection.DBLoginPassword, DBLoginPassword))
                {
                    return;
                }

                if (OriginalCompare(databaseConnection.AdvancedParameters, AdvancedParameters))
                {
                    return;
                }

                IsOfflineCacheDirty = false;
            }
        }

        /// <summary>
        /// Only a Closed connection is opened; a connection in any other state is left as it is.
        /// IsReady is set for any non-null connection, even one that was already open. A null
        /// connection is ignored and IsReady is left unchanged.
        /// </summary>
        public virtual void OpenConnection(IDbConnection dbConnection)
        {
            if (dbConnection == null)
            {
                return;
            }

            if (dbConnection.State == ConnectionState.Closed)
            {
                dbConnection.Open();
            }

            this.IsReady = true;
        }

        /// <summary>
        /// Rewrites "?" markers in the command text using the parameter names through ReplaceFirst,
        /// one parameter at a time in collection order. The parameters must therefore be added in
        /// the same order as the markers appear.
        /// </summary>
        public virtual void PrepareDbCommand(IDbCommand dbCommand)
        {
            var myCommand = dbCommand.CommandText;
            foreach (IDbDataParameter parameter in dbCommand.Parameters)
            {
                myCommand = myCommand.ReplaceFirst("?", parameter.ParameterName);
            }

            dbCommand.CommandText = myCommand;

            // The configured timeout can only raise the command's timeout, never lower it. For
            // example, a configured 120 seconds against a command default of 30 gives 120, while
            // 10 against 30 keeps 30. Zero or a negative value leaves the command's timeout
            // unchanged.
            if (this.CommandTimeout > 0)
            {
                if (this.CommandTimeout > dbCommand.CommandTimeout)
                {
                    dbCommand.CommandTimeout = this.CommandTimeout;
                }
            }
        }

        /// <summary>
        /// Saves all the given connections and, when settings are supplied and stored settings are
        /// supported, the data source settings, all in one transaction. A failure in either step
        /// rolls back both. On failure the error text is shown to the user and the method returns
        /// false.
        /// </summary>
        public override bool ReSaveConnections(Connection[] connections, DataSourceSettings dataSourceSettings)
        {
            using (IDbConnection dbConnection = this.CreateDbConnection())
            {
                if (dbConnection == null)
                {
                    return false;
                }

                this.OpenConnection(dbConnection);
                IDbTransaction dbTransaction = dbConnection.BeginTransaction();
                try
                {
                    bool bResult = this.SaveConnections(connections, dbTransaction, SecurityProviderManager.Provider);

                    if (dataSourceSettings != null)
                    {
                        if (this.SupportStoredDataSourceSettings)
                        {
                            this.SaveDataSourceSettings(dataSourceSettings, dbTransaction);
                        }
                    }

                    dbTransaction.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    this.Rollback(dbTransaction);
                    UIService.ShowErrorMessage(ex.ToString());
                    return false;
                }
                finally
                {
                    dbTransaction.Dispose();
                }
            }
        }

        /// <summary>
        /// Hook for derived sources; the base implementation does nothing.
        /// </summary>
        public virtual void ResetCacheIDSQL()
        {
        }

        /// <summary>
        /// Hook for derived sources; the base implementation does nothing.
        /// </summary>
        public virtual void ResetConnectionHistorySQL()
        {
        }

        /// <summary>
        /// Clears the cached credentials and cache ID, drops the session state stored under this
        /// data source's ID, and logs the data source off.
        /// </summary>
        public override void ResetCredentialCache()
        {
            this.ConnectionPassword = StringUtils.EmptySecureString;
            this.ConnectionUserName = string.Empty;
            this.ConnectionDomain = string.Empty;
            this.ConnectionCacheID = string.Empty;
            DataSourceManager.RemoveSessionState(ID.ToString());
            DataSourceAuthenticationManager.Logoff(this);
        }

        /// <summary>
        /// Swallows any exception thrown by the rollback, so the caller's own error handling still
        /// runs. A null transaction is ignored.
        /// </summary>
        public void Rollback(IDbTransaction dbTransaction)
        {
            try
            {
                if (dbTransaction != null)
                {
                    dbTransaction.Rollback();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns null when the connection is null, no database connection can be created, or the
        /// save throws. Otherwise it returns the result of SaveConnections after the transaction
        /// commits. On failure the error is logged and shown, and the transaction is rolled back.
        /// </summary>
        public override bool? SaveConnection(Connection connection)
        {
            using (DebugStopwatchManager.Create("DatabaseConnectionDataSource.SaveConnection"))
            {
                if (connection == null)
                {
                    return null;
                }

                using (var dbConnection = this.CreateDbConnection())
                {
                    if (dbConnection == null)
                    {
                        return null;
                    }
                    
                    this.OpenConnection(dbConnection);
                    IDbTransaction dbTransaction = dbConnection.BeginTransaction();
                    try
                    {
                        bool bResult = this.SaveConnections(new[] { connection }, dbTransaction, this.SecurityProvider);
                        dbTransaction.Commit();

                        return bResult;
                    }
                    catch (Exception ex)
                    {
                        this.Rollback(dbTransaction);
                        LogManager.LogError(ex);
                        UIService.ShowMessage(ex.ToString());
                        return null;
                    }
                    finally
                    {
                        dbTransaction.Dispose();
                    }
                }
            }
        }
    }
}

/*
 * Stores and searches connection rows for the SQL-backed data source. UpdateConnection encrypts
 * and compresses a connection, then writes it with an UPDATE statement. On an advanced data
 * source, that statement's text is built by replacing markers in a template, and extra columns are
 * added only when the security layer supports permission changes or repositories. The helpers
 * build add and update commands, load license data into settings, import decrypted connection
 * rows, and read or delete per-user roaming rows. The search turns each criterion into a predicate
 * and parameters numbered by its position, then runs one SELECT over the children of the given
 * roots.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.DataSource;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.OS;
using Daldevel.RemoteDesktopManager.SchemaUpgrade;
using Daldevel.RemoteDesktopManager.Security;
using Daldevel.RemoteDesktopManager.Services;
using Daldevel.Sparkle;
using Daldevel.Utils;
using Daldevel.Hub.Interoperability.Common;
using Environment = System.Environment;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// Implements connection data source for sqlite and sql server
    /// </summary>
    public abstract partial class DatabaseConnectionDataSource: BaseConnectionDataSource, IDatabaseUpdater, IDatabaseConnectionDataSource
    {
        #region Function

        /// <summary>
        /// Writes one connection through the caller's transaction. A basic data source updates only
        /// the ConnectionData blob, keyed by ID. An advanced one rewrites the metadata columns too
        /// and may splice in permission and repository assignments. Nothing is written if
        /// encryption or compression returns an empty string.
        /// </summary>
        protected virtual void UpdateConnection(Connection connection, IDbTransaction dbTransaction, ISecurityProvider provider, Guid? repositoryID)
        {
            //since we are going to use this instance to update the connection, we switch to Xml.
            connection.SerializationMode = SerializationMode.Xml;

            // We invoke IConnectionDataSource so policies will get evaluated before writing in the repository
            var connectionDataString = provider.Encrypt(this, connection);

            // An empty result from the provider ends the update here, before any SQL is built, so
            // the stored row stays unchanged.
            if (string.IsNullOrEmpty(connectionDataString))
                return;



            // Compression runs on the encrypted text, so the column holds compressed ciphertext;
            // an empty result again aborts the write.
            connectionDataString = CompressData(connectionDataString);



            if (string.IsNullOrEmpty(connectionDataString))
                return;


            string sql = @"UPDATE [|PREFIX|Connections] SET [ConnectionData] = @ConnectionData WHERE [ID] = @ID";

            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            parameters.Add(CreateParameter("@ConnectionData", connectionDataString));


            // Tracks whether @ID still has to be bound. The repository branch binds it itself and
            // clears this flag so the parameter is added exactly once.
            var ignoreID = true;

            if (IsAdvancedDataSource)
            {
                // This full statement replaces the basic one, so every parameter named in it must
                // be added in this branch.
                sql = @"UPDATE [|PREFIX|Connections] SET [SecurityGroupID] = @SecurityGroupID, [Name] = @Name, [ConnectionType] = @ConnectionType, [ConnectionSubType] = @ConnectionSubType,
            [Group] = @Group,[MetaData] = @MetaData, [UpdateTime]  = @UpdateTime, [LastModifiedWindowsUser] = @LastModifiedWindowsUser, [LastModifiedUser] = @LastModifiedUser, [ConnectionData] = @ConnectionData WHERE [ID] = @ID";



                object securityGroup = connection.SecurityGroup;

                // An empty Guid security group is stored as DBNull, so the column holds NULL
                // rather than an all-zero identifier.
                if (securityGroup.ToGuid() == Guid.Empty)
                    securityGroup = DBNull.Value;

                parameters.Add(CreateParameter(""+
                    "@SecurityGroupID", securityGroup));
                parameters.Add(CreateParameter("@Name", connection.Name));
                parameters.Add(CreateParameter("@ConnectionType", connection.ConnectionType));
                parameters.Add(CreateParameter("@ConnectionSubType", connection.ConnectionSubType));
                parameters.Add(CreateParameter("@Group", connection.Group));
                parameters.Add(CreateParameter("@MetaData", RDMOBusinessHelper.GetMetaDataString(connection)));
                // The update time is taken in UTC at the moment the statement is built, not read
                // from the connection.
                parameters.Add(CreateParameter("@UpdateTime", DateTime.UtcNow));
                parameters.Add(CreateParameter("@LastModifiedWindowsUser", ToDBValue(SecurityManager.CurrentWindowsUserName, 0)));
                parameters.Add(CreateParameter("@LastModifiedUser", ToDBValue(SecurityManager.CurrentLoggedUserName, 0)));

                SetUnsafePasswordParameter(connection, parameters);

                // The permission marker is handled in both branches, so the marker text never
                // reaches the database. Each time a permission change is saved, a fresh
                // PermissionID Guid is bound.
                if (Security != null && Security.IsPermissionChangedSupported && connection.PermissionChanged)
                {
                    // The marker is re-appended after the inserted assignment, so later
                    // replacements of the same marker still find it.
                    sql = sql.Replace(MarkerSqlUpsertRevision, string.Format(@", [PermissionID] = @PermissionID {0}", MarkerSqlUpsertRevision));
                    parameters.Add(CreateParameter("@PermissionID", GetGuidValue(Guid.NewGuid())));
                }
                else
                {
                    sql = sql.Replace(MarkerSqlUpsertRevision, string.Empty);

                }



                // Only change the repositoryID if the supplied value is either not NULL or if the original is NULL
                // We do this because a neewly created connection will not have an ID and it will cause a SQL error
                // to add it in the UPDATE statement which is only used to update repository information or connection information
                // according to the caller.
                if (Security != null && Security.IsRepositorySupported)
                {
                    // Builds the body of a CASE expression for [RepositoryID]. The first matching
                    // WHEN wins, and a row that matches no branch keeps its current value through
                    // ELSE [RepositoryID].
                    string originalRepoCaseSetString =
                        @"WHEN @RepositoryID = @OriginalRepositoryID THEN @OriginalRepositoryID WHEN [ID] = @ID THEN @DefaultRepositoryID WHEN [ID] IS NULL THEN @DefaultRepositoryID | MarkerRepositoryIDCasePart  ELSE [RepositoryID] END";
                    // The extra WHEN branch on [OriginalRepositoryID] is included only when that
                    // column is supported. Otherwise the placeholder is removed and the CASE has
                    // three branches.
                    string origRepoIDStringPart = IsOriginalRepositoryIDSupported == false ? string.Empty : @"| WHEN [OriginalRepositoryID] IS NULL THEN @OriginalRepositoryID";
                    originalRepoCaseSetString = originalRepoCaseSetString.Replace(@"| MarkerRepositoryIDCasePart", origRepoIDStringPart);

                    // This replacement has to run after the CASE text above has been completed,
                    // because it splices that text into the statement at the repository marker.
                    sql = sql.Replace(MarkerSqlRepositoryIDRevision, string.Format(@", [RepositoryID] =CASE {0}", originalRepoCaseSetString));

                    // GetRepositoryID receives both the connection and the optional override, and
                    // its result becomes @RepositoryID, which the CASE compares against
                    // @OriginalRepositoryID.
                    parameters.Add(CreateParameter("@RepositoryID", GetRepositoryID(connection, repositoryID)));
                    parameters.Add(CreateParameter("@ID", GetGuidValue(connection.ID)));

                    ignoreID = false;
                    // The default repository ID comes from ConnectionDefinitionManager and fills
                    // the branches that assign @DefaultRepositoryID.
                    parameters.Add(CreateParameter("@DefaultRepositoryID", GetGuidValue(ConnectionDefinitionManager.DefaultRepositoryID)));
                }
                else
                {
                    // Without repository support, the marker is dropped and [RepositoryID] is left
                    // out of the statement entirely.
                    sql = sql.Replace(MarkerSqlRepositoryIDRevision, string.Empty);
                }
            }

            // Binds @ID for the basic statement and for advanced statements that skipped the
            // repository branch.
            if(ignoreID)
                parameters.Add(CreateParameter("@ID", GetGuidValue(connection.ID)));



            // The table prefix is substituted last, after all marker splicing, so every table
            // reference in the final text receives it.
            sql = sql.Replace("|PREFIX|", SQLTablePrefix);


            int px = ExecuteNonQuery(sql, dbTransaction, parameters.ToArray());
        }

        /// <summary>
        /// Returns an empty string when no unsafe-password key is configured. Otherwise it encrypts
        /// the value with SecurityManager.ConnectionUnsafePassword as the key.
        /// </summary>
        private static string CreateUnsafePassword(string value)
        {
            return string.IsNullOrEmpty(SecurityManager.ConnectionUnsafePassword) ? string.Empty : EncryptionUtils.Encrypt(value, SecurityManager.ConnectionUnsafePassword);
        }

        /// <summary>
        /// Save licence data
        /// </summary>
        /// <param name="setting">The settings</param>
        /// <param name="data">The licence data in XML</param>
        private static void SaveLicensesData(DataSourceSettings setting, string data)
        {
            // A null settings object makes this a no-op; its licenses are left as they were.
            if (setting == null)
                return;

            // Empty data clears the licenses to a zero-length array instead of leaving the
            // previous list in place.
            if (string.IsNullOrEmpty(data))
            {
                setting.Licenses = new DataSourceLicense[0];
                return;
            }

            // The data is decrypted with the fixed key from GetEncryptKey. The result is
            // deserialized as a list of licenses and stored as an array.
            var decrypted = BusinessManager.EncryptionService.DecryptBasic(data, GetEncryptKey());
            setting.Licenses = SerializationManager.LoadObjectFromString<List<DataSourceLicense>>(decrypted, true).ToArray();
        }



        /// <summary>
        /// Supplies the constant key that SaveLicensesData passes to DecryptBasic.
        /// </summary>
        private static string GetEncryptKey()
        {
            return "LICENSE_ENCRYPTION_KEY_PLACEHOLDER";
        }

        /// <summary>
        /// Writes a debug line only when the static flag is set, the ConnectionService debug level
        /// is enabled, and the row has no deserialized Connection.
        /// </summary>
        private static void CanLogDebugConnectionServiceInsert(DatabaseConnectionInformation conInfo)
        {
            if (cc158e8e934bcb14b7b05771a8730ca09)
            {
                if (OptionManager.Options.IsDebugLevel(DebugLevel.ConnectionService))
                {
                    if (conInfo.Connection == null)
                    {
                        // The logged label falls back from Data to Value, then to the literal
                        // "<empty>", so the log line is never blank. isData separately reports
                        // whether Data was present.
                        var xmlelement = conInfo.Data;
                        if (string.IsNullOrEmpty(xmlelement))
                        {
                            xmlelement = conInfo.Value;

                            if (string.IsNullOrEmpty(xmlelement))
                                xmlelement = "<empty>";
                        }

                        LogManager.LogDebug($"Robin out: DisplaySourceConnectionBrowser.ConnectionsRead id:{conInfo.ConnectionID} name:{xmlelement} isData:{(string.IsNullOrEmpty(conInfo.Data) ? "false" : "true")}", DebugLevel.ConnectionService, false);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the add-connection command on the given connection, or returns null when none is
        /// supplied. The INSERT column list is passed to InjectOriginalRepositorySql together with
        /// the original repository ID.
        /// </summary>
        private IDbCommand CreateSPAddConnection(IDbConnection dbConnection, Guid originalRepositoryID)
        {
            if (dbConnection == null)
                return null;

            IDbCommand command = CreateDbCommand("SPAddConnectionEx", dbConnection);
            string sql = @"INSERT INTO [|PREFIX|Connections] ([ID],[RepositoryID],[ParentID],[OriginalRepositoryID],[Name],[ConnectionSubType],[ConnectionType],[Description],[Host],[Gateway],[GroupName],[MetaData],[CredentialID],[CreateTime],[UpdateTime],[SecurityGroupID],[PermissionID],[CreatedWindowsUser],[CreatedUser],[LastModifiedWindowsUser],[LastModifiedUser],[ConnectionData]) VALUES ";
            AddConnectionParameters(command);
            InjectOriginalRepositorySql(command, ref sql, originalRepositoryID);

            // Each of the four original-repository markers still in the command text after
            // injection is removed, so none of them reaches the database.
            string commandText = command.CommandText.Replace("|MARKER_ORIGINAL_REPOSITORY_1|", string.Empty);
            commandText = commandText.Replace("|MARKER_ORIGINAL_REPOSITORY_2|", string.Empty);
            commandText = commandText.Replace("|MARKER_ORIGINAL_REPOSITORY_3|", string.Empty);
            commandText = commandText.Replace("|MARKER_ORIGINAL_REPOSITORY_4|", string.Empty);
            commandText = commandText.Replace("[|PREFIX|", SQLTablePrefix);
            command.CommandText = commandText;
            // PrepareDbCommand is called only after all text edits, so it sees the final command
            // text.
            PrepareDbCommand(command);

            return command;
        }

        /// <summary>
        /// Builds an update command by the same pattern as the add command. InjectRepositorySql
        /// runs once on the SET clause and again on the WHERE clause with the template argument.
        /// </summary>
        private IDbCommand CreateSPUpdateConnection(IDbConnection dbConnection, bool ignoreID = false)
        {
            if (dbConnection == null)
                return null;
            IDbCommand command = CreateDbCommand("SPAddConnectionEx", dbConnection);

            string sql = @"UPDATE [|PREFIX|Connections] SET [ParentID] = @ParentID,[Name] = @Name,[ConnectionSubType] = @ConnectionSubType,[Description] = @Description,[Host] = @Host,[Gateway] = @Gateway,[GroupName] = @GroupName,[MetaData] = @MetaData,[CredentialID] = @CredentialID,[CreateTime] = @CreateTime,[UpdateTime] = @UpdateTime,[SecurityGroupID] = @SecurityGroupID,[PermissionID] = @PermissionID,[LastModifiedWindowsUser] = @LastModifiedWindowsUser,[LastModifiedUser] = @LastModifiedUser,[ConnectionData] = @ConnectionData";
            AddConnectionParameters(command);
            InjectRepositorySql(command, ref sql, ignoreID);
            // BackupAndDisableAutoIncrement runs between the two repository injections, and
            // RestoreAutoIncrement runs after both. Together they bracket the WHERE clause edits.
            BackupAndDisableAutoIncrement(command, ref sql, ignoreID);
            string valueSql = @" WHERE [ID] = @ID;";

            InjectRepositorySql(command, ref valueSql, ignoreID, "@template", true);
            RestoreAutoIncrement(command, ignoreID);
            command.CommandText = command.CommandText.Replace("[|PREFIX|", SQLTablePrefix);
            PrepareDbCommand(command);
            return command;
        }

        private void ReadConnectionsNonSp(List<DatabaseConnectionInformation> listOfcon, List<Connection> connections)
        {
           // All rows are decrypted and deserialized in one batch before the loop, so each item
           // already carries its Connection, Data and Value when it is logged and imported.
           DatabaseConnectionInformation.DecryptAndDeserializeData(this, listOfcon);

            // The security provider is read once and assigned to every row.
            var securityProvider = SecurityProvider;
            foreach (var conInfo in listOfcon)
            {
                CanLogDebugConnectionServiceInsert(conInfo);
                conInfo.SecurityProvider = securityProvider;
                // Only rows that import successfully and end up with a non-null Connection are
                // appended to the caller's list. Failed rows are skipped without error.
                if (ImportConnectionData(conInfo))
                {
                    if (conInfo.Connection != null)
                        connections.Add(conInfo.Connection);
                }
            }
        }

        /// <summary>
        /// Removes every roaming-setting row for the given user and type; a pair with no rows
        /// deletes nothing.
        /// </summary>
        private void DeleteUserRoamingSetting(Guid userInfoID, UserRoamingSettingType type)
        {
            using (var conn = CreateDbConnection())
            {
                OpenConnection(conn);

                string sql = @"DELETE FROM [|PREFIX|UserInfoRoamingSetting] WHERE [UserInfoID]=@UserInfoID AND [RoamingType]=@Type";

                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                parameters.Add(CreateParameter("@UserInfoID", GetGuidValue(userInfoID)));
                parameters.Add(CreateParameter("@Type", (int)type));

                // The type is bound as its integer enum value, matching how UserInfoHasRoaming
                // queries [RoamingType].
                ExecuteNonQuery(sql, parameters.ToArray());
            }
        }

        /// <summary>
        /// Duplicate-root detection applies only to Active Directory connections; null and every
        /// other type return immediately.
        /// </summary>
        private void DetectDuplicateRootConnections(Connection connection, IDbTransaction dbTransaction, Guid? overrideRepositoryId,
            bool forceUpdateID)
        {
            if (connection == null)
                return;

            if (connection.ConnectionType != ConnectionType.ActiveDirectory)
                return;


            // An override repository ID, converted to a string, takes precedence over this data
            // source's own RepositoryID.
            DetectDuplicateRoots(connection, dbTransaction, overrideRepositoryId.HasValue? overrideRepositoryId.ToString(): this.RepositoryID, forceUpdateID);
        }


        /// <summary>
        /// Reports whether the current user has at least one roaming row of the given type, by
        /// counting matches for SecurityManager.UserInfoID.
        /// </summary>
        private bool UserInfoHasRoaming(UserRoamingSettingType type)
        {
            using (var conn = CreateDbConnection())
            {
                OpenConnection(conn);

                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                parameters.Add(CreateParameter("@UserInfoID", GetGuidValue(SecurityManager.UserInfoID)));
                parameters.Add(CreateParameter("@Type", (int)type));

                return this.ExecuteScalar(@"SELECT COUNT(*) FROM [|PREFIX|UserInfoRoamingSetting] WHERE [UserInfoID]=@UserInfoID AND [RoamingType]=@Type", parameters.ToArray()) > 0;
            }
        }

        /// <summary>
        /// query database for connections
        /// </summary>
        /// <param name="roots">ID of root connection</param>
        /// <returns>an array of connection</returns>
        private Connection[] GetConnectionsQuery(Guid[] roots, MultiVaultSearchItemParameters criteria)
        {
            const string debuglabel = "Database.GetConnectionsQuery";
            // Disposing the stopwatch at the end of the using block times the whole query,
            // including early returns.
            using (var stopwatch = DebugStopwatchManager.Create(debuglabel))
            {
                List<Connection> connections = new List<Connection>();

                string rootCriteria = string.Empty;
                // Builds a quoted, comma-separated list for the IN clause. For example, two roots
                // give 'g1','g2'. Null or empty roots leave it empty, which later returns an empty
                // result.
                if (roots != null)
                {
                    if (roots.Any())
                    {
                        foreach (var guid in roots)
                        {
                            if (string.IsNullOrWhiteSpace(rootCriteria))
                            {
                                rootCriteria = "'" + guid + "'";
                            }
                            else
                            {
                                rootCriteria += ",'" + guid + "'";
                            }
                        }
                    }
                }

                List<string> predicates = new List<string>();
                var listOfParameter = new List<IDbDataParameter>();
                // The index advances with every search item, including Invalid and skipped ones,
                // so parameter suffixes stay unique. For example, a type item followed by a text
                // item binds @0 and @name1.
                int index = 0;

                var searchItems = criteria.Data;
                for (int itemIndex = 0; itemIndex < searchItems.Length; itemIndex++, index++)
                {
                    var searchItem = searchItems[itemIndex];
                    switch (searchItem.SearchItemType)
                    {
                        case SearchItemType.Invalid:
                            break;
                        case SearchItemType.ConnectionType:
                            predicates.Add(string.Format("[ConnectionType] = @{0}", index));
                            // The type is parsed by name. A name that is not a ConnectionType
                            // makes Enum.Parse throw, and because this loop is outside the try
                            // below, the exception reaches the caller.
                            listOfParameter.Add(CreateParameter("@" + index, (int)Enum.Parse(typeof(ConnectionType), ((string)searchItem.Value))));
                            break;
                        case SearchItemType.DateType:
                            // Both date bounds are inclusive, so rows updated exactly at BeginDate
                            // or EndDate match.
                            predicates.Add(string.Format("([UpdateTime] >= @BeginDate{0} AND [UpdateTime] <= @EndDate{0})", index));
                            listOfParameter.Add(CreateParameter("@BeginDate" + index, searchItem.BeginDate));
                            listOfParameter.Add(CreateParameter("@EndDate" + index, searchItem.EndDate));
                            break;
                        case SearchItemType.CreationDateType:
                            predicates.Add(string.Format("([CreateTime] >= @CreateBeginDate{0} AND [CreateTime] <= @CreateEndDate{0})", index));
                            listOfParameter.Add(CreateParameter("@CreateBeginDate" + index, searchItem.BeginDate));
                            listOfParameter.Add(CreateParameter("@CreateEndDate" + index, searchItem.EndDate));
                            break;
                        case SearchItemType.Text:
                            // An empty text criterion adds no predicate. Continue still runs the
                            // loop increments, so the index advances.
                            if (string.IsNullOrEmpty((string)searchItem.Value))
                                continue;
                            if (searchItem.ExpressionOption == SearchItemText.Any)
                            {
                                // In Any mode the raw value is bound without LikeEscapeString and
                                // without the ESCAPE clause. LIKE therefore matches it as given,
                                // with any % or _ in it acting as wildcards.
                                predicates.Add(string.Format("([Name] LIKE @name{0} OR [Description] LIKE @description{0})", index));
                                listOfParameter.Add(CreateParameter("@name" + index, searchItem.Value));
                                listOfParameter.Add(CreateParameter("@description" + index, searchItem.Value));
                                continue;
                            }
                            // AnyBegining and AnyPosition set anyStart, and AnyEnd and AnyPosition
                            // set anyEnd. AnyPosition therefore passes true for both to
                            // LikeEscapeString.
                            bool anyStart = searchItem.ExpressionOption == SearchItemText.AnyBegining || searchItem.ExpressionOption == SearchItemText.AnyPosition;
                            bool anyEnd = searchItem.ExpressionOption == SearchItemText.AnyEnd || searchItem.ExpressionOption == SearchItemText.AnyPosition;
                            // In C# the escaped backslash yields a single backslash, so SQL sees
                            // ESCAPE '\', which matches the escaping applied by LikeEscapeString.
                            predicates.Add(string.Format("([Name] LIKE @name{0} ESCAPE '\\')", index));
                            listOfParameter.Add(CreateParameter("@name" + index, LikeEscapeString((string)searchItem.Value, anyStart, anyEnd)));
                            break;
                        // Works like Text but searches [MetaData]. Any mode also checks Name and
                        // Description, while the positional modes check only MetaData.
                        case SearchItemType.IntegrationText:
                            if (!string.IsNullOrEmpty((string)searchItem.Value))
                            {
                                if (searchItem.ExpressionOption == SearchItemText.Any)
                                {
                                    predicates.Add(string.Format("([MetaData] LIKE @MetaDataName{0} OR [Name] LIKE @name{0} OR [Description] LIKE @description{0})", index));
                                    listOfParameter.Add(CreateParameter("@MetaDataName" + index, searchItem.Value));
                                    listOfParameter.Add(CreateParameter("@name" + index, searchItem.Value));
                                    listOfParameter.Add(CreateParameter("@description" + index, searchItem.Value));
                                    continue;
                                }
                                bool anyStart2 = searchItem.ExpressionOption == SearchItemText.AnyBegining || searchItem.ExpressionOption == SearchItemText.AnyPosition;
                                bool anyEnd2 = searchItem.ExpressionOption == SearchItemText.AnyEnd || searchItem.ExpressionOption == SearchItemText.AnyPosition;
                                predicates.Add(string.Format("([MetaData] LIKE @MetaDataName{0} ESCAPE '\\')", index));
                                listOfParameter.Add(CreateParameter("@MetaDataName" + index, LikeEscapeString((string)searchItem.Value, anyStart2, anyEnd2)));
                            }
                            break;
                    }
                }

                DataTable dataTable;
                try
                {
                    // No usable predicate or no root yields an empty array without querying, so an
                    // empty WHERE clause or IN list is never sent.
                    if (predicates.Count < 1 || string.IsNullOrWhiteSpace(rootCriteria))
                        return new Connection[0];

                    // NOLOCK is a SQL Server table hint. Both the table prefix and the root list
                    // are formatted directly into the text, while all criterion values are bound
                    // as parameters.
                    dataTable = GetData(string.Format(@"SELECT  [RepositoryID],[ID],[ConnectionType],[Name],[Group],[Description] FROM [{0}Connections](NOLOCK) WHERE [ParentID] IN ({1}) AND  ({2})", SQLTablePrefix, rootCriteria, BuildPredicates(predicates)), listOfParameter.ToArray());
                }
                catch (Exception ex)
                {
                    // A query failure is logged silently and returns an empty array, so callers
                    // cannot tell a failure from no matches.
                    LogManager.LogSilentError(ex);
                    return new Connection[0];
                }

                if (dataTable == null)
                    return new Connection[0];

                foreach (DataRow dataRow in dataTable.Rows)
                {
                    if (dataRow == null)
                        continue;
                    string repositoryID = DataRowHelper.GetStringField(dataRow, "RepositoryID");
                    string connectionID = DataRowHelper.GetStringField(dataRow, "ID");

                    Connection connection;
                    // For the current repository the connection already in memory is used, and a
                    // row whose ID is not found yields null and is skipped.
                    if (RepositoryManager.IsCurrentRepository(DataSourceManager.DataSourceID, repositoryID))
                    {
                        connection = ConnectionManager.FindConnection(connectionID);
                    }
                    else
                    {
                        // For other repositories a new instance of the row's type is created. Only
                        // the columns selected above are filled in.
                        connection = ConnectionManager.CreateConnectionInstance((ConnectionType)DataRowHelper.GetIntField(dataRow, "ConnectionType"));
                        connection.ID = new Guid(connectionID);
                        connection.RepositoryID = repositoryID;
                        connection.Name = DataRowHelper.GetStringField(dataRow, "Name");
                        connection.Group = DataRowHelper.GetStringField(dataRow, "Group");
                        connection.Description = DataRowHelper.GetStringField(dataRow, "Description");
                    }

                    if (connection != null)
                        connections.Add(connection);
                }

                return connections.ToArray();
            }
        }
        #endregion

    }
}

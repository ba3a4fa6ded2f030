/*
 * Builds the SQL text, parameters and settings that the database-backed connection data source
 * uses to read and write its store. Repository scoping is applied in two ways: as parameters for
 * the max-version query, and by replacing a placeholder in command text. Connection strings are
 * rebuilt so that user-supplied advanced parameters override existing options. Inserts run inside
 * a caller-supplied transaction. The other helpers open their own connection with
 * CreateDbConnection and OpenConnection before they execute anything.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Business.Extensions;
using Daldevel.RemoteDesktopManager.Business.Utils;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// Database connection base class
    /// </summary>
    public abstract partial class DatabaseConnectionDataSource : BaseConnectionDataSource, IDatabaseUpdater, IDatabaseConnectionDataSource
    {
        /// <summary>
        /// Get the max version available in the database
        /// </summary>
        protected virtual byte[] GetMaxSessionVersion()
        {
            // The three repository ids scope the version query to the current repository, the
            // default repository and the global repository. When this.RepositoryID is not usable,
            // GetGuidValue is given the default repository id as a fallback.
            var parms = new[]
            {
                CreateParameter("@RepositoryID", GetGuidValue(this.RepositoryID, ConnectionDefinitionManager.DefaultRepositoryID)),
                CreateParameter("@DefaultRepository", GetGuidValue(ConnectionDefinitionManager.DefaultRepositoryID)),
                CreateParameter("@GlobalRepository", GetGuidValue(RepositoryManager.GlobalRepositoryID))
            };

            using (var connection = this.CreateDbConnection())
            {
                this.OpenConnection(connection);

                // Only the first row matters: column 0 is the stored version and column 1 is the
                // required version. Both are converted to byte arrays before they are compared.
                var dataReader = this.ExecuteReader(this.SQLMaxVersion, connection, parms);
                while (dataReader.Read())
                {
                    var version = ConvertVersionToBytes(dataReader[0]);
                    var requiredVersion = ConvertVersionToBytes(dataReader[1]);

                    // A null stored version, like an empty result set, makes the caller start from
                    // MinVersion.
                    if (version == null)
                        return MinVersion;

                    // When the comparer ranks the required version below the stored one, the
                    // connection is dropped. The message offers a fix only if this source supports
                    // resetting connection history.
                    if (ByteArrayComparer.CompareArray(requiredVersion, version) < 0)
                        throw new DisconnectConnectionException(this.SupportResetConnectionHistorySQL ? MsgResources.YourUnderlyingDatabaseHasInconsistencyIssuesFixIT : MsgResources.YourUnderlyingDatabaseHasInconsistencyIssues, this);

                    return version;
                }

                return MinVersion;
            }
        }

        /// <summary>
        /// Get Repository id
        /// </summary>
        /// <returns></returns>
        protected object GetRepositoryID(Connection connection, Guid? repositoryID)
        {
            // The repository is chosen in priority order. Templates always go to the global
            // repository. An explicit repositoryID comes next. Otherwise the data source's own
            // RepositoryID is used, falling back to the default repository.
            if (connection.IsTemplate)
                return GetGuidValue(RepositoryManager.GlobalRepositoryID);

            if (repositoryID.HasValue)
                return GetGuidValue(repositoryID);

            return GetGuidValue(RepositoryID, ConnectionDefinitionManager.DefaultRepositoryID);
        }

        /// <summary>
        /// Inject Advanced setup options
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        protected virtual string InjectAdvancedSettings(string connectionString)
        {

            // The trailing ";" ensures the last option is terminated before SplitConnectionString
            // breaks the string into options.
            connectionString = connectionString.EnsureTraillingString(";");
            var optionsList = SplitConnectionString(connectionString);

            // Each option is split at its first "=" only, so values that contain "=" stay whole.
            // Fragments with no "=" or with a blank key are dropped.
            var attrOptions =
                optionsList.Where(option => option.Contains("=")).Select(
                    option =>
                        new Tuple<string, string>(option.Substring(0, option.IndexOf("=")),
                            option.Substring(option.IndexOf("=") + 1)))
                    .Where(option => !string.IsNullOrWhiteSpace(option.Item1)).ToList();

            List<Tuple<string, string>> otherOptions = attrOptions.ToList();

            // keep only the last value of a repeated option
            attrOptions.ForEach(attrOption =>
            {
                // The ForEach walks the original list while removing from a copy. Tuple equality
                // removes the first matching key/value pair, so earlier duplicates go and the last
                // one stays. For example, a=1 then a=3: at a=1 the count is 2, so a=1 is removed;
                // at a=3 the count is 1, so a=3 is kept.
                if (otherOptions.Count(option => option.Item1.Trim() == attrOption.Item1.Trim()) > 1)
                    otherOptions.Remove(attrOption);
            });

            // Advanced parameters are ";"-separated and trimmed, with empty entries dropped. A
            // null AdvancedParameters is treated as empty.
            string[] splitedAdvancedParameters = (AdvancedParameters ?? String.Empty).Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries).Select(value => value.Trim()).ToArray();

            // nothing to do
            if (splitedAdvancedParameters.IsNullOrEmpty())
            {
                // Aggregate has no seed here, so at least one option must survive. With none, it
                // throws InvalidOperationException.
                return
                    (otherOptions.Select(tuple => tuple.Item1 + "=" + tuple.Item2).Aggregate((s1, s2) => s1 + ";" + s2))
                        .EnsureTraillingString(";");
            }

            // Advanced keys are trimmed, and the value is everything after the first "=". An entry
            // without "=" becomes a key with an empty value. Keys named userid or password, in any
            // case, are ignored, so those credentials cannot be set this way.
            splitedAdvancedParameters
                .Select(
                    splitedParameter =>
                        new Tuple<string, string>(splitedParameter.Split('=')[0].Trim(),
                            splitedParameter.Contains("=") ? splitedParameter.Substring(splitedParameter.IndexOf("=") + 1) : string.Empty))
                .Where(advancedOption => !string.IsNullOrEmpty(advancedOption.Item1))
                .Where(advancedOption => !string.Equals(advancedOption.Item1, "userid", StringComparison.OrdinalIgnoreCase) && !string.Equals(advancedOption.Item1, "password", StringComparison.OrdinalIgnoreCase))
                .ToList()
                .ForEach(advancedOption =>
                {
                    // The key match is case-sensitive against the trimmed existing key. The
                    // replacement is appended at the end. For example, if the split yields a=1,
                    // b=2 and a=3, and the advanced parameters are "b=5;Password=x;c", the result
                    // is "a=3;b=5;c=;".
                    otherOptions.RemoveAll(attrOption => attrOption.Item1.Trim() == advancedOption.Item1);
                    otherOptions.Add(advancedOption);
                });

            return
                (otherOptions.Select(tuple => tuple.Item1 + "=" + tuple.Item2).Aggregate((s1, s2) => s1 + ";" + s2))
                    .EnsureTraillingString(";");
        }

        /// <summary>
        /// Inject database query required to deal with repository support
        /// </summary>
        /// <param name="dbCommand">db command</param>
        /// <param name="filterPrefix">Where prefix</param>
        /// <param name="allEntries">Flag for injecting repository id or not</param>
        /// <param name="tableAlias">Table alias</param>
        /// <param name="includeMovedToOtherRepo">This flag should be used in method where user can find connection that doesn't belong to the current repository(Duplicate for example)</param>
        protected virtual void InjectRepositorySql(IDbCommand dbCommand, ref string filterPrefix, bool allEntries = false, string tableAlias = "c", bool includeMovedToOtherRepo = false)
        {
            // A null command and a non-advanced source both leave the command text and
            // filterPrefix unchanged.
            if (dbCommand == null)
                return;

            if (!IsAdvancedDataSource)
                return;

            // nothing to do
            if (this.Security == null || !this.Security.IsRepositorySupported || allEntries)
            {
                // The placeholder is removed so the SQL stays valid when no repository filter
                // applies. filterPrefix is left as it was, because no condition was added.
                dbCommand.CommandText = dbCommand.CommandText.Replace(Resources.SQLInjectRepositoryPlaceHolder, string.Empty);
                return;
            }
            var additionnalParameter = string.Empty;
            if (includeMovedToOtherRepo)
            {
                // With includeMovedToOtherRepo, rows whose RepositoryId is null also match. The
                // null test uses this source's own syntax.
                additionnalParameter = $" OR {tableAlias}.RepositoryId {this.SQLIsNullSyntax}";
            }
            // filterPrefix fills the fragment's leading keyword, such as WHERE or AND. The alias
            // qualifies the RepositoryId column.
            dbCommand.CommandText = dbCommand.CommandText.Replace(Resources.SQLInjectRepositoryPlaceHolder, string.Format(Resources.SQLInjectRepository, filterPrefix, this.SQLIsNullSyntax, tableAlias, additionnalParameter));
            // Parameter names get the alias as a suffix so that several injections into one
            // command do not collide. The default alias "c" adds no suffix, which gives plain
            // names such as @RepositoryID.
            tableAlias = (tableAlias == "c") ? "" : tableAlias;
            this.AddParameter(dbCommand, "@DefaultRepository" + tableAlias, ConnectionDefinitionManager.DefaultRepositoryID);
            // A RepositoryID that is not a GUID falls back to the default repository id.
            var currentRepoId = StringUtils.IsGuid(this.RepositoryID) ? new Guid(this.RepositoryID) : ConnectionDefinitionManager.DefaultRepositoryID;
            this.AddParameter(dbCommand, "@RepositoryID" + tableAlias, GetGuidValue(currentRepoId, ConnectionDefinitionManager.DefaultRepositoryID));
            this.AddParameter(dbCommand, "@GlobalRepository" + tableAlias, GetGuidValue(RepositoryManager.GlobalRepositoryID));
            
            if (includeMovedToOtherRepo)
            {
                this.AddParameter(dbCommand, "@MovedCurrentRepositoryID" + tableAlias, ConnectionDefinitionManager.DefaultRepositoryID);
                this.AddParameter(dbCommand, "@MovedDefaultRepository" + tableAlias, GetGuidValue(currentRepoId, ConnectionDefinitionManager.DefaultRepositoryID));
                this.AddParameter(dbCommand, "@MovedGlobalRepository" + tableAlias, GetGuidValue(RepositoryManager.GlobalRepositoryID));
            }

            // A filter is now present in the command, so later conditions must chain with AND.
            filterPrefix = "AND";
        }
        
        /// <summary>
        /// Insert Connection in Database
        /// </summary>
        protected void InsertConnection(Connection connection, IDbTransaction dbTransaction, ISecurityProvider provider, Guid? repositoryID)
        {
            // Normal serialization mode is set before the provider encrypts the connection.
            connection.SerializationMode = SerializationMode.Normal;
            var encryptedData = provider.Encrypt(this, connection);
            
            // If encryption or encoding produces an empty string, nothing is inserted and no error
            // is raised.
            if (string.IsNullOrEmpty(encryptedData))
                return;

            encryptedData = encryptedData.GetBase64Utf8EncodedString();
            if (string.IsNullOrEmpty(encryptedData))
                return;
            var sqlToInsert = "INSERT INTO [" + SQLTablePrefix + "Connections]  (Id, Data) VALUES (@ConnectionId, @Data)";

            var parms = new List<IDbDataParameter>();
            parms.Add(CreateParameter("@ConnectionId", GetGuidValue(connection.ID)));
            parms.Add(CreateParameter("@Data", encryptedData));
            // A basic source stores only Id and Data. An advanced source also stores searchable
            // metadata columns and the repository id.
            if (IsAdvancedDataSource)
            {
                sqlToInsert = "INSERT INTO [" + SQLTablePrefix + "Connections]  (Id, Data, UserGroupId, Name, ConnectionType, ConnectionSubType, [Group], Credentials, CreationDate, ModificationDate, CreatedByUserName, ModifiedByUserName, UnsecuredCredentials, RepositoryID) VALUES (@ConnectionId, @Data, @UserGroupId, @Name, @ConnectionType, @ConnectionSubType, @Group, @Credentials, @UtcCreationDate, @UtcModificationDate, @CreatedByUserName, @ModifiedByUserName, @UnsecuredCredentials, @RepositoryID )";

                object userGroupId = connection.SecurityGroup;

                // An empty security group GUID is stored as NULL rather than as an all-zero id.
                if (userGroupId.ToGuid() == Guid.Empty)
                    userGroupId = DBNull.Value;

                parms.Add(CreateParameter("@UserGroupId", userGroupId));
                parms.Add(CreateParameter("@Name", connection.Name));
                parms.Add(CreateParameter("@ConnectionType", connection.ConnectionType));
                parms.Add(CreateParameter("@ConnectionSubType", connection.ConnectionSubType));
                parms.Add(CreateParameter("@Group", connection.Group));
                parms.Add(CreateParameter("@Credentials", RDMOBusinessHelper.GetMetaDataString(connection)));
                // Creation and modification times are taken separately from DateTime.UtcNow, so
                // they may differ slightly.
                parms.Add(CreateParameter("@UtcCreationDate", DateTime.UtcNow));
                parms.Add(CreateParameter("@UtcModificationDate", DateTime.UtcNow));
                // The creator is recorded as the Windows user and the modifier as the logged-in
                // user, both passed through CleanUserName.
                parms.Add(CreateParameter("@CreatedByUserName", SecurityManager.CurrentWindowsUserName.CleanUserName()));
                parms.Add(CreateParameter("@ModifiedByUserName", SecurityManager.CurrentLoggedUserName.CleanUserName()));

                SetUnsafePasswordParameter(connection, parms);

                // The marker replacements change the statement only where the marker text occurs
                // in it. The @RepositoryID parameter is added only when repositories are
                // supported.
                if ((this.Security != null && this.Security.IsRepositorySupported))
                {
                    sqlToInsert = sqlToInsert.Replace(Resources.SQLInjectRepositoryPlaceHolder, Resources.SQLInjectionInsertRepositoryFragment);
                    sqlToInsert = sqlToInsert.Replace(Resources.SQLInjectRepositoryException, Resources.SQLInjectionInsertRepositoryException);
                    parms.Add(CreateParameter("@RepositoryID", this.GetRepositoryID(connection, repositoryID)));
                }
                else
                {
                    sqlToInsert = sqlToInsert.Replace(Resources.SQLInjectRepositoryPlaceHolder, string.Empty);
                    sqlToInsert = sqlToInsert.Replace(Resources.SQLInjectRepositoryException, string.Empty);
                }
            }

            // The table placeholder is replaced with SQLTablePrefix after every other
            // substitution.
            sqlToInsert = sqlToInsert.Replace(Resources.SQLInjectTablePlaceHolder, SQLTablePrefix);

            // The insert runs on the caller's transaction, so committing or rolling back is left
            // to the caller.
            int affectedRow = ExecuteNonQuery(sqlToInsert, dbTransaction, parms.ToArray());
        }

        /// <summary>
        /// Because of threading race condition, force update passwords of thread running on a non ready database source
        /// </summary>
        protected virtual bool IsReadyToQueryDatabase()
        {
            // The base implementation always reports the database as ready. Derived sources can
            // override this.
            return true;
        }

        /// <summary>
        /// Escape string
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startTag"></param>
        /// <param name="endTag"></param>
        /// <returns></returns>
        protected virtual string LikeEscapeString(string value, bool startTag = true, bool endTag = true)
        {
            // A null or empty value becomes a lone "%" wildcard when either flag is set, and an
            // empty string otherwise.
            if (string.IsNullOrEmpty(value))
                return (startTag || endTag) ? "%" : string.Empty;

            // startTag appends a trailing "%" and endTag prepends a leading one. No "%" is added
            // twice. For example, "abc" with both flags gives "%abc%".
            if (startTag && !value.EndsWith("%"))
                value += "%";

            if (endTag)
            {
                if (!value.StartsWith("%"))
                    value = "%" + value;
            }

            return value;
        }

        /// <summary>
        /// Process Datasource Settings related code
        /// </summary>
        /// <returns></returns>
        protected virtual DataSourceSettings ProcessDataSourceSettings(DataTable dataTable)
        {
            // An empty table returns fresh settings without saving them. Otherwise only the first
            // row is used.
            if (dataTable.Rows.Count == 0)
                return DataSourceManager.CreateNewDataSourceSettings();

            var row = dataTable.Rows[0];

            // A CacheFieldName column, if present, updates ConnectionCacheID as a side effect.
            if (dataTable.Columns.Contains(this.CacheFieldName))
                ConnectionCacheID = row[this.CacheFieldName].ToString();

            var version = string.Empty;
            if (dataTable.Columns.Contains("DatabaseVersion"))
                version = row["DatabaseVersion"].ToString();

            string settings = null;

            if (dataTable.Columns.Contains("Settings"))
                settings = row["Settings"].ToString();

            // Missing or empty settings are replaced by new defaults. These are saved at once and
            // stamped with the database version read above.
            if (string.IsNullOrEmpty(settings))
            {
                var saveSettings = DataSourceManager.CreateNewDataSourceSettings();
                SaveDataSourceSettings(saveSettings);
                UpDateDatabaseVersion(saveSettings, version);
                return saveSettings;
            }
            try
            {
                var dataSourceSettings = SerializationManager.LoadObjectFromString<DataSourceSettings>(settings);
                // A settings record that lacks a DBID gets a new uppercase GUID, and the settings
                // are saved so the id persists.
                if (string.IsNullOrEmpty(dataSourceSettings.DBID))
                {
                    dataSourceSettings.DBID = Guid.NewGuid().ToString().ToUpperInvariant();
                    SaveDataSourceSettings(dataSourceSettings);
                }

                UpDateDatabaseVersion(dataSourceSettings, version);
                return dataSourceSettings;
            }
            catch (Exception e)
            {
                // The catch also covers failures while saving or updating the version. The raw
                // settings text is shown only when DebugLevel is above zero. The fresh settings
                // returned here are not saved.
                LogManager.LogError(e.ToString());
                if (OptionManager.Options.DebugLevel > 0)
                    UIService.ShowErrorMessage(settings, false);

                return DataSourceManager.CreateNewDataSourceSettings();
            }
        }

        /// <summary>
        /// Read a repository from a record
        /// </summary>
        /// <param name="dataReader">record</param>
        /// <param name="readNextResult">read next result</param>
        /// <returns>repository</returns>
        protected virtual RepositoryEntity ReadRepository(IDataReader dataReader, bool readNextResult = true)
        {
            if (dataReader == null)
                return null;

            // Without repository support there is no repository result set to read.
            if (!this.Security.IsRepositorySupported)
                return null;

            // By default the reader first moves to the next result set. With readNextResult false,
            // it reads from the current one instead.
            if (!readNextResult || dataReader.NextResult())
            {
                if (dataReader.Read())
                {
                    // A NULL first column means the row has no repository.
                    if (dataReader[0] == DBNull.Value)
                        return null;
                    return RepositoryEntity.FromDataReader(dataReader);
                }
            }
            return null;
        }

        /// <summary>
        /// Save License Data
        /// </summary>
        /// <param name="licenses"></param>
        protected override BaseResultEntity SaveLicense(DataSourceLicense[] licenses)
        {
            object licenceParam = DBNull.Value;

            // A null or empty license array, or an encryption that yields an empty string, writes
            // NULL and so clears the stored licenses.
            if (!licenses.IsNullOrEmpty())
            {
                var license = BusinessManager.EncryptionService.EncryptBasic(SerializationManager.SaveObjectToString(licenses),EncryptionService.GetSalt());

                if (!string.IsNullOrEmpty(license))
                    licenceParam = license;
            }
            using (var connection = this.CreateDbConnection())
            {
                this.OpenConnection(connection);
                // The UPDATE has no WHERE clause, so it sets Licences on every row of the Version
                // table.
                var sql = "UPDATE [" + SQLTablePrefix + "Version] SET Licences = @Licences";

                var parms = new[]
                        {
                            CreateParameter("@Licences", licenceParam)
                        };

                var affectedRow = this.ExecuteNonQuery(sql, parms);
            }
            // The result is reported as Updated no matter how many rows the statement affected.
            return new Entities.SaveInfoEntity(SaveResult.Updated);
        }

        protected void SetUnsafePasswordParameter(Connection connection, List<IDbDataParameter> parameters)
        {
            string encryptedPassword = null;

            // UnsecuredCredentials is filled only when ConnectionUnsafePassword is set. The value
            // is the host password's UTF-8 bytes in base64. Otherwise the parameter carries null.
            if (!string.IsNullOrEmpty(SecurityManager.ConnectionUnsafePassword))
            {
                string password = ConnectionTypeManager.GetHostPassword(connection, false);
                encryptedPassword = Encoding.UTF8.GetBytes(password).GetBase64String();
            }

            parameters.Add(CreateParameter("@UnsecuredCredentials", encryptedPassword));
        }

        protected virtual IEnumerable<IDbCommand> SplitCommands(IDbCommand dbCommand)
        {
            // By default a command is not split: a null command gives an empty sequence, and
            // anything else comes back as a single element. Derived sources can override this to
            // split one command into several.
            if (dbCommand == null)
                return new IDbCommand[] { };

            return new IDbCommand[] { dbCommand };
        }
    }       
}

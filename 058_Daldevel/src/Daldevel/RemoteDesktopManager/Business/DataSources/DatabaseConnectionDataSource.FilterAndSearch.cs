/*
 * Searches an in-memory list of connections against a set of criteria, and prepares and reads the
 * database commands that load connection data. SearchConnections starts from
 * PrivateConnectionManager.Connections and narrows the list once per criterion, so criteria
 * combine as a logical AND. ReplaceCountPlaceholders sets the base command text.
 * ApplyCacheVersionFilter, ApplyRepositoryIdFilter and ApplyRepositoryOwnerFilter then replace
 * placeholders in that text and add parameters; the two that take forceReadTable by ref pass the
 * table prefix along. LoadConnectionInformation runs the finished command, either as one reader
 * with several result sets or as split commands, and returns the connection information, cached
 * connections, cache version and repository.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public abstract partial class DatabaseConnectionDataSource : BaseConnectionDataSource, IDatabaseUpdater, IDatabaseConnectionDataSource
    {
        #region Filter And Search

        #region New Filter And Search

        /// <summary>
        /// Each criterion in parameters.Data filters the current list and materializes it with
        /// ToList, so the next criterion sees only the survivors. For example, a ConnectionType
        /// criterion followed by a Name Contains criterion keeps only connections of that type
        /// whose name contains the text. Criterion types that no case handles leave the list
        /// unchanged.
        /// </summary>
        private Connection[] SearchConnections(MultiVaultSearchItemParameters parameters)
        {
            var output = new List<Connection>();

            output.AddRange(PrivateConnectionManager.Connections);

            // Counts the criteria that reached the end of the loop body. A Name or Host criterion
            // with a blank value leaves through continue before the increment, so it does not
            // count.
            int truc = 0;

            foreach (var data in parameters.Data)
            {
                switch (data.SearchItemType)
                {
                    case SearchItemType.ConnectionType:
                        // Enum.Parse is case-sensitive here and throws if data.Value does not name
                        // a ConnectionType member, which ends the whole search.
                        ConnectionType type = (ConnectionType)System.Enum.Parse(typeof(ConnectionType), data.Value);
                        output = output.Where(c => { return c.ConnectionType == type; }).ToList();
                        break;
                    case SearchItemType.PasswordOnly:
                        output = output.Where(c => { return c.HasCredential == data.ValueBool; }).ToList();
                        break;
                    case SearchItemType.HasAttachment:
                        // Relational operators bind tighter than ==, so this compares
                        // (AttachmentsCount > 0) with ValueBool. ValueBool false therefore keeps
                        // only connections with no attachments.
                        output = output.Where(c => { return c.AttachmentsCount > 0 == data.ValueBool; }).ToList();
                        break;
                    case SearchItemType.Name:
                        // A blank name criterion is ignored instead of matching every name or
                        // none.
                        if (string.IsNullOrWhiteSpace(data.Value))
                            continue;

                        switch (data.ExpressionOption)
                        {
                            case SearchItemText.Contains:
                                // IndexOf with CurrentCultureIgnoreCase matches "web" in
                                // "WebServer". The NotContains branch below keeps exactly the
                                // names this branch would drop.
                                output = output.Where(c => { return c.Name.IndexOf(data.Value, StringComparison.CurrentCultureIgnoreCase) >= 0; }).ToList();
                                break;
                            case SearchItemText.NotContains:
                                output = output.Where(c => { return c.Name.IndexOf(data.Value, StringComparison.CurrentCultureIgnoreCase) < 0; }).ToList();
                                break;
                            case SearchItemText.Equal:
                                output = output.Where(c => { return StringComparer.CurrentCultureIgnoreCase.Equals(c.Name, data.Value); }).ToList();
                                break;
                            case SearchItemText.NotEqual:
                                output = output.Where(c => { return !StringComparer.CurrentCultureIgnoreCase.Equals(c.Name, data.Value); }).ToList();
                                break;
                            default:
                                break;
                        }
                        break;
                    case SearchItemType.Host:
                        // Handled like the Name criterion, but compared against Host.
                        if (string.IsNullOrWhiteSpace(data.Value))
                            continue;

                        switch (data.ExpressionOption)
                        {
                            case SearchItemText.Contains:
                                output = output.Where(c => { return c.Host.IndexOf(data.Value, StringComparison.CurrentCultureIgnoreCase) >= 0; }).ToList();
                                break;
                            case SearchItemText.NotContains:
                                output = output.Where(c => { return c.Host.IndexOf(data.Value, StringComparison.CurrentCultureIgnoreCase) < 0; }).ToList();
                                break;
                            case SearchItemText.Equal:
                                output = output.Where(c => { return StringComparer.CurrentCultureIgnoreCase.Equals(c.Host, data.Value); }).ToList();
                                break;
                            case SearchItemText.NotEqual:
                                output = output.Where(c => { return !StringComparer.CurrentCultureIgnoreCase.Equals(c.Host, data.Value); }).ToList();
                                break;
                            default:
                                break;
                        }
                        break;

                }
            truc++;
            }

            // With no counted criteria the result is empty rather than every connection. Both an
            // empty Data collection and criteria that are all blank Name or Host values reach this
            // return.
            if (truc <= 0)
                return new Connection[0];

            return output.ToArray();
        }

        #endregion


        #endregion

        #region Command Preparation

        /// <summary>
        /// Overwrites CommandText completely with SQL_SELECT_WITH_JOIN_ATTACHMENT. Any placeholder
        /// replacements made earlier would be lost, so this has to run before the Apply methods.
        /// Each count snippet is inserted only when its Support flag is set; otherwise its
        /// placeholder is replaced with an empty string.
        /// </summary>
        private void ReplaceCountPlaceholders(IDbCommand command)
        {
            if (command == null)
                return;

            if (!IsAdvancedDataSource)
                return;

            string sqlWithJoinAttachment = SQL_SELECT_WITH_JOIN_ATTACHMENT.Replace(SQL_ATTACHMENTSCOUNT_HOLDER, SupportAttachmentCount ? SQL_SELECT_ATTACHMENTSCOUNT_SNIPPLET : string.Empty);
            sqlWithJoinAttachment = sqlWithJoinAttachment.Replace(SQL_ATTACHMENTSPRIVATECOUNT_HOLDER, SupportAttachmentCount ? SQL_SELECT_ATTACHMENTSPRIVATECOUNT_SNIPPLET : string.Empty);
            sqlWithJoinAttachment = sqlWithJoinAttachment.Replace(SQL_SELECT_TODOOPENCOUNT_SNIPPLET, SupportHandbookCount ? SQL_SELECT_HANDBOOKCOUNT_SNIPPLET : string.Empty);

            command.CommandText = sqlWithJoinAttachment;
        }

        /// <summary>
        /// Does nothing for a null command or a data source that is not advanced. When caching
        /// applies, it inserts the caching segments and two version parameters, then sets
        /// forceReadTable to the connections table name so a later ApplyRepositoryOwnerFilter call
        /// uses that name as its prefix. In the else branch it only clears the three placeholders
        /// and leaves forceReadTable untouched.
        /// </summary>
        private void ApplyCacheVersionFilter(IDbCommand command, ref string forceReadTable, bool forceNoCachingSegment = false)
        {
            if (command == null)
                return;

            if (!IsAdvancedDataSource)
                return;

            string groupSegment;
            string cachingSegment;

            if (CachingEnabled && !forceNoCachingSegment)
            {
                // The group-securities part is included only when Security is present and supports
                // repositories.
                groupSegment = Security != null && Security.IsRepositorySupported ? SQL_SELECT_CACHING_GROUPSECURITIES_SEGMENT : string.Empty;
            
                // SQL_SELECT_CONNECTIONS is passed into the caching segment. Running
                // ApplyRepositoryOwnerFilter afterwards therefore lets its Replace reach that text
                // as well.
                cachingSegment = String.Format(SQL_SELECT_CACHING_SEGMENT, SQLTablePrefix, SQL_SELECT_CONNECTIONS, groupSegment);

                object versionbyte = ConvertVersionFromBytes(ConnectionCacheVersion);
                // The lower bound is always the current ConnectionCacheVersion. The upper bound is
                // MaxVersion when VersionEqual(MinVersion) holds, and otherwise the same value as
                // the lower bound.
                AddParameter(command, SQLVersionParameterGreaterThanOrEqual, versionbyte);
                AddParameter(command, SQLVersionParameterLessThan, VersionEqual(MinVersion) ? ConvertVersionFromBytes(MaxVersion) : versionbyte);

                // The incoming forceReadTable value is used here before it is overwritten at the
                // end of this branch.
                var tmp = command.CommandText.Replace(SQL_CACHINGSEGMENT_HOLDER, forceReadTable + SQL_SELECT_CONNECTIONCACHEVERSION);
                tmp = tmp.Replace(SQL_MAX_VERSION_HOLDER, SQLMaxVersion);
                tmp = tmp.Replace(SQL_CACHINGREADCHANGE_HOLDER, cachingSegment);
                command.CommandText = tmp;

                forceReadTable = DataStore.ConstTableNameconnections;
            }
            else
            {
                var tmp = command.CommandText.Replace(SQL_CACHINGSEGMENT_HOLDER, String.Empty);
                tmp = tmp.Replace(SQL_CACHINGREADCHANGE_HOLDER, String.Empty);
                tmp = tmp.Replace(SQL_MAX_VERSION_HOLDER, String.Empty);
                command.CommandText = tmp;
            }
        }

        /// <summary>
        /// Removes the repository filter snippet when repositories are unsupported or
        /// forceNoCachingSegment is set. Otherwise it inserts the segment, formatted with
        /// SQLTablePrefix, and adds the repository ID parameter. The default of
        /// ConnectionDefinitionManager.DefaultRepositoryID is passed as the second argument to
        /// GetGuidValue.
        /// </summary>
        private void ApplyRepositoryIdFilter(IDbCommand command, bool forceNoCachingSegment = false)
        {
            if (command == null)
                return;

            if (!IsAdvancedDataSource)
                return;

            if ((Security == null || !Security.IsRepositorySupported) || forceNoCachingSegment)
            {
                command.CommandText = command.CommandText.Replace(SQL_FILTER_REPOSITORYFILTER_SNIPPLET, string.Empty);
            }
            else
            {
                string repositorySegment = String.Format(SQL_REPOSITORYFILTER_SEGMENT, SQLTablePrefix);
                command.CommandText = command.CommandText.Replace(SQL_FILTER_REPOSITORYFILTER_SNIPPLET, repositorySegment);

                AddParameter(command, SQLRepositoryIDParameter, GetGuidValue(RepositoryID, ConnectionDefinitionManager.DefaultRepositoryID));
            }
        }

        /// <summary>
        /// Without repository support, the SQL_SELECT_CONNECTIONS placeholder is simply removed.
        /// With it, the placeholder becomes forceReadTable followed by the security filter, and two
        /// group-security parameters are added. forceReadTable is then set to the connections table
        /// name.
        /// </summary>
        private void ApplyRepositoryOwnerFilter(IDbCommand command, ref string forceReadTable, Guid currentGroupScID)
        {
            if (command == null)
                return;

            if (!IsAdvancedDataSource)
                return;

            if (Security == null || !Security.IsRepositorySupported)
            {
                command.CommandText = command.CommandText.Replace(SQL_SELECT_CONNECTIONS, string.Empty);
            }
            else
            {
                command.CommandText = command.CommandText.Replace(SQL_SELECT_CONNECTIONS, forceReadTable + String.Format(SQL_SELECT_CONNECTIONSSECURITYFILTER, SQLIsNullSyntax));

                AddParameter(command, SQLMyGroupSecParameter, GetGuidValue(ConnectionDefinitionManager.DefaultRepositoryID));
                AddParameter(command, SQLGroupSecIDParameter, GetGuidValue(currentGroupScID, ConnectionDefinitionManager.DefaultRepositoryID));

                forceReadTable = DataStore.ConstTableNameconnections;
            }
        }

        #endregion

        #region Security Helpers

        /// <summary>
        /// Opens a fresh connection and runs the roaming-settings insert, formatted with
        /// SQLTablePrefix. The modification time is stamped in UTC along with the current Windows
        /// and logged-in user names. The connection is disposed in finally, whether the insert
        /// succeeds or throws.
        /// </summary>
        private void InsertRoamingSetting(UserRoamingSettingType userRoamingSettingType, string key, string valueData, Guid userID)
        {
            var conn = CreateDbConnection();
            try
            {
                OpenConnection(conn);

                IDbDataParameter[] parameters = {
                    CreateParameter(SQLUserIDParameter, GetGuidValue(userID))
                    , CreateParameter(SQLParamUserRoamingSettingsTypeID, (int)userRoamingSettingType)
                    , CreateParameter(SQLParamValueData, valueData)
                    , CreateParameter(SQLKeyParameter, key)
                    , CreateParameter(SQLParamDateModified, System.DateTime.UtcNow)
                    , CreateParameter(SQLParamWindowsIdentity, SecurityManager.CurrentWindowsUserName)
                    , CreateParameter(SQLParamLastModifiedBy, SecurityManager.CurrentLoggedUserName)
                };

                ExecuteNonQuery(String.Format(SQL_INSERT_USERROAMINGSETTINGS, SQLTablePrefix), parameters);
            }
            finally
            {
                if (conn != null)
                    conn.Dispose();
            }
        }

        /// <summary>
        /// connections.Count - previousIndex is the number of connections added after the cached
        /// part. For example, 120 connections with previousIndex 100 logs 20. The cache-updated
        /// line, written only when profiling and caching are both on, logs previousIndex itself.
        /// </summary>
        private void LogCacheStatistics(int previousIndex, List<Connection> connections)
        {
            if (IsConnectionCacheProfiled)
                ConnectionManager.LogConnectionCacheInfo(this);

            BusinessManager.ProfilerService.LogDebug(string.Format(DebugStopwatchManager.TraceFormat, connections.Count - previousIndex).IndentMessage(), ProfilerLevel.Cache);

            if (IsConnectionCacheProfiled && CachingEnabled)
                BusinessManager.ProfilerService.LogDebug(String.Format(DebugStopwatchManager.TraceFormatCacheUpdated, previousIndex).IndentMessage(), ProfilerLevel.Cache);
        }

        #region Fill Caching Helper

        /// <summary>
        /// Returns MinVersion in every fallback case: null reader, caching disabled, no further
        /// result set, no row, or a DBNull value. readNextResult true advances a shared reader to
        /// its next result set first. Pass false when the reader belongs to a dedicated command and
        /// is already on its only result set.
        /// </summary>
        private byte[] ReadCacheVersion(IDataReader reader, bool readNextResult = true)
        {
            if (reader == null)
                return MinVersion;

            if (!CachingEnabled)
                return MinVersion;

            if (readNextResult && !reader.NextResult())
                return MinVersion;

            if (!reader.Read())
                return MinVersion;

            return reader[0] == System.DBNull.Value ? MinVersion : ConvertVersionToBytes(reader[0]);
        }

        #endregion

        #region Fill Information Helper

        /// <summary>
        /// Initializes every out value first, so callers get an empty list, MinVersion, a zero
        /// index and a null repository even when the command is null.
        /// </summary>
        private List<DatabaseConnectionInformation> LoadConnectionInformation(IDbCommand command, out List<Connection> connections, out byte[] version, out int previousIndex, out Entities.RepositoryEntity repository)
        {
            previousIndex = 0;
            connections = new List<Connection>();
            version = MinVersion;
            repository = null;

            var information = new List<DatabaseConnectionInformation>();

            if (command == null)
                return information;

            var commands = SplitCommands(command).ToList();

            // Single-command path: one reader returns the result sets in order: information,
            // cached connections (only when caching is enabled), cache version, then repository.
            // Each reading helper advances the shared reader, so this call order must match the
            // order of the result sets.
            if (commands.Count == 1)
            {
                using (var reader = command.ExecuteReader())
                {
                    LoadConnectionInformation(reader, information);

                    if (CachingEnabled)
                    {
                        FillConnections(reader, connections, true);
                        // previousIndex records how many connections came from this cache read;
                        // LogCacheStatistics uses it as the split point.
                        previousIndex = connections.Count;
                    }

                    version = ReadCacheVersion(reader);
                    repository = ReadRepository(reader);
                }

                return information;
            }
            // Split-command path: each command is consumed in order and removed once read, so
            // commands.First() is always the next part. With caching the parts are information,
            // connections, version and repository. Without caching, the second part is treated as
            // the repository.
            using (var reader = commands.First().ExecuteReader())
            {
                LoadConnectionInformation(reader, information);
            }
            commands.RemoveAt(0);

            if (CachingEnabled)
            {
                if (commands.Count > 0)
                {
                    using (var reader = commands.First().ExecuteReader())
                    {
                        // The third argument is false here because this reader belongs to its own
                        // command; in the single-reader path it is true.
                        FillConnections(reader, connections, false);
                        previousIndex = connections.Count;
                        commands.RemoveAt(0);
                    }
                }
            }

            if (CachingEnabled)
            {
                if (commands.Count > 0)
                {
                    using (var reader = commands.First().ExecuteReader())
                    {
                        version = ReadCacheVersion(reader, false);
                        commands.RemoveAt(0);
                    }
                }
            }

            if (commands.Count > 0)
            {
                using (var reader = commands.First().ExecuteReader())
                {
                    repository = ReadRepository(reader, false);
                    commands.RemoveAt(0);
                }
            }

            return information;
        }

        /// <summary>
        /// Reads every row into a DatabaseConnectionInformation and appends it to the caller's
        /// list. Returns without reading when either argument is null.
        /// </summary>
        private void LoadConnectionInformation(IDataReader reader, List<DatabaseConnectionInformation> information)
        {
            if (reader == null)
                return;

            if (information == null)
                return;

            using (DebugStopwatchManager.Create("FillInformation(...)", true, ProfilerLevel.InnerConnectioncache))
            {
                // Ordinals are looked up once before the loop. Unsupported columns get -1, and the
                // same Support and IsAdvancedDataSource flags guard their reads below, so -1 is
                // never passed to a reader call.
                int connectionIDOrdinal = reader.GetOrdinal(SQLConnectionIDColumn);
                int valueOrdinal = reader.GetOrdinal(SQLConnectionValueColumn);
                int attachmentCountOrdinal = SupportAttachmentCount ? reader.GetOrdinal(SQLConnectionAttachmentCountColumn) : -1;
                int privateAttachmentCountOrdinal = SupportAttachmentCount ? reader.GetOrdinal(SQLConnectionAttachmentPrivateCountColumn) : -1;
                int todoCountOrdinal = SupportTodoOpenCount ? reader.GetOrdinal(SQLConnectionTodoCountColumn) : -1;
                int groupSecuritiesIDOrdinal = IsAdvancedDataSource ? reader.GetOrdinal(SQLSecurityGroupField) : -1;
                int handbookCountOrdinal = SupportHandbookCount ? reader.GetOrdinal(SQLConnectionHandbookCountColumn) : -1;

                // SecurityProvider is read once, and the same value is assigned to every row's
                // information.
                var providerChache = SecurityProvider;

                while (reader.Read())
                {
                    var info = new DatabaseConnectionInformation();
                    info.ConnectionID = ReadGuid(reader, connectionIDOrdinal);

                    string value;
                    // A row whose value column cannot be read as a string is logged at debug level
                    // and skipped. Its ID has already been read but is never added to the list.
                    try
                    {
                        value = reader.GetString(valueOrdinal);
                    }
                    catch (Exception ex)
                    {
                        LogManager.LogDebug(ex);
                        continue;
                    }

                    info.Value = value.RemoveBOM();

                    if (SupportAttachmentCount)
                    {
                        info.AttachmentCount = ReadInt(reader, attachmentCountOrdinal);
                        info.AttachmentPrivateCount = ReadInt(reader, privateAttachmentCountOrdinal);
                    }

                    if (SupportTodoOpenCount)
                    {
                        info.TodoOpenCount = ReadInt(reader, todoCountOrdinal);
                    }
                    if (SupportHandbookCount)
                    {
                        info.HandbookCount = ReadInt(reader, handbookCountOrdinal);
                    }
                    if (IsAdvancedDataSource)
                    {
                        info.SecurityGroup = ReadNullGuid(reader, groupSecuritiesIDOrdinal);
                    }

                    info.SecurityProvider = providerChache; 

                    information.Add(info);
                }
            }
        }

        #endregion

        #endregion
    }
}

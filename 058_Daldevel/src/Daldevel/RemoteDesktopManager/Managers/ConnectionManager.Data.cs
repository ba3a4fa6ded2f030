using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The state of the entry manager (the loaded entries, the open data source, counters) and
    /// the operations the client calls: open a data source, find, save, delete and open entries.
    /// </summary>
    public static partial class ConnectionManager
    {
        /// <summary>
        /// The loaded entries of the open data source.
        /// </summary>
        private static readonly ConnectionCollection cc3291676fb2607708e59139c9f07e179 = new ConnectionCollection();

        /// <summary>
        /// The IDs of the data source and repository whose entries are loaded.
        /// </summary>
        private static string ccb10a169b7475de481592d4594ad78f2;
        private static string c5daa90dda6042026add9191ca46be0af;

        /// <summary>
        /// Set until the first load of the session is over.
        /// </summary>
        private static bool c1f700930bf08c14c5262be32c4bfadce = true;

        private static DataSourceVersionMessages versionMessages;

        /// <summary>
        /// The automatic refresh of the entries.
        /// </summary>
        private static readonly Timer cd0a9b1625dcf8a64e8e6413f662d7f3f = CreateRefreshTimer();

        private static readonly Dictionary<string, WeakReference> WeakConnections = new Dictionary<string, WeakReference>(StringComparer.OrdinalIgnoreCase);

        private static bool isLoadCancelled;

        /// <summary>
        /// The messages the data source shows when this client's version is outside its limits.
        /// </summary>
        private static DataSourceVersionMessages c638285fe64dc17bf089f4eceb826d2cb
        {
            get { return versionMessages ?? (versionMessages = new DataSourceVersionMessages()); }
            set { versionMessages = value; }
        }

        #region State

        public static BaseConnectionDataSource DataSource
        {
            get { return DataSourceManager.DataSource; }
            private set { DataSourceManager.DataSource = value; }
        }

        public static DataSourceSettings DataSourceSettings
        {
            get { return DataSourceManager.DataSourceSettings; }
            set { DataSourceManager.DataSourceSettings = value; }
        }

        public static bool IsReady { get; set; }

        public static Connection[] Connections => cc3291676fb2607708e59139c9f07e179.GetEntryConnections();

        public static Connection RootConnection => RootConnectionManager.RootConnection;

        public static int EntryCount => ItemCount;

        public static int SessionCount { get; private set; }

        public static int GroupCount { get; private set; }

        public static int CredentialCount { get; private set; }

        public static int DataEntryCount { get; private set; }

        public static int DocumentCount { get; private set; }

        public static int CertificateCount { get; private set; }

        public static int ContactCount { get; private set; }

        public static int SessionScriptToolCount { get; private set; }

        public static int SubConnectionCount { get; private set; }

        public static int ItemCount { get; private set; }

        public static int SynchronizerCount { get; private set; }

        public static int VPNCount { get; private set; }

        /// <summary>
        /// The process of the external tool run from the client, not tracked as a session.
        /// </summary>
        public static int ExternalToolProcessId { get; set; }

        /// <summary>
        /// Replaces the sort by folder and name when set.
        /// </summary>
        public static Comparison<Connection> DefaultSort { get; set; }

        #endregion

        #region Data source

        /// <summary>
        /// Opens a data source: its settings, policies and security are checked, then its entries
        /// are loaded. False when the data source was refused or could not be read.
        /// </summary>
        public static bool ChangeDataSource(BaseConnectionDataSource dataSource)
        {
            try
            {
                DataSource = dataSource;
                DataSourceSettings = null;
                SetDataSource(dataSource, true);
                if (!IsReady)
                {
                    return false;
                }

                LoadConnections(dataSource);
                return IsReady;
            }
            catch (UserCancelConnectionException)
            {
                IsReady = false;
                return false;
            }
            catch (Exception ex)
            {
                IsReady = false;
                LogManager.LogError(ex);
                UIService.ShowErrorMessage(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Reloads the entries of the open data source.
        /// </summary>
        /// <summary>
        /// Logs the user off the open data source (the lock's idle time-out).
        /// </summary>
        public static void Logoff()
        {
            if (DataSource != null)
            {
                DataSourceAuthenticationManager.Logoff(DataSource);
            }
        }

        public static bool RefreshConnections()
        {
            return DataSource != null && LoadConnections(DataSource);
        }

        private static bool CloseCurrentDataSource()
        {
            DisposeAndClearConnections(true);
            ClearLoadedDataSource();
            OpenedConnectionManager.OpenedConnections.Clear();
            return true;
        }

        private static bool Connect(BaseConnectionDataSource dataSource)
        {
            return dataSource.Authenticate();
        }

        private static bool IsLoadCancelled(BaseConnectionDataSource dataSource)
        {
            return isLoadCancelled || dataSource.UserCancelled;
        }

        private static string GetLoadContextInfo()
        {
            return OfflineManager.IsOffline ? "offline" : "online";
        }

        private static void NeedToRecalculateDataHash()
        {
        }

        /// <summary>
        /// Checks that the data source answers (else offers its offline copy); true when the load
        /// goes on from the offline copy.
        /// </summary>
        private static bool PrepareConnectionCheckCache(BaseConnectionDataSource dataSource)
        {
            EnsureSessionsHaveBeenLoaded(dataSource);
            return OfflineManager.IsOffline;
        }

        /// <summary>
        /// True when the loaded entries may be stale: the security or the entries changed.
        /// </summary>
        private static bool EnsureSecurityCacheToUpdate(BaseConnectionDataSource dataSource)
        {
            return HasSecurityChanged(dataSource) | HasSessionChanged(dataSource);
        }

        private static List<OfflineChange> GetChanges(BaseConnectionDataSource dataSource)
        {
            return GetOfflineEdits(dataSource);
        }

        private static bool HasDatabaseConnect(BaseConnectionDataSource dataSource)
        {
            return dataSource.Security.GetCurrentUser().HasAccess;
        }

        private static void SetDataSourceWorkingCache(BaseConnectionDataSource dataSource)
        {
            dataSource.SetWorkingCache(cc3291676fb2607708e59139c9f07e179.GetEntryConnections());
        }

        /// <summary>
        /// Reads the entries of the data source and builds the loaded set from them.
        /// </summary>
        private static void EndPrepareConnectionCache(BaseConnectionDataSource dataSource, bool needsCacheReset)
        {
            var connections = dataSource.GetConnections() ?? new Connection[0];
            foreach (var connection in connections)
            {
                connection.DataSourceID = dataSource.ID;
            }

            InternalSetTreeViewData(dataSource, connections);
            dataSource.SetWorkingCache(connections);
            IsReady = true;
            UpdateNonVPNCount();
        }

        private static bool ShouldLoadConnectionOverrides(BaseConnectionDataSource dataSource)
        {
            return !OfflineManager.IsOffline && (HasConnectionOverridesChanged(dataSource) || ConnectionOverrideManager.ConnectionUserOverridesSaverString == null);
        }

        /// <summary>
        /// While offline the entries come from the offline copy; entries kept only as templates or
        /// the root are left out.
        /// </summary>
        private static Connection[] PrepareLoadedConnections(Connection[] connections, bool offline)
        {
            if (!offline)
            {
                return connections;
            }

            var offlineConnections = OfflineManager.PreloadConnections(DataSource).Where(c => c.ID != Guid.Empty && !c.IsSharedTemplate).ToArray();
            return PrepareConnections(offlineConnections, true);
        }

        private static Connection[] FilterPasswordProtectedConnections(Connection[] connections)
        {
            return connections;
        }

        private static Connection[] PrepareTreeViewConnections(Connection[] connections, bool offline)
        {
            return connections;
        }

        private static void MergeConnectionAndFolder(BaseConnectionDataSource dataSource, Connection[] connections, bool clearOffline)
        {
            dataSource.SetWorkingCache(connections);
        }

        private static void UpdateModificationStatus(BaseConnectionDataSource dataSource, Connection[] connections)
        {
            dataSource.SetWorkingCache(connections);
            cc3291676fb2607708e59139c9f07e179.Clear();
            cc3291676fb2607708e59139c9f07e179.AddRange(connections.Where(c => c.ID != Guid.Empty && !c.SharedTemplate));
        }

        private static void DisposeAndClearConnections(bool dispose)
        {
            var connections = cc3291676fb2607708e59139c9f07e179.GetEntryConnections();
            cc3291676fb2607708e59139c9f07e179.Clear();
            lock (WeakConnections)
            {
                WeakConnections.Clear();
            }

            if (dispose)
            {
                foreach (var connection in connections)
                {
                    connection.Dispose();
                }
            }
        }

        private static Connection[] CloneConnections(Connection[] connections, bool keepID)
        {
            return connections.Select(c => c.Clone(keepID, true)).ToArray();
        }

        private static void AddToRootConnection(Connection connection, bool isMain)
        {
            cc3291676fb2607708e59139c9f07e179.Items.Add(connection);
            if (isMain)
            {
                TransferToWeakReferenceInCollection(WeakConnections, connection.ID.ToString(), connection);
            }
        }

        private static void ApplyAutoSort()
        {
            FastSortConnectionsList(cc3291676fb2607708e59139c9f07e179.Items);
        }

        /// <summary>
        /// By folder path, then by name (without case).
        /// </summary>
        private static int SortConnection(Connection x, Connection y)
        {
            var byGroup = string.Compare(x.GroupMain, y.GroupMain, StringComparison.OrdinalIgnoreCase);
            return byGroup != 0 ? byGroup : string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The children of a folder (its path and below) are removed from the list; with a
        /// collection they are removed from the loaded set.
        /// </summary>
        private static void SoftDeleteChildren(Connection group, List<Connection> connections, bool recursive)
        {
            var path = GroupConnectionTypeManager.GetGroupPath(group);
            connections.RemoveAll(c => c.GroupMain.Equals(path, StringComparison.OrdinalIgnoreCase) || c.GroupMain.StartsWith(path + "\\", StringComparison.OrdinalIgnoreCase));
        }

        private static void SoftDeleteChildren(Connection group, ConnectionCollection connections, bool recursive)
        {
            SoftDeleteChildren(group, connections.Items, recursive);
        }

        /// <summary>
        /// An entry listed in a folder that is not loaded is kept only when it is the root path.
        /// </summary>
        private static bool IsGroupAllowed(string group, List<Connection> groups)
        {
            return string.IsNullOrEmpty(group) || groups.Any(g => string.Equals(GroupConnectionTypeManager.GetGroupPath(g), group, StringComparison.OrdinalIgnoreCase));
        }

        private static Connection[] ReplaceConnectionsVariables(Connection[] connections, bool offline)
        {
            foreach (var connection in connections)
            {
                connection.HostFull = VariableManager.ReplaceVariables(connection.HostFull, connection);
            }

            return connections;
        }

        private static Connection[] FilterConnectionsPing(Connection[] connections)
        {
            return connections;
        }

        private static Timer CreateRefreshTimer()
        {
            var timer = new Timer { AutoReset = false, Enabled = false };
            timer.Elapsed += TimerPollAllConnectionTimerOnElapsed;
            return timer;
        }

        #endregion

        #region Entries

        public static Connection FindConnection(Guid id)
        {
            return FindConnection(id.ToString());
        }

        public static Connection FindConnection(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }

            return LockRead(WeakConnections, id) ?? cc3291676fb2607708e59139c9f07e179.Items.FirstOrDefault(c => string.Equals(c.ID.ToString(), id, StringComparison.OrdinalIgnoreCase));
        }

        public static Connection FindConnectionByName(string name)
        {
            return cc3291676fb2607708e59139c9f07e179.Items.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase))
                ?? cc3291676fb2607708e59139c9f07e179.Items.FirstOrDefault(c => string.Equals(c.ID.ToString(), name, StringComparison.OrdinalIgnoreCase));
        }

        public static Connection CreateConnectionInstance(ConnectionType connectionType)
        {
            return new Connection { ConnectionType = connectionType, CreatedBy = SecurityManager.CurrentLoggedUserName, DataSourceID = DataSourceManager.DataSourceID };
        }

        /// <summary>
        /// A new entry of the kind from its default template when there is one.
        /// </summary>
        public static Connection CreateConnectionDynamicInstance(ConnectionType connectionType)
        {
            return TemplateManager.CreateDefaultTypeTemplate(connectionType.ToString(), true, string.Empty) ?? CreateConnectionInstance(connectionType);
        }

        /// <summary>
        /// Saves the entry in the data source (or in the offline copy while offline), logs it and
        /// puts it in the loaded set.
        /// </summary>
        public static bool SaveConnection(BaseConnectionDataSource dataSource, Connection connection)
        {
            if (dataSource == null || connection == null)
            {
                return false;
            }

            var existing = FindConnection(connection.ID);
            var logResult = existing == null ? SaveConnectionLogResult.NewConnection : IsPasswordChanged(existing, connection) ? SaveConnectionLogResult.Both : SaveConnectionLogResult.ConnectionInfo;
            if (existing == null && string.IsNullOrEmpty(connection.CreatedBy))
            {
                connection.CreatedBy = SecurityManager.CurrentLoggedUserName;
            }

            connection.UpdatedBy = SecurityManager.CurrentLoggedUserName;
            connection.UpdateDateTime = DateTime.Now;
            connection.DataSourceID = dataSource.ID;

            if (OfflineManager.IsOffline)
            {
                if (!OfflineManager.AllowOfflineEdit)
                {
                    UIService.ShowWarningMessage("The data source is offline and its settings refuse changes while offline.");
                    return false;
                }

                if (existing == null)
                {
                    connection.OfflineAction = OfflineAction.New;
                }

                UpdateConnection(dataSource, connection, false);
                return true;
            }

            var saved = dataSource.SaveConnection(connection);
            if (saved == null)
            {
                return false;
            }

            TransferToWeakReferenceInCollection(WeakConnections, connection.ID.ToString(), connection);
            MergeToDs(connection, true);
            dataSource.MergeConnection(connection);
            OfflineManager.Merge(connection, dataSource);
            LogConnectionAction(logResult, connection);
            UpdateNonVPNCount();
            NotifyConnectionsChanged();
            return true;
        }

        public static bool SaveConnection(Connection connection)
        {
            return SaveConnection(DataSource, connection);
        }

        /// <summary>
        /// Saves the entry where the destination says (this client has one data source open).
        /// </summary>
        public static bool SaveConnection(BaseConnectionDataSource dataSource, Connection connection, Connection original, ConnectionDataSourceDestination destination, bool refresh)
        {
            return SaveConnection(dataSource, connection);
        }

        /// <summary>
        /// The host of the entry as a name or address (its variables replaced; without the port).
        /// </summary>
        public static string ExtractHostName(Connection connection, bool resolveVariables)
        {
            return resolveVariables ? connection.HostExpanded : connection.Host;
        }

        public static bool Exists(Guid id)
        {
            return FindConnection(id) != null;
        }

        /// <summary>
        /// Adds an entry (an import's, a paste's) to the data source; a shared template goes to
        /// the templates too.
        /// </summary>
        public static bool AddConnection(BaseConnectionDataSource dataSource, Connection connection, bool sharedTemplate)
        {
            connection.SharedTemplate = sharedTemplate;
            return SaveConnection(dataSource, connection);
        }

        public static bool DeleteConnection(Connection connection)
        {
            if (connection == null || DataSource == null)
            {
                return false;
            }

            if (!DataSource.DeleteConnection(connection))
            {
                return false;
            }

            cc3291676fb2607708e59139c9f07e179.RemoveAll(c => c.ID == connection.ID);
            DataSource.RemoveRange(new[] { connection });
            lock (WeakConnections)
            {
                WeakConnections.Remove(connection.ID.ToString());
            }

            connection.IntelligentCacheAction = IntelligentCacheAction.Delete;
            OfflineManager.Merge(connection, DataSource);
            LogManager.LogConnectionDeleted(connection);
            UpdateNonVPNCount();
            NotifyConnectionsChanged();
            return true;
        }

        /// <summary>
        /// Entries of the loaded set whose name, folder, host or user match the search text.
        /// </summary>
        public static Connection[] Search(string text)
        {
            var entries = PrepareSearchConnections(Connections);
            if (string.IsNullOrEmpty(text))
            {
                return entries;
            }

            return entries.Where(c => Contains(c.Name, text) || Contains(c.Group, text) || Contains(c.Host, text) || Contains(c.HostUserName, text)).ToArray();
        }

        private static bool Contains(string value, string text)
        {
            return value != null && value.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        public static string ExtractUserName(Connection connection, bool resolve)
        {
            return ConnectionTypeManager.GetHostUserName(connection, resolve);
        }

        public static string ExtractDomain(Connection connection, bool resolve)
        {
            var credential = CredentialTypeManager.GetInheritedCredentialConnection(connection);
            return credential?.HostDomain ?? connection?.HostDomain;
        }

        public static string ExtractPassword(Connection connection, bool resolve)
        {
            return ConnectionTypeManager.GetHostPassword(connection, resolve);
        }

        private static bool CheckExpiration(Connection connection)
        {
            if (connection.IsExpired && !(DataSourceSettings?.EnableConnectionAfterExpiration ?? false))
            {
                UIService.ShowWarningMessage(string.Format(Properties.MsgResources.ThisSessionCantBeOpenedWithTheStatus, ConnectionStatusManager.Expired));
                return false;
            }

            return true;
        }

        /// <summary>
        /// A copy of the entry ready to be opened: host variables, credentials, domain and
        /// user name format resolved.
        /// </summary>
        private static Connection Prepare(Connection connection, bool resolveMetaHost, bool keepID, bool resolveCredentials, bool replaceVariables, bool applyOptions, bool forEdit, CredentialResolveMode mode = CredentialResolveMode.Default)
        {
            var prepared = TransformConnectionBeforeConnect(connection.Clone(true, true));
            prepared.QuickConnectValue = connection.QuickConnectValue;
            if (resolveCredentials)
            {
                ActionService.ResolveSensitivesAndPasswords(prepared);
            }

            if (replaceVariables)
            {
                prepared.HostFull = VariableManager.ReplaceVariables(prepared.HostFull, prepared);
            }

            if (applyOptions)
            {
                FilterConnectionOptions(prepared);
                FilterConnectionDomain(prepared);
                FilterConnectionGateway(prepared);
                ReplaceDomain(prepared);
                PrepareTrustedPrivateKey(prepared);
            }

            return prepared;
        }

        private static string GetDomainFromHost(string host)
        {
            var index = host.IndexOf('.');
            return index > 0 ? host.Substring(index + 1) : null;
        }

        private static Connection GetJumpFromConnection(Connection connection)
        {
            return ResolveJumpHost(connection);
        }

        private static bool CanFocusConnection(Connection connection)
        {
            return OpenedConnectionManager.Find(connection.ID) != null;
        }

        private static void FocusConnection(Connection connection)
        {
        }

        private static bool ConnectVPN(Connection connection)
        {
            VpnResult result = null;
            return CheckForVpnConnectionByPing(connection, ref result);
        }

        /// <summary>
        /// Marks the entry's session as opened in the list (false when it already was).
        /// </summary>
        private static bool ConnectionAction(Connection connection, List<Connection> items, bool testIfNotConnected)
        {
            if (testIfNotConnected && items.Any(c => c.ID == connection.ID))
            {
                return false;
            }

            items.Add(connection);
            return true;
        }

        #endregion

        #region Sessions

        public static ConnectionResult OpenConnection(Connection connection, OpenConnectionMode mode)
        {
            return OpenConnection(connection, new OpenConnectionParameter(mode));
        }

        /// <summary>
        /// Opens an entry: its status and check-out rules are applied, its alternate hosts tried,
        /// its credentials resolved, and the opened session is logged in the data source. The
        /// session windows of the client are not part of this program, so what is opened is the
        /// prepared session (its result says where it goes).
        /// </summary>
        public static ConnectionResult OpenConnection(Connection connection, OpenConnectionParameter parameter)
        {
            if (connection == null)
            {
                return null;
            }

            if (FindConnection(connection.ID) != null && !ConnectionStatusUIManager.ProcessStatus(connection))
            {
                return null;
            }

            if (!CheckExpiration(connection) || !PrepareAlternateHost(connection))
            {
                return null;
            }

            var prepared = Prepare(connection, true, true, true, true, true, false, CredentialResolveMode.UseDynamicConnectionPlaceHolder);
            UIService.ShowMessage(string.Format("Opening {0}: {1} {2}@{3}", connection.Name, ConnectionTypeManager.GetName(prepared), prepared.HostUserName, prepared.HostWithPort));
            if (prepared.IsJump && ConnectJumpConnection(prepared, parameter, out var jumpResult))
            {
                JumpHook(parameter, jumpResult);
                return jumpResult;
            }

            var result = new EmbeddedConnectionResult { Connection = prepared, Message = string.Format("{0} {1}@{2}", ConnectionTypeManager.GetName(prepared), prepared.HostUserName, prepared.HostWithPort) };
            var watcher = new ConnectionWatcher(result);
            var log = DataSource?.Log;
            if (log != null && log.IsSupported && !OfflineManager.IsOffline && (DataSourceSettings?.AllowConnectionLogs ?? true) && FindConnection(connection.ID) != null)
            {
                var info = new LogConnectionOpenedInfo { Connection = connection, ConnectionUserName = prepared.HostUserName, SupportClose = true, OpenConnectionMode = parameter.Mode, RepositoryID = DataSource.RepositoryID, HandleException = false };
                try
                {
                    log.LogConnectionOpened(info);
                    watcher.LogID = info.ResultID;
                }
                catch (Exception ex)
                {
                    LogManager.LogSilentError(ex);
                }
            }

            OpenedConnectionManager.AddOpenedConnection(watcher);
            MRUConnectionManager.Add(connection);
            return result;
        }

        /// <summary>
        /// Closes an opened session; its log row gets its end.
        /// </summary>
        public static bool CloseConnection(Connection connection)
        {
            var watcher = OpenedConnectionManager.Find(connection.ID);
            if (watcher == null)
            {
                return false;
            }

            OpenedConnectionManager.Remove(watcher);
            if (watcher.LogID != Guid.Empty && GetConnectionCloseMode(connection, watcher.ConnectionResult) != ConnectionLogCloseMode.DoNotTrack)
            {
                DataSource?.Log.LogConnectionClosed(new LogConnectionClosedInfo { ResultID = watcher.LogID.ToString(), StartDateTime = watcher.Opened, ActiveTime = (int)(DateTime.Now - watcher.Opened).TotalSeconds, CloseMode = LogConnectionClosedMode.UserClose });
            }

            if (watcher.ConnectionResult is EmbeddedConnectionResult embedded)
            {
                embedded.IsClosed = true;
            }

            return true;
        }

        #endregion

        private class DataSourceVersionMessages
        {
            public string MinimalMacVersionMessage { get; set; }

            public string MaximalMacVersionMessage { get; set; }
        }
    }
}

/*
 * Loads a data source's connections into the shared store held in
 * cc3291676fb2607708e59139c9f07e179, choosing between keeping what is already loaded, reading the
 * offline file and applying online overrides. LoadConnections is the entry point. It compares the
 * requested data source with the ID and repository ID recorded by the previous load
 * (ShouldLoadFromCache) to decide whether caches and security providers must be cleared. It then
 * may reload from the offline file, prepare the connection cache and apply user overrides. Its
 * finally block records the new IDs, passes the entries through the security and password filters,
 * refills the store, replays offline changes and re-enables the auto-refresh timer when IsReady.
 * The other helpers recount entries by category, choose how a closed connection is logged and
 * manage the wait-progress display.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.ConnectionIcon;
using Daldevel.Resources;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Controllers.Interface;
using Daldevel.RemoteDesktopManager.Business.Utils;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Business.Tools;
using Daldevel.RemoteDesktopManager.Business.Annotations;
using Daldevel.RemoteDesktopManager.Business.Security;
using Daldevel.RemoteDesktopManager.Business.Security.Cache;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class ConnectionManager
    {
        #region Methods

        #region Load Connections

        /// <summary>
        /// Recounts every category counter from the entries in the store. Categories are tested in
        /// a fixed order (group, credential, data entry, session, session script tool, document,
        /// contact), so an entry lands only in the first one that matches. VPNCount and
        /// SynchronizerCount are subsets of SessionCount, and CertificateCount is a subset of
        /// DocumentCount. VPNCount is reset and recounted here along with the others.
        /// </summary>
        private static void UpdateNonVPNCount()
        {
            // All counters are zeroed before the loop, so an exception partway through leaves
            // partial totals from this pass rather than totals from an earlier load.
            SessionCount = 0;
            GroupCount = 0;
            CredentialCount = 0;
            DataEntryCount = 0;
            DocumentCount = 0;
            CertificateCount = 0;
            ContactCount = 0;
            SessionScriptToolCount = 0;
            SubConnectionCount = 0;
            ItemCount = 0;
            SynchronizerCount = 0;
            VPNCount = 0;

            try
            {
                foreach (var info in cc3291676fb2607708e59139c9f07e179.GetEntryConnections())
                {
                    if (info != null)
                    {
                        // Children are counted for every non-null entry, Legacy ones included,
                        // before any type test.
                        SubConnectionCount += info.Children.Length;

                        // A Legacy entry adds only its children; it takes no part in ItemCount or
                        // the category counts.
                        if (info.ConnectionType != ConnectionType.Legacy)
                        {
                            // A shared template is left out of ItemCount but can still be counted
                            // in one of the categories below.
                            if (!info.SharedTemplate)
                                ItemCount++;

                            if (ConnectionDefinitionManager.IsGroupType(info, true))
                            {
                                GroupCount++;
                            }
                            else if (ConnectionDefinitionManager.IsCredentialType(info, true))
                            {
                                CredentialCount++;
                            }
                            else if (ConnectionDefinitionManager.IsDataEntryType(info, true))
                            {
                                DataEntryCount++;
                            }
                            else if (ConnectionDefinitionManager.IsSessionType(info, true))
                            {
                                // For example, a VPN entry raises both VPNCount and SessionCount
                                // by one, and a Synchronizer entry raises both SynchronizerCount
                                // and SessionCount.
                                if (info.ConnectionType == ConnectionType.VPN)
                                {
                                    VPNCount++;
                                }
                                else if (info.ConnectionType == ConnectionType.Synchronizer)
                                {
                                    SynchronizerCount++;
                                }
                                SessionCount++;
                            }
                            else if (ConnectionDefinitionManager.IsSessionScriptToolType(info, true))
                            {
                                SessionScriptToolCount++;
                            }
                            else if (ConnectionDefinitionManager.IsDocumentType(info, true))
                            {
                                // A certificate document raises both CertificateCount and
                                // DocumentCount; any other document raises only DocumentCount.
                                if (info.Document.DocumentType == DocumentConnectionType.Certificate)
                                    CertificateCount++;

                                DocumentCount++;
                            }
                            else if (ConnectionDefinitionManager.IsContactType(info, true))
                            {
                                ContactCount++;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the recount with whatever totals were reached and is logged
                // only at debug level.
                LogManager.LogDebug(ex);
            }
        }

        /// <summary>
        /// Returns true only when it actually displayed the wait progress, so the caller knows it
        /// must hide it. XML and RDP data sources never show it. For other types it is shown only
        /// while the flag c1f700930bf08c14c5262be32c4bfadce is set, and LoadConnections clears that
        /// flag in its finally block.
        /// </summary>
        private static bool HandleLoadingUIAfterIsLoadingIsSet()
        {
            if (DataSource.DataSourceType == DataSourceType.XML || DataSource.DataSourceType == DataSourceType.RDP)
                return false;

            bool detailsPanelIsUpdating = false;

            if (c1f700930bf08c14c5262be32c4bfadce)
            {
                detailsPanelIsUpdating = true;
                UIService.ShowWaitProgress(string.Format(MsgResources.LoadingSessionsFromDataSourceX, DataSource.Name), 1000);
            }
            return detailsPanelIsUpdating;
        }

        /// <summary>
        /// Sorts the given list in place, using DefaultSort when it is set and SortConnection
        /// otherwise. It then recounts categories. UpdateNonVPNCount counts the entries in the
        /// store, not this list. A failed sort skips the recount because both share the try block.
        /// </summary>
        private static void FastSortConnectionsList(List<Connection> connections)
        {
            Comparison<Connection> comparer = DefaultSort ?? SortConnection;
            try
            {                
                connections.Sort(comparer);
                UpdateNonVPNCount();                
            }
            catch (Exception ex)
            {
                LogManager.LogDebug(ex);
            }
        }

        /// <summary>
        /// Re-enables the timer cd0a9b1625dcf8a64e8e6413f662d7f3f only when the data source
        /// supports auto refresh. LoadConnections disables that timer at its start and calls this
        /// method only when IsReady, so a load that does not finish ready leaves the timer off.
        /// </summary>
        private static void ApplyDataSourceAutoRefresh()
        {
            var dataSource = DataSource;
            if (dataSource.IsAutoRefreshSupported)
            {
                var autoRefreshInterval = dataSource.AutoRefreshInterval;

                // The interval is in seconds and has a floor of 30. For example, 10 becomes 30,
                // giving 30000 ms, while 300 stays 300, giving 300000 ms.
                if (autoRefreshInterval < 30)
                    autoRefreshInterval = 30;

                ThreadManager.Invoke(() =>
                {
                    cd0a9b1625dcf8a64e8e6413f662d7f3f.Interval = autoRefreshInterval * 1000;
                    cd0a9b1625dcf8a64e8e6413f662d7f3f.Enabled = true;
                }, false, false);
            }
        }

        /// <summary>
        /// Returns DoNotTrack for a null connection or result, or for a connection excluded from
        /// opened sessions. An embedded result that is still open takes the embedded close mode for
        /// its type and subtype. Otherwise, a still-running process other than
        /// ExternalToolProcessId takes the external close mode. Every remaining case returns
        /// DoNotTrack.
        /// </summary>
        private static ConnectionLogCloseMode GetConnectionCloseMode(Connection connection, ConnectionResult result)
        {
            if (connection == null || result == null || connection.ExludeFromOpenedSession)
            {
                return ConnectionLogCloseMode.DoNotTrack;
            }

            var embeddedConnectionResult = result as EmbeddedConnectionResult;
            if (embeddedConnectionResult != null)
            {
                // An embedded result that is already closed does not return here; it falls through
                // to the process check below.
                if (!embeddedConnectionResult.IsClosed)
                {
                    return ConnectionTypeManager.SupportLogCloseEmbedded(connection.ConnectionType, connection.ConnectionSubType);
                }
            }

            // Any exception while inspecting the process is logged and the method returns
            // DoNotTrack.
            try
            {
                if (result.Process != null && !result.Process.HasExited())
                {
                    // The process whose Id equals ExternalToolProcessId is never tracked as an
                    // external session.
                    if (result.Process.Id != ExternalToolProcessId)
                    {
                        return ConnectionTypeManager.SupportLogCloseExternal(connection.ConnectionType, connection.ConnectionSubType);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogDebug(ex);
            }

            return ConnectionLogCloseMode.DoNotTrack;
        }

        /// <summary>
        /// Replays offline changes only when the list is non-null and IsReady is true. If the user
        /// cancels during the sync, the store is disposed, IsReady is cleared and the recorded data
        /// source ID is set to null. ShouldLoadFromCache then returns false, so the next
        /// LoadConnections resets caches. Only UserCancelConnectionException is handled here.
        /// </summary>
        static void SyncOffline(List<OfflineChange> offlineChanges)
        {
            if (offlineChanges != null)
            {
                if (IsReady == true)
                {
                    try
                    {
                        OfflineManager.SyncOfflineChanges(offlineChanges, true);
                    }
                    catch (UserCancelConnectionException)
                    {
                        DisposeAndClearConnections(true);

                        IsReady = false;
                        ccb10a169b7475de481592d4594ad78f2 = null;
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the type definition for the connection's type and subtype. When none is found,
        /// it returns the same instance unchanged; otherwise it returns whatever
        /// TransformBeforeConnect produces.
        /// </summary>
        private static Connection TransformConnectionBeforeConnect(Connection connection)
        {
            var definition = ConnectionTypeManager.Find(connection.ConnectionType, connection.ConnectionSubType);
            if (definition == null)
                return connection;

            return (definition.TransformBeforeConnect(connection));
        }

        private static bool ResetConnectionCacheAuthorized()
        {
            return true;
        }

        /// <summary>
        /// Returns false for any data source that is not an RDMOConnectionDataSource. On a
        /// non-enterprise edition, an Enterprise or Professional subscription shows the feature
        /// notice and also returns false. Every other case returns true.
        /// </summary>
        private static bool ContinueLoadEnterpriseNotAuthorized(BaseConnectionDataSource dataSource)
        {
            var rdmoDataSource = dataSource as RDMOConnectionDataSource;

            if (rdmoDataSource == null)
                return false;

            if (!RegistrationManager.IsEnterpriseEdition)
            {
                if ((rdmoDataSource.SubscriptionType == RDMOSubscriptionType.Enterprise ||
                     rdmoDataSource.SubscriptionType == RDMOSubscriptionType.Professional))
                {
                    bool res = RegistrationManager.ShowFeatureNotSupported(
                        String.Format(MsgResources.EnterpriseAndProRDMODatabasesAreOnlySupportedInTheXEdition, RegistrationManager.EnterpriseLabel));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Blanks both recorded identifiers. Because ShouldLoadFromCache returns false for an empty
        /// recorded ID, the next LoadConnections treats the data source as new and forces a cache
        /// reset.
        /// </summary>
        public static void ClearLoadedDataSource()
        {
            ccb10a169b7475de481592d4594ad78f2 = string.Empty;
            c5daa90dda6042026add9191ca46be0af = string.Empty;
        }

        /// <summary>
        /// To be used when the application is running to connect to a database.
        /// </summary>
        /// <returns>True if the load was successful </returns>
        public static bool LoadConnections(BaseConnectionDataSource dataSource)
        {
            // The stopwatch encloses the whole try/catch/finally, so the timing includes the
            // rebuild done in the finally block.
            using (DebugStopwatchManager.Create($"{nameof(ConnectionManager)}.{nameof(LoadConnections)}: {dataSource} using {dataSource.TypeName} and {GetLoadContextInfo()}", true, ProfilerLevel.System))
            {
                // Auto refresh is stopped for the whole load so the timer cannot start a refresh
                // while the store is being rebuilt.
                cd0a9b1625dcf8a64e8e6413f662d7f3f.Enabled = false;

                List<OfflineChange> offlineChanges = null;

                bool forceCacheReset = false;
                try
                {
                    // The reset is forced when nothing is recorded yet, or when the recorded ID or
                    // repository ID differs from the requested ones. For example, a first load or
                    // a switch to another data source clears the security providers and sets
                    // c638285fe64dc17bf089f4eceb826d2cb to null.
                    forceCacheReset = !ShouldLoadFromCache(dataSource);

                    if (forceCacheReset)
                    {
                        SecurityProviderManager.Clear();
                        DataSourceManager.DataSource.ClearSecurityProvider();
                        c638285fe64dc17bf089f4eceb826d2cb = null;
                    }

                    // This early return, like every other return below, still runs the finally
                    // block, which records this data source's IDs and rebuilds the store.
                    if (IsLoadCancelled(dataSource))
                    {
                        return forceCacheReset;
                    }

                    // The && binds tighter than ||, so the offline file is reloaded when the flag
                    // is clear and a reset is forced, or when the store is null or empty.
                    // Otherwise the current entries stay and the method returns false.
                    if (OfflineManager.IsOffline)
                    {
                        if (!c1f700930bf08c14c5262be32c4bfadce && forceCacheReset || cc3291676fb2607708e59139c9f07e179 == null || cc3291676fb2607708e59139c9f07e179.ConnectionCount == 0)
                        {
                            DisposeAndClearConnections(true);
                            ClearLoadedDataSource();
                            // force makes LoadConnectionsFromOffline skip its cache-match shortcut
                            // and reset the store's roots before adding entries.
                            return LoadConnectionsFromOffline(dataSource, true);
                        }

                        return false;
                    }

                    NeedToRecalculateDataHash();

                    // The store, shared templates, sync connections and root are cleared when a
                    // reset is forced, when the data source lacks intelligent caching, or when its
                    // version equals MinVersion. Otherwise the current entries carry into cache
                    // preparation.
                    if (forceCacheReset || (dataSource.SupportIntelligentCaching == false || dataSource.VersionEqual(BaseConnectionDataSource.MinVersion)))
                    {
                        DisposeAndClearConnections(true);
                        TemplateManager.SharedTemplates.Clear();
                        SyncTypeManager.SyncConnections.Clear();

                        RootConnectionManager.Clear();
                    }

                    // With integrated security, the load always stops here after the message. A No
                    // answer also opens the documentation page. Every answer leaves IsReady false,
                    // marks UserCancelled and returns true.
                    if (dataSource is SQLServerConnectionDataSource)
                    {
                        //If we are using a Microsoft SQL Server with integrated security and we are not running under the correct user, 
                        //Additional network credential need to be provide.
                        if (((SQLServerConnectionDataSource)dataSource).IntegratedSecurity)
                        {
                            if (UIService.ShowYesNoCancelMessage(null, DocResources.SqlServerNetworkCredentialsTitle, UIResources.butContinue, UIResources.butDetails) == DialogResult.No)
                            {
                                var res = WebBrowserService.OpenBrowser(DocResources.RDMDatabaseDocUrlSQLServerNetworkCredentials);
                            }
                            IsReady = false;
                            DataSource.UserCancelled = true;

                            return true;
                        }
                    }

                    var success = true;
                    var hasOfflineData = false;

                    // An enterprise data source on a non-enterprise edition only empties the
                    // store; success stays true, so the method returns true.
                    if (dataSource.IsEnterpriseDataSource && !RegistrationManager.IsEnterpriseEdition)
                    {
                        DisposeAndClearConnections(true);
                    }
                    else
                    {
                        // A user cancel during cache preparation ends the load with false, though
                        // the finally block still runs.
                        var isOfflineMode = PrepareConnectionCheckCache(dataSource);

                        if (dataSource.UserCancelled)
                            return false;

                        // EnsureSecurityCacheToUpdate is evaluated first, so it runs even when
                        // isOfflineMode is already true.
                        var needsCacheReset = EnsureSecurityCacheToUpdate(dataSource) || isOfflineMode;

                        LogManager.LogDebug($"Load connection result forceCacheReset={forceCacheReset}, isOfflineMode={isOfflineMode}, needsCacheReset={needsCacheReset}");
                        
                        if (forceCacheReset || needsCacheReset)
                        {
                            // Pending offline changes are captured before OfflineManager.Reset
                            // below, so they survive to be replayed after loading.
                            offlineChanges = GetChanges(dataSource);
                            hasOfflineData = !ArrayUtils.IsNullOrEmpty(offlineChanges);

                            // For an advanced data source already in offline mode, the security
                            // context, offline state and store are all reset before reloading.
                            if (isOfflineMode && dataSource.IsAdvancedDataSource)
                            {
                                SecurityManager.ResetUserSecurityContextAndCaches();
                                OfflineManager.Reset(dataSource);
                                DisposeAndClearConnections(true);
                            }

                            bool fastLoadingUIWasSet = HandleLoadingUIAfterIsLoadingIsSet();
                            try
                            {
                                // Don't switch to offline mode if in isOfflineMode since we already did that                                
                                if (isOfflineMode == false)
                                {
                                    // When security loads but HasDatabaseConnect fails, loading
                                    // stops with IsReady false and returns forceCacheReset.
                                    if (OfflineManager.LoadSecurity(dataSource))
                                    {
                                        if (!HasDatabaseConnect(dataSource))
                                        {
                                            IsReady = false;
                                            return forceCacheReset;
                                        }
                                    }

                                    // If the offline load fails, for example because no root entry
                                    // was found, the connection cache, security caches and offline
                                    // state are reset. needsCacheReset is then passed as true to
                                    // EndPrepareConnectionCache.
                                    if (!LoadConnectionsFromOffline(dataSource))
                                    {
                                        needsCacheReset = true;
                                        dataSource.ResetConnectionCache();
                                        SecurityManager.ResetUserSecurityContextAndCaches();
                                        OfflineManager.Reset(dataSource);
                                    }
                                }

                                SetDataSourceWorkingCache(dataSource);
                                EndPrepareConnectionCache(dataSource, needsCacheReset);
                            }
                            finally
                            {
                                if (fastLoadingUIWasSet)
                                    UIService.HideWaitProgress();
                            }
                        }
                        else
                        {
                            // With neither reset flag set, success depends only on the online
                            // override step below.
                            success = false;
                        }

                        // This step reports true only when connection overrides were fetched and
                        // applied; otherwise success keeps the value set above.
                        if (LoadConnectionsFromDataSourceOnline(dataSource))
                            success = true;
                    }

                    // For example, with no reset needed and no overrides loaded, the result is
                    // false unless offline changes were found, in which case it is true.
                    return (success || hasOfflineData);
                }
                catch (Exception ex)
                {
                    // When the error handler accepts the exception, the result is true on a first
                    // load (a forced reset or IsReady false) and otherwise
                    // OfflineManager.IsOffline. When it does not accept it, the exception is
                    // logged and the method returns false.
                    if (ErrorManager.HandleError(ex))
                    {
                        if (forceCacheReset == false && IsReady == true) // we were somewhere...
                        {
                            return OfflineManager.IsOffline; // so no need to reset the application
                        }
                        else
                        {
                            return true; // first time it is ok to reset the application
                        }
                    }

                    LogManager.HandleException(ex);

                    return false;
                }
                finally
                {
                    // These values are what ShouldLoadFromCache compares on the next call. The
                    // repository ID is stored in lower case, but the comparison ignores case
                    // anyway.
                    ccb10a169b7475de481592d4594ad78f2 = dataSource.ID.ToString();
                    c5daa90dda6042026add9191ca46be0af = dataSource.RepositoryID.ToLowerInvariant();

                    RepositoryManager.InvokeRepositoryChanged(null);
                    RepositoryManager.CheckRootMasterPassword(dataSource);

                    if (cc3291676fb2607708e59139c9f07e179 != null)
                    {
                        // The filtered list is built from the store's current entries before the
                        // store is cleared. The store is refilled only if something survives
                        // PrepareLoadedConnections, FilterSecurity and
                        // FilterPasswordProtectedConnections.
                        var connections = PrepareLoadedConnections(cc3291676fb2607708e59139c9f07e179.GetEntryConnections(), OfflineManager.IsOffline);

                        connections = SecurityRoleManager.FilterSecurity(connections);
                        connections = FilterPasswordProtectedConnections(connections);

                        DisposeAndClearConnections(false);
                        
                        if (!ArrayUtils.IsNullOrEmpty(connections))
                        {
                            cc3291676fb2607708e59139c9f07e179.AddRangeAsync(connections);
                        }

                        SyncTypeManager.SetSyncConnections(cc3291676fb2607708e59139c9f07e179.Connections);
                    }

                    // needs to occur once the connections are loaded
                    SyncOffline(offlineChanges);

                    FavoriteManager.LoadFolders(dataSource);

                    ApplyAutoSort();
                    SecurityManager.ApplyDataSourceSettings();                    

                    // Once this flag is cleared, HandleLoadingUIAfterIsLoadingIsSet shows no wait
                    // progress. It also changes the offline reload condition in the next
                    // LoadConnections call.
                    c1f700930bf08c14c5262be32c4bfadce = false;

                    NotificationManager.Refresh();

                    UIService.FrmMain.RefreshRepositories();

                    // Offline data processing and re-enabling the timer happen only when the load
                    // left the manager ready.
                    if (IsReady)
                    {
                        OfflineManager.ProcessOfflineData();
                        ApplyDataSourceAutoRefresh();
                    }
                }
            }
        }

        /// <summary>
        /// A null data source clears DataSourceSettings; otherwise the settings come from the
        /// offline manager for that data source.
        /// </summary>
        public static void LoadDataSourceSettingsFromOffline(BaseConnectionDataSource dataSource)
        {
            if (dataSource == null)
            {
                DataSourceSettings = null;
            }
            else
            {
                DataSourceSettings = OfflineManager.GetDataSourceSettings(dataSource);
            }
        }

        /// <summary>
        /// Fetches the connections from an offline file.
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="force">To Force the load (used by sync and other process) of the connection from the offline file</param>
        /// <returns>True if the connections where loaded fine otherwise false</returns>
        public static bool LoadConnectionsFromOffline(BaseConnectionDataSource dataSource, bool force = false)
        {
            // This call comes before every early return, so the settings are refreshed even when
            // nothing else is loaded.
            LoadDataSourceSettingsFromOffline(dataSource); // this is mandatory

            // Without force, a data source matching the recorded IDs returns true without reading
            // the offline file.
            if (force == false)
            {
                if (ShouldLoadFromCache(dataSource))
                {
                    return true;
                }                
            }

            // The method returns true without loading only when the offline file is missing and
            // the data source does not support offline mode; either one allows the load to
            // continue.
            if (!File.Exists(OfflineManager.OfflineFileName(dataSource)) && dataSource.SupportOfflineMode == false)
            {
                return true;
            }

            if (!OfflineManager.AllowOffline(OfflineMode.TryOffline))
            {
                return true;
            }

            using (DebugStopwatchManager.Create($"{nameof(ConnectionManager)}.{nameof(LoadConnectionsFromOffline)}", true, ProfilerLevel.System))
            {
                ProfileService.LogDebug(nameof(LoadConnectionsFromOffline) + $" : Offline Engine = {OptionManager.Options.OfflineEngineType}", ProfilerLevel.System);
                
                // The preloaded sequence is materialised once because it is enumerated several
                // times below.
                var connections = OfflineManager.PreloadConnections(dataSource).ToList();

                // Only cloned non-shared templates are added to the store here. Shared templates
                // go to TemplateManager instead.
                var templates = connections.Where(x => x.IsTemplate && !x.IsSharedTemplate).Select(x => x.Clone()).ToArray();

                // when forcing reload since offline file was created
                // we need to reset the roots
                if (force)
                    cc3291676fb2607708e59139c9f07e179.ResetRoots();

                cc3291676fb2607708e59139c9f07e179.AddRangeAsync(CloneConnections(templates, true));

                TemplateManager.SharedTemplates.Clear();
                TemplateManager.SharedTemplates.AddRange(connections.Where(x => x.IsSharedTemplate));

                // If no entry has an empty ID, the method returns false, which makes
                // LoadConnections reset its caches and pass needsCacheReset as true.
                var firstConnection = connections.FirstOrDefault(x => x != null && x.ID == Guid.Empty); // it is the virtual root connection

                if (firstConnection == null)
                    return false;

                RootConnectionManager.RootConnection = firstConnection;
                
                BusinessManager.ProfilerService.LogDebug(DebugStopwatchManager.IndentMessage("Connection Preloaded Count = {0}", cc3291676fb2607708e59139c9f07e179.ConnectionCount), ProfilerLevel.Verbose);

                if (dataSource.CachingEnabled)
                    LogConnectionCacheInfo(dataSource);
            }

            return true;
        }

        /// <summary>
        /// Logs the cache version as hex and the cache ID at verbose level. It does nothing for a
        /// null data source or when caching is disabled.
        /// </summary>
        public static void LogConnectionCacheInfo(BaseConnectionDataSource dataSource)
        {
            if (dataSource == null)
                return;

            if (!dataSource.CachingEnabled)
                return;

            BusinessManager.ProfilerService.LogDebug(DebugStopwatchManager.IndentMessage("ConnectionCacheVersion = " + dataSource.ConnectionCacheVersion.ByteArrayToHexString()), ProfilerLevel.Verbose);
            BusinessManager.ProfilerService.LogDebug(DebugStopwatchManager.IndentMessage("ConnectionCacheID = " + dataSource.ConnectionCacheID), ProfilerLevel.Verbose);
        }

        /// <summary>
        /// Checks whether the given data source is the one whose data is currently loaded.
        /// </summary>
        /// <param name="dataSource"></param>
        /// <returns></returns>
        private static bool ShouldLoadFromCache(BaseConnectionDataSource dataSource)
        {
            // Returns true only when a non-empty ID is recorded and it equals both the data source
            // ID and the repository ID, ignoring case. For example, a recorded ID in upper case
            // still matches the same Guid printed in lower case.
            if (dataSource == null)
                return false;

            // if the loaded data source ID is null or empty, it means there is no loaded data
            // in this case we cannot load data from cache
            if (string.IsNullOrEmpty(ccb10a169b7475de481592d4594ad78f2))
                return false;

            if (string.Equals(ccb10a169b7475de481592d4594ad78f2, dataSource.ID.ToString(), StringComparison.OrdinalIgnoreCase) == false)
                return false;

            if (string.Equals(c5daa90dda6042026add9191ca46be0af, dataSource.RepositoryID, StringComparison.OrdinalIgnoreCase) == false)
                return false;

            return true;
        }

        /// <summary>
        /// Checks whether the given data source is online and offers to switch to offline mode otherwise.
        /// </summary>
        /// <param name="dataSource"></param>
        private static void EnsureSessionsHaveBeenLoaded(BaseConnectionDataSource dataSource)
        {
            // Returns normally only when the data source is online and the load was not cancelled.
            // An offline data source always ends in UserCancelConnectionException, even after a
            // successful switch to offline mode. The question is asked only when offline mode is
            // available and AutoGoOffline is false.
            if (dataSource == null)
                return;

            if (DataSourceManager.IsDataSourceOnline(dataSource) == false)
            {
                if (OfflineManager.OfflineModeAvailable(dataSource, true, null) && (dataSource.AutoGoOffline || UIService.ShowYesNoQuestionMessage(MsgResources.TheDataSourceIsOfflineDoYouWantToConnectInOfflineMode) == DialogResult.Yes))
                {
                    dataSource.HasVerifiedPromptForOfflineMode = true;
                    OfflineManager.GoOffline(dataSource, true);
                    if (OfflineManager.IsOffline)
                    {
                        // IsReady is set only if GoOffline actually left the offline manager
                        // offline.
                        IsReady = true;
                    }
                }
                else
                {
                    UIService.ShowErrorMessage(MsgResources.TheDataSourceIsOffline, false);
                }

                throw new UserCancelConnectionException();
            }
            else // data source online
            {
                if (IsLoadCancelled(dataSource))
                {
                    throw new UserCancelConnectionException();
                }
            }
        }

        /// <summary>
        /// Fetches the user's connection overrides from the data source's security and applies them
        /// to every connection in the store. It returns false, changing nothing, when
        /// ShouldLoadConnectionOverrides declines; LoadConnections then keeps its earlier success
        /// value.
        /// </summary>
        private static bool LoadConnectionsFromDataSourceOnline(BaseConnectionDataSource dataSource)
        {
            if (!ShouldLoadConnectionOverrides(dataSource))
                return false;

            using (DebugStopwatchManager.Create($"{nameof(ConnectionManager)}.{nameof(LoadConnectionsFromDataSourceOnline)} - Connection overrides", true, ProfilerLevel.System))
            {                        
                // The override string is stored before the loop, so every ApplyConnectionOverride
                // call runs after it has been set.
                ConnectionOverrideManager.ConnectionUserOverridesSaverString = dataSource.Security.GetConnectionOverrides();                        
                cc3291676fb2607708e59139c9f07e179.Connections.ForEach(x => x.ApplyConnectionOverride());
            }

            return true;
        }
        #endregion

        #endregion
    }
}

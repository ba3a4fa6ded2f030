/*
 * SetDataSource swaps the global data source as one guarded sequence: it closes the current
 * source, loads or reuses settings, runs two-factor, trial, connection, initialization,
 * database-upgrade, security and access checks, then loads connections and marks the manager
 * ready. Most failed steps return quietly, while policy refusal, a failed security load and
 * missing repository access throw UserCancelConnectionException or UserSecurityConnectionException
 * instead. The shared static state (IsReady, DataSourceSettings and the global DataSource) is
 * written by SetDataSource and its helpers, so LoadDataSourceSettings must run before
 * CheckDataSourceInfo reads the settings. The version helpers compare the running assembly version
 * with limits from the settings, and ConnectionLookup holds connection arrays, an ID index and a
 * pending list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class ConnectionManager
    {
        /// <summary>
        /// synchronously setting global dataSource
        /// </summary>
        /// <param name="p_dataSource"></param>
        private static void SetDataSource(BaseConnectionDataSource p_dataSource, bool p_promptForTwoFactor)
        {
            // A null data source leaves everything untouched: IsReady and the current source stay
            // as they were.
            if (p_dataSource == null)
            {
                return;
            }

            // The stopwatch scope covers the whole switch and is disposed on every early return or
            // thrown exception.
            using (DebugStopwatchManager.Create("742"))
            {
                // IsReady drops to false first and is set true again only near the end, so every
                // early return below leaves the manager not ready.
                IsReady = false;

                // If the current data source can't be closed, the switch stops here and nothing
                // new is loaded.
                if (!CloseCurrentDataSource())
                {
                    return;
                }

                // The flag picks the full path, where settings are always reloaded and checked and
                // connections are fetched later. Otherwise settings already held are reused and
                // connections are not loaded.
                if (p_promptForTwoFactor)
                {
                    using (DebugStopwatchManager.Create("766"))
                    {
                        // Besides loading settings, this saves offline state and applies policies,
                        // and it may throw UserCancelConnectionException.
                        LoadDataSourceSettings(p_dataSource);
                    }

                    // When offline after the settings load, the switch ends before
                    // CheckDataSourceInfo and initialization run.
                    if (OfflineManager.IsOffline)
                    {
                        return;
                    }

                    if (!CheckDataSourceInfo(p_dataSource))
                    {
                        return;
                    }
                }
                else
                {
                    using (DebugStopwatchManager.Create("819"))
                    {
                        // The ??= fetches settings only when none are held, so settings already in
                        // DataSourceSettings are kept as they are.
                        DataSourceSettings ??= p_dataSource.GetDataSourceSettings();
                    }

                    // A policy refusal throws instead of returning, so callers see it as a user
                    // cancellation.
                    if (!DataSourceManager.ApplyPolicies(DataSourceSettings))
                    {
                        throw new UserCancelConnectionException();
                    }
                }

                // A two-factor-locked source needs the master password prompt to succeed, and a
                // declined prompt aborts the switch.
                if (p_dataSource.IsTwoFactorLocked)
                {
                    if (!DataSourceManager.PromptForMasterPasswordTwoFactor())
                    {
                        return;
                    }
                }

                // Advanced data sources are refused while the trial is expired, with a message
                // naming the source.
                if (p_dataSource.IsAdvancedDataSource && RegistrationManager.IsTrialExpired)
                {
                    UIService.ShowValidationMessage(string.Format(MsgResources.TheDataSourceXCantBeLoadedWithAnExpiredTrial, p_dataSource.Name));
                    return;
                }

                // Only Dps sources connect before Initialize, and a failed connect stops the
                // switch.
                if (p_dataSource.DataSourceType == DataSourceType.Dps)
                {
                    if (!Connect(p_dataSource))
                        return;
                }

                if (!p_dataSource.Initialize())
                {
                    return;
                }

                if (!DataSourceManager.UpgradeDatabase())
                {
                    return;
                }

                // A security load failure throws, and the message appends the user name that
                // SecurityManager reports.
                if (!SecurityManager.LoadSecurity(p_dataSource))
                {
                    throw new UserSecurityConnectionException(string.Format(MsgResources.InvalidUserNameOrPasswordPleaseVerifyYourCredentials + " {0}", UIResources.lblUserName + " : " + SecurityManager.SecurityDataSource.CurrentLoggedUserName));
                }

                // The security provider is initialized only when settings exist. A failure is only
                // logged at debug level before aborting.
                if (DataSourceSettings != null)
                {
                    if (!SecurityProviderManager.Provider.Initialize(p_dataSource, DataSourceSettings.SecurityProviderSettings))
                    {
                        LogManager.LogDebug(MsgResources.UnableToInitializeTheSecurityProvider + ": " + SecurityProviderManager.Provider.Name);
                        return;
                    }
                }

                LogConnectionCacheResult();

                UserEntity user = SecurityManager.GetCurrentLoggedInUser();

                // Listing rights are required. The refusal message is skipped when the user
                // already lost access or the source is going online, and the flag is reset each
                // time so the next refusal shows it again.
                if (!SecurityManager.UserHasAccess(user, UserHasAccessMode.List))
                {
                    if (!SecurityManager.UserAlreadyLostAccess)
                    {
                        if (!p_dataSource.IsGoingOnline)
                        {
                            UIService.ShowMessage(MsgResources.AccessToTheDataSourceRefusedPleaseContactYourAdministrator);
                        }
                    }

                    SecurityManager.UserAlreadyLostAccess = false;
                    return;
                }

                // This checks the global DataSource's repository, not one read from p_dataSource.
                if (!RepositoryManager.HasAccessToRepository(DataSource.RepositoryID))
                {
                    RepositoryEntity[] repositories = RepositoryManager.Repositories;

                    if (repositories.IsNullOrEmpty())
                    {
                        RepositoryEntity repository = DataSource.Security.GetRepository(DataSource.RepositoryID);
                        // The repository name falls back to the default label when the ID is
                        // empty, and to an empty string when the ID is set but no repository is
                        // found.
                        string repositoryName = repository != null ? repository.Name : string.IsNullOrEmpty(DataSource.RepositoryID) ? UIResources.lblDefault : string.Empty;
                        string message = string.Format(MsgResources.UserXHasNotBeenGrantedAccessRightsToRepositoryYPleaseContactYourSystemAdministrator, SecurityManager.CurrentLoggedUserName, repositoryName);
                        UIService.ShowErrorMessage(message);
                        throw new UserCancelConnectionException();
                    }

                    // When other repositories are accessible, the first one by DisplayName is
                    // chosen.
                    RepositoryEntity repoWithAccess = repositories.OrderBy(r => r.DisplayName).First();

                    // The IDs are copied into locals so the deferred callback carries these exact
                    // values.
                    var repositoryID = repoWithAccess.ID;
                    var dataSourceID = p_dataSource.ID;

                    // The repository change is queued before the data source change, and the
                    // current load then ends by throwing a cancellation.
                    ThreadManager.Push(() =>
                    {
                        GlobalEventManager.CurrentRepositoryChanged(repositoryID);
                        GlobalEventManager.CurrentDataSourceChanged(dataSourceID);
                    }, 100);

                    throw new UserCancelConnectionException();
                }

                if (p_promptForTwoFactor)
                {
                    Connection[] connections;
                    using (DebugStopwatchManager.Create("897"))
                    {
                        connections = p_dataSource.GetConnections();

                        // The master key is handled once per data source, and only for XML-based
                        // sources.
                        if (!DataSource.HasPromptedForMasterKey && DataSource.SupportMasterKey)
                        {
                            BaseXmlConnectionDataSource xmlDataSource = DataSource as BaseXmlConnectionDataSource;

                            if (xmlDataSource != null)
                            {
                                if (xmlDataSource.MasterKey.IsNullOrEmpty())
                                {
                                    // With no stored master key, the user is asked only if
                                    // prompting is configured and no password is set. The dialog's
                                    // result decides whether this counts as prompted.
                                    if (xmlDataSource.PromptForMasterKeyPassword && xmlDataSource.MasterKeyPassword.IsNullOrEmptyOrWhiteSpace())
                                    {
                                        DataSourceManager.DataSource.HasPromptedForMasterKey = Kernel.ActionService.ChangeMasterKey();
                                    }
                                }
                                else
                                {
                                    // A stored master key is turned into the password and the
                                    // source is marked prompted, so no dialog appears.
                                    xmlDataSource.MasterKeyPassword = xmlDataSource.MasterKey.FromSecureString();
                                    DataSourceManager.DataSource.HasPromptedForMasterKey = true;
                                }
                            }
                        }

                        // The root connection is the first favorite whose ID matches
                        // RootConnectionManager.Identifier. The property pattern also skips null
                        // entries, and if nothing matches the previous RootConnection is kept.
                        Connection rootConnection = connections.FirstOrDefault(_connection => _connection is { Favorite: true } && _connection.ID == RootConnectionManager.Identifier);
                        if (rootConnection != null)
                        {
                            RootConnectionManager.RootConnection = rootConnection;
                        }
                    }

                    // Ready is flagged before the connections are merged or their modification
                    // status is updated.
                    IsReady = true;

                    // With caching, connections are merged into folders; without it, only their
                    // modification status is updated.
                    if (p_dataSource.CachingEnabled)
                    {
                        using (DebugStopwatchManager.Create("1020"))
                        {
                            MergeConnectionAndFolder(p_dataSource, connections, true);
                        }
                    }
                    else
                    {
                        using (DebugStopwatchManager.Create("1073"))
                        {
                            UpdateModificationStatus(p_dataSource, connections);
                        }
                    }
                }
                else
                {
                    IsReady = true;
                }

                // This save runs only when the switch completes. On the full path, state was also
                // saved inside LoadDataSourceSettings.
                OfflineManager.Save(p_dataSource);
            }
        }

        /// <summary>
        /// Writes four Custom_0 debug lines, only for sources that support offline mode. The
        /// settings line is empty when no settings are loaded.
        /// </summary>
        private static void LogConnectionCacheResult()
        {
            if (DataSource.SupportOfflineMode)
            {
                BusinessManager.ProfilerService.LogDebug(DebugStopwatchManager.IndentMessage($@"connectionManager.offlineMode : {OfflineManager.OfflineMode}"), ProfilerLevel.Custom_0);
                BusinessManager.ProfilerService.LogDebug(DebugStopwatchManager.IndentMessage($@"connectionManager.currentDatasource.offlineMode : {DataSource.OfflineMode}"), ProfilerLevel.Custom_0);
                BusinessManager.ProfilerService.LogDebug(DebugStopwatchManager.IndentMessage($@"connectionManager.dataSourceSettings.offlineMode : {(DataSourceSettings == null ? string.Empty : DataSourceSettings.OfflineMode.ToString())}"), ProfilerLevel.Custom_0);
                BusinessManager.ProfilerService.LogDebug(DebugStopwatchManager.IndentMessage($@"connectionManager.customSecurity.offlineMode : {SecurityManager.CustomSecurity.OfflineMode}"), ProfilerLevel.Custom_0);
            }
        }

        /// <summary>
        /// Logs offline mode and the session caching type, then delegates further detail to
        /// LogConnectionCacheInfo.
        /// </summary>
        private static void LogConnectionCacheStatus(BaseConnectionDataSource p_dataSource)
        {
            BusinessManager.ProfilerService.LogDebug(DebugStopwatchManager.IndentMessage($@"connectionManager.offlineMode : {OfflineManager.OfflineMode}"), ProfilerLevel.Custom_0);
            BusinessManager.ProfilerService.LogDebug(DebugStopwatchManager.IndentMessage($@"connectionManager.currentDatasource.cachingType : {p_dataSource.SessionCachingType}"), ProfilerLevel.Custom_0);

            LogConnectionCacheInfo(p_dataSource);
        }

        /// <summary>
        /// A null source clears DataSourceSettings. Otherwise the order is fetch, save offline
        /// state, then apply policies, so the save happens even when policies then throw.
        /// </summary>
        private static void LoadDataSourceSettings(BaseConnectionDataSource p_dataSource)
        {
            if (p_dataSource == null)
            {
                DataSourceSettings = null;
                return;
            }

            using (DebugStopwatchManager.Create("931"))
            {
                DataSourceSettings = p_dataSource.GetDataSourceSettings();
            }

            OfflineManager.Save(p_dataSource);

            if (!DataSourceManager.ApplyPolicies(DataSourceSettings))
            {
                throw new UserCancelConnectionException();
            }
        }

        /// <summary>
        /// Returns true when there are no settings to enforce. Otherwise it returns false on any
        /// failed gate: refused client access, the version limits (skipped under PowerShell) or the
        /// server version check.
        /// </summary>
        private static bool CheckDataSourceInfo(BaseConnectionDataSource p_dataSource)
        {
            if (DataSourceSettings == null)
            {
                return true;
            }

            if (ApplicationManager.IsRemoteDesktopManager)
            {
                if (!DataSourceSettings.AllowAccessMacRDM)
                {
                    UIService.ShowWarningMessage(MsgResources.ConnectionRefusedTheDataSourceRefusesConnectionsFromTheMacRDMClient);
                    return false;
                }
            }

            if (!PowerShellManager.IsPowerShell)
            {
                if (DataSourceSettings.CheckMinimalVersionMac)
                {
                    if (!ProcessDataSourceMinimalVersion(DataSourceSettings.RDMMinimalVersionMac, DataSourceSettings.RDMInstallerPathMac))
                        return false;
                }

                if (DataSourceSettings.CheckMaximalVersionMac)
                {
                    if (!ProcessDataSourceMaximalVersion(DataSourceSettings.RDMMaximalVersionMac, DataSourceSettings.RDMInstallerPathMac))
                        return false;
                }
            }

            // Policies, the system message and the user serial are processed only after the access
            // and version gates pass.
            DataSourceManager.ProcesDataSourceSettingsPolicies();

            DataSourceManager.ProcessDataSourceSystemMessage(DataSourceSettings, p_dataSource);

            RegistrationManager.TrySetSerialFromUser(DataSourceManager.DataSource);

            // Licensing runs only when the settings carry a serial and no license has database
            // information, which also covers an empty license list.
            if (!DataSourceSettings.Serial.IsNullOrEmpty())
            {
                if (DataSourceSettings.Licenses.IsNullOrEmpty() || DataSourceSettings.Licenses.All(p_license => p_license.DatabaseInformation.IsNullOrEmpty()))
                {
                    // On a trial, the settings serial is tried. GlobalIsTrial retries it with the
                    // second argument true, ExpiredTrial restores the earlier serial that way, and
                    // other results change nothing.
                    if (RegistrationManager.IsTrial)
                    {
                        String RegistrationSerial = RegistrationManager.Serial;

                        switch (RegistrationManager.TrySetSerial(DataSourceSettings.Serial))
                        {
                            case RegistrationError.GlobalIsTrial:
                            {
                                RegistrationManager.TrySetSerial(DataSourceSettings.Serial, true);
                            }
                            break;
                            case RegistrationError.ExpiredTrial:
                            {
                                RegistrationManager.TrySetSerial(RegistrationSerial, true);
                            }
                            break;
                            default:
                            {
                            }
                            break;
                        }
                    }
                    else
                    {
                        // On a registered install, the settings serial is adopted only if it has
                        // an expiration and the machine serial has none or expires sooner.
                        DateTime? MachineExpiration = RegistrationManager.GetExpirationDateFromSerial(RegistrationManager.Serial, true);
                        DateTime? DataSourceExpiration = RegistrationManager.GetExpirationDateFromSerial(DataSourceSettings.Serial);

                        if (DataSourceExpiration.HasValue)
                        {
                            if (!MachineExpiration.HasValue || MachineExpiration.Value < DataSourceExpiration.Value)
                            {
                                RegistrationError ret = RegistrationManager.TrySetSerial(DataSourceSettings.Serial, true);
                            }
                        }
                    }
                }
            }

            // The `as` cast passes null for sources that are not RDMS sources.
            if (!RDMSManager.CheckServerVersion(p_dataSource as RDMSConnectionDataSource))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// An invalid maximum version string disables the check and returns true.
        /// </summary>
        private static bool ProcessDataSourceMaximalVersion(string p_maximalVersion, string p_installer)
        {
            if (!VersionUtils.IsValid(p_maximalVersion))
            {
                return true;
            }

            // A non-empty message from this property replaces the formatted default warning.
            string message = c638285fe64dc17bf089f4eceb826d2cb.MaximalMacVersionMessage;

            if (!string.IsNullOrEmpty(p_maximalVersion))
            {
                // Example: assembly 2023.1.0.0 against a maximum of "2022.3" gives 2023 > 2022 on
                // major, so the check fails.
                if (new Version(SystemService.AssemblyVersion) > new Version(p_maximalVersion))
                {
                    if (string.IsNullOrEmpty(message))
                    {
                        UIService.ShowWarningMessage(string.Format(MsgResources.DataSourceMaximalVersionCheckFailed, p_maximalVersion, DataSource.Name));
                    }
                    else
                    {
                        UIService.ShowWarningMessage(message);
                    }

                    // The installer path is launched if set, and any launch failure is ignored.
                    if (!string.IsNullOrEmpty(p_installer))
                    {
                        try
                        {
                            Process process = Process.Start(p_installer);
                        }
                        catch
                        {
                        }
                    }

                    // Administrators are warned but still allowed through; all other users are
                    // blocked.
                    if (!SecurityManager.IsAdministrator)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Mirrors the maximum check: an invalid minimum returns true, and non-administrators below
        /// the minimum are blocked.
        /// </summary>
        private static bool ProcessDataSourceMinimalVersion(string p_minimalVersion, string p_installer)
        {
            if (!VersionUtils.IsValid(p_minimalVersion))
            {
                return true;
            }

            string message = c638285fe64dc17bf089f4eceb826d2cb.MinimalMacVersionMessage;

            if (!string.IsNullOrEmpty(p_minimalVersion))
            {
                // Example: assembly 2021.4.0.0 against a minimum of "2022.1" fails on major, 2021
                // < 2022.
                if (new Version(SystemService.AssemblyVersion) < new Version(p_minimalVersion))
                {
                    if (string.IsNullOrEmpty(message))
                    {
                        UIService.ShowWarningMessage(string.Format(MsgResources.DataSourceVersionCheckFailled, p_minimalVersion, DataSource.Name));
                    }
                    else
                    {
                        UIService.ShowWarningMessage(message);
                    }

                    if (!string.IsNullOrEmpty(p_installer))
                    {
                        try
                        {
                            // Launch failures are swallowed, so the result depends only on
                            // administrator status.
                            Process process = Process.Start(p_installer);
                        }
                        catch
                        {
                        }
                    }

                    if (!SecurityManager.IsAdministrator)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        internal partial class ConnectionLookup
        {
            /// <summary>
            /// Connection array, an ID-keyed dictionary with an indexed flag, and a pending list.
            /// </summary>
            private Connection[] _connections;
            private Dictionary<string, Connection> _connectionsByID;
            private bool _isIndexed;
            /// <summary>
            /// The pending list is created with each instance and is readonly, so PendingCount
            /// never sees null.
            /// </summary>
            private readonly List<Connection> _pendingConnections = new List<Connection>();

            public ConnectionLookup()
            {
            }

            public int PendingCount
            {
                get
                {
                    return _pendingConnections.Count;
                }
            }
        }
    }
}

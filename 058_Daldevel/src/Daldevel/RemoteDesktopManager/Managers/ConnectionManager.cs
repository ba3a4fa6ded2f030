/*
 * Maintains the connection list and answers questions about connections for the static connection
 * manager. Embedded attachments are merged by writing raw bytes to a temporary file first. The
 * tree view is reloaded by clearing the shared root, template, sync and offline registries and
 * then refilling them while Connection.IsLoading is set. Search results are cut down by
 * security-group access using user group IDs, taken from the offline store or from the security
 * manager. Other helpers resolve jump hosts through inherited groups, detect session, override and
 * security changes in a data source, hook a jump into an opened embedded session, and check VPN
 * reachability by pinging a port.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Daldevel.Utils;
using Daldevel.Hub.Interoperability.Common;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Kernel;
using RemoteDesktopManager.AddOn;
using Path = System.IO.Path;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class ConnectionManager
    {
        /// <summary>
        /// Replaces the embedded attachment of the given subtype on a connection. It returns false
        /// only when the connection or embedded info is null, and true otherwise, even when no data
        /// source could be found and nothing was saved.
        /// </summary>
        private static bool InternalMergeAttachment(Connection info, EmbeddedDataInfo embeddedInfo, BaseConnectionDataSource dataSource)
        {
            if (info == null)
                return false;

            if (embeddedInfo == null)
                return false;

            // A null data source is logged and then looked up by the connection's DataSourceID. If
            // that lookup also fails, the delete and save steps below are skipped.
            if (dataSource == null)
            {
                LogManager.LogSilentError("DataSource is null", true);
                // We add the below line to avoid crash.
                dataSource = DataSourceManager.FindDataSource(info.DataSourceID);
            }

            AttachmentItem attachment = AttachmentManager.GetEmbeddedAttachment(info.ID.ToString(), embeddedInfo.SubType);
            // The old attachment of the same subtype is deleted before the new one is saved, so a
            // connection keeps at most one embedded attachment per subtype.
            if (attachment != null && dataSource != null)
                dataSource.Attachment.DeleteAttachment(attachment);

            string path = string.Empty;
            string uniquePath = string.Empty;
            attachment = new AttachmentItem { IsPrivate = true };

            // Raw bytes with no source path are written to a temp file named by a new GUID, and
            // the stored filename is left empty. When a path is given, it is used directly and its
            // file name is kept. If both Path and Data are empty, path stays empty.
            if (string.IsNullOrEmpty(embeddedInfo.Path) && embeddedInfo.Data != null)
            {
                uniquePath = FileUtils.Combine(FileManager.TempDirectory, Guid.NewGuid().ToString());
                File.WriteAllBytes(uniquePath, embeddedInfo.Data);
                path = uniquePath;
                attachment.Filename = string.Empty;
            }
            else
            {
                path = embeddedInfo.Path;
                attachment.Filename = Path.GetFileName(path);
            }

            // Private subtype
            // We save the type here, since we don't need to show this file in the RDM Attachment UI
            attachment.PrivateSubType = embeddedInfo.SubType.NullToEmpty();

            attachment.ConnectionID = info.ID;

            // The owning group is made non-virtual before the save, presumably because the
            // attachment must hang off a real stored entry.
            GroupConnectionTypeManager.EnsureNonVirtualGroup(info);

            if (dataSource != null)
                dataSource.Attachment.SaveAttachment(attachment, path);

            // uniquePath is empty unless a temp file was written, and File.Exists returns false
            // for an empty string. Only the temp copy is removed, never a caller-supplied file.
            if (File.Exists(uniquePath))
                File.Delete(uniquePath);

            return true;
        }

        /// <summary>
        /// Rebuilds all in-memory tree state from a freshly loaded array. The existing connections
        /// are disposed first, and the shared registries are cleared before being refilled.
        /// </summary>
        private static void InternalSetTreeViewData(BaseConnectionDataSource dataSource, Connection[] arr)
        {
            DisposeAndClearConnections(true);
            try
            {
                // IsLoading stays true for the whole refill and is reset in the finally block, so
                // an exception during migration or initialization cannot leave it stuck on.
                Connection.IsLoading = true;

                arr = PrepareTreeViewConnections(arr, false);

                if (arr == null)
                    arr = Array.Empty<Connection>();

                OfflineManager.Clear(dataSource, false);
                TemplateManager.SharedTemplates.Clear();
                SyncTypeManager.SyncConnections.Clear();
                RootConnectionManager.Clear();

                foreach (Connection connection in arr)
                {
                    // Null entries and connections marked for deletion by the intelligent cache
                    // are skipped entirely. Each remaining connection is migrated and then
                    // initialized, in that order.
                    if (connection != null && connection.IntelligentCacheAction != IntelligentCacheAction.Delete)
                    {
                        MigrationConnectionManager.MigrateConnection(dataSource, connection);
                        connection.Initialize();

                        // The root device becomes the root connection and is not added to the
                        // tree. Shared templates are likewise routed to TemplateManager instead of
                        // the tree.
                        if (connection.ConnectionType == ConnectionType.RootDevice)
                        {
                            RootConnectionManager.RootConnection = connection;
                            continue;
                        }

                        if (connection.IsExpired)
                        {
                            // An expired connection gets status "Ok" only when its current status
                            // is still the default one, so a custom status is left untouched.
                            if (ConnectionStatusManager.IsDefault(connection))
                                connection.Status = "Ok";
                        }

                        if (string.IsNullOrEmpty(connection.CreatedBy))
                            connection.CreatedBy = Daldevel.RemoteDesktopManager.Properties.UIResources.lblUnknown;

                        if (connection.SharedTemplate)
                        {
                            TemplateManager.AddSharedTemplate(connection, false);
                            continue;
                        }

                        // The second argument is true only when GroupMain equals the first group
                        // entry. For example, Groups ["A","B"] with GroupMain "A" passes true,
                        // while GroupMain "B" passes false. A single-group connection always
                        // passes true.
                        if (connection.Groups.Length > 1)
                        {
                            string friendly = connection.Groups[0];
                            AddToRootConnection(connection, connection.GroupMain == friendly);
                        }
                        else
                        {
                            AddToRootConnection(connection, true);
                        }
                    }
                }
            }
            finally
            {
                Connection.IsLoading = false;
            }
        }

        private static void DelayAfterStartup()
        {
            if (c1f700930bf08c14c5262be32c4bfadce)
            {
                // The wait progress is shown only when the flag is set, a positive startup delay
                // is configured and the app is not in console mode.
                if (OptionManager.Options.StartupDelay > 0)
                {
                    if (!ConsoleManager.ConsoleMode)
                    {
                        UIService.ShowWaitProgress(Daldevel.RemoteDesktopManager.Properties.MsgResources.InitialStartupDelay, InitialProgressWatcher.OnProgressAction);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for a null connection, an unregistered type/subtype pair or a failed
        /// expiration check. Otherwise it delegates to Prepare with a fixed set of flags and
        /// dynamic placeholder credential resolution.
        /// </summary>
        private static Connection PrepareConnection(Connection info, bool checkExpiration, bool resolveMetaHost)
        {
            if (info == null)
                return null;

            if (ConnectionTypeManager.Find(info.ConnectionType, info.ConnectionSubType) == null)
                return null;

            if (checkExpiration)
            {
                if (!CheckExpiration(info))
                    return null;
            }

            return Prepare(info, resolveMetaHost, false, false, true, true, false, CredentialResolveMode.UseDynamicConnectionPlaceHolder);
        }

        /// <summary>
        /// Non-administrators see a connection only when it does not inherit a security group or
        /// when HasAccess grants it against the user's group IDs. Administrators get the array
        /// unchanged.
        /// </summary>
        private static Connection[] FilterSearchConnections(Connection[] arr, bool offline)
        {
            if (ArrayUtils.IsNullOrEmpty(arr))
                return new Connection[0];

            if (SecurityManager.IsAdministrator)
            {
                return arr;
            }

            // With no user ID, guids stays empty, so every inherited-security connection is judged
            // against no groups.
            Guid[] guids = new Guid[0];

            if (SecurityManager.UserInfoID.HasValue)
            {
                if (offline)
                {
                    guids = GroupInfoManager.GetOfflineUserGroupInfos();
                }
                else
                {
                    guids = SecurityManager.GetUserGroupInfos(SecurityManager.UserInfoID.Value, true);
                }
            }

            return arr.Where(info => !info.SecurityGroupInherited || SecurityManager.HasAccess(info.SecurityGroup, guids)).ToArray();
        }

        /// <summary>
        /// Removes the children of each inheriting security group the user cannot access, working
        /// on a list copy so the input array is not modified. Offline mode reads the groups only
        /// from the offline store.
        /// </summary>
        private static Connection[] PrepareConnections(Connection[] arr, bool offline)
        {
            if (ArrayUtils.IsNullOrEmpty(arr))
                return new Connection[0];

            if (SecurityManager.IsAdministrator)
            {
                return arr;
            }

            List<Connection> list = arr.ToList();
            Connection[] securityGroups;

            if (offline)
            {
                securityGroups = OfflineManager.GetSecureConnectionGroups();
            }
            else
            {
                // Online mode falls back to the offline copy of the secure groups when the data
                // source returns none.
                securityGroups = DataSource.GetSecureConnectionGroups();

                if (ArrayUtils.IsNullOrEmpty(securityGroups))
                    securityGroups = OfflineManager.GetSecureConnectionGroups();
            }

            // When no secure groups exist at all, nothing needs hiding and the input is returned
            // as is.
            if (ArrayUtils.IsNullOrEmpty(securityGroups))
                return arr;

            Guid[] guids = new Guid[0];

            if (SecurityManager.UserInfoID.HasValue)
            {
                if (offline)
                {
                    guids = GroupInfoManager.GetOfflineUserGroupInfos();
                }
                else
                {
                    guids = SecurityManager.GetUserGroupInfos(SecurityManager.UserInfoID.Value, true);
                }
            }

            foreach (Connection info in securityGroups)
            {
                if (info.SecurityGroupInherited)
                {
                    if (!SecurityManager.HasAccess(info.SecurityGroup, guids))
                        SoftDeleteChildren(info, list, false);
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Applies group pruning first and then per-connection filtering. Any exception, including
        /// the one a null array causes at Length, is logged and turned into an empty result.
        /// </summary>
        private static Connection[] PrepareSearchConnections(Connection[] arr, bool offline = false)
        {
            if (OfflineManager.IsOffline && !offline)
                LogManager.LogSilentError("", true);

            try
            {
                if (arr.Length == 0)
                    return new Connection[0];

                arr = PrepareConnections(arr, offline);

                return FilterSearchConnections(arr, offline);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return new Connection[0];
            }
        }

        /// <summary>
        /// Finds the connection to jump through: an existing RDP session when forced by the VPN
        /// setting, the directly referenced connection, or the first suitable host among the
        /// inherited groups.
        /// </summary>
        private static Connection ResolveJumpHost(Connection info)
        {
            if (info.VPN.Application == VPNApplication.RDMForceExistingRDPSession)
            {
                return FindConnection(info.VPN.ExistingSessionID);
            }

            switch (info.Jump.JumpType)
            {
                case JumpType.Tunnel:
                    // Try to resolve the most inheritance jump host for a virtual group
                    List<Connection> parents = GroupConnectionTypeManager.GetInheritedGroups(info, true, false).ToList();

                    // Reversing flips the order returned by GetInheritedGroups, so the loop walks
                    // the groups from the other end.
                    parents.Reverse();

                    foreach (Connection jump in parents)
                    {
                        // Overrides are applied before inspecting each group, so IsJumpHost and
                        // the jump settings reflect the overridden values.
                        ConnectionOverrideManager.ApplyOverride(jump, OverrideMode.ConnectionList, false);

                        if (jump.MetaInformation.IsJumpHost)
                        {
                            return jump;
                        }

                        switch (jump.Jump.JumpType)
                        {
                            // A tunnelling group passes the search to the next group. For example,
                            // [A(Tunnel), B(ConnectionId→X)] skips A and resolves X. A group of
                            // any other jump type ends the search with null.
                            case JumpType.Tunnel:
                                continue;
                            case JumpType.ConnectionId:
                                // A group whose jump points back at the connection itself yields
                                // null rather than making the connection its own jump host.
                                if (jump.Jump.ConnectionID == info.ID)
                                    return null;

                                return FindConnection(jump.Jump.ConnectionID);
                            default:
                                return null;
                        }
                    }

                    return null;

                case JumpType.ConnectionId:
                    return FindConnection(info.Jump.ConnectionID);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Cuts the path at the first "_SYNC_". For example, "backup_SYNC_abc" becomes "backup".
        /// Null, empty or marker-free paths are returned unchanged.
        /// </summary>
        private static string EnsureRightPath(string path)
        {
            if (string.IsNullOrEmpty(path) || !path.Contains("_SYNC_"))
            {
                return path;
            }

            int index = path.IndexOf("_SYNC_", StringComparison.Ordinal);
            return path.Substring(0, index);
        }

        /// <summary>
        /// The custom title is returned with a leading space so it can be appended directly. It is
        /// empty when no title is set.
        /// </summary>
        private static string GetDemoLoading()
        {
            if (!string.IsNullOrEmpty(OptionManager.Options.CustomTitle))
            {
                return " " + OptionManager.Options.CustomTitle;
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads from the weak-reference cache under a lock on the dictionary itself. A live target
        /// is returned, cast to Connection. A null or collected entry is removed so later lookups
        /// miss cleanly.
        /// </summary>
        private static Connection LockRead(Dictionary<string, WeakReference> weakConnections, string connectionID)
        {
            if (weakConnections == null)
                return null;

            lock (weakConnections)
            {
                try
                {
                    if (weakConnections.TryGetValue(connectionID, out WeakReference info))
                    {
                        if (info?.IsAlive == true)
                            return info.Target as Connection;

                        bool isRemoved = weakConnections.Remove(connectionID);
                    }
                }
                catch (KeyNotFoundException)
                {
                }
            }

            return null;
        }

        /// <summary>
        /// Returns null, not an empty list, when there are no offline changes.
        /// </summary>
        private static List<OfflineChange> GetOfflineEdits(BaseConnectionDataSource dataSource)
        {
            if (OfflineManager.HasOfflineChanges)
            {
                string dbg = DebugStopwatchManager.IndentMessage("saving offline changes...", ProfilerLevel.Verbose);
                return OfflineManager.GetOfflineEdits(dataSource);
            }

            return null;
        }

        /// <summary>
        /// Resilient connection handling is disabled only while the check runs. A user cancellation
        /// propagates, and any other failure is reported as a changed session.
        /// </summary>
        private static bool HasSessionChanged(BaseConnectionDataSource ds)
        {
            try
            {
                using (new ResilientDatabaseConnectionHandlingDisabler())
                {
                    return ds.HasSessionChanged();
                }
            }
            catch (UserCancelConnectionException)
            {
                throw;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Unlike the session check, a failure here is logged at debug level and reported as
        /// unchanged.
        /// </summary>
        private static bool HasConnectionOverridesChanged(BaseConnectionDataSource dataSource)
        {
            if (dataSource == null)
                return false;

            try
            {
                return dataSource.HasConnectionOverridesChanged();
            }
            catch (UserCancelConnectionException)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogManager.LogDebug(ex, false, true);
                return false;
            }
        }

        private static bool HasSecurityChanged(BaseConnectionDataSource dataSource)
        {
            if (dataSource == null)
                return false;

            // Besides reporting the change, this resets the cache version to MinVersion. So this
            // call has a side effect, and it also fires whenever the data source is going online.
            if (dataSource.HasSecurityChanged() || dataSource.IsGoingOnline)
            {
                dataSource.ConnectionCacheVersion = BaseConnectionDataSource.MinVersion;
                return true;
            }

            return false;
        }

        private static bool IsModeJump(OpenConnectionMode mode)
        {
            switch (mode)
            {
                case OpenConnectionMode.Jump:
                case OpenConnectionMode.BypassTunnel:
                case OpenConnectionMode.RdmJump:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Completes a jump after a session opens. This runs only when a jump target exists, a
        /// result exists, the agent and jump feature is enabled, and the result is an embedded
        /// session.
        /// </summary>
        private static void JumpHook(OpenConnectionParameter parameter, ConnectionResult result)
        {
            if (parameter == null)
                return;

            if (parameter.Jump == null)
                return;

            if (result == null)
                return;

            if (DataSourceSettings.DisableRdmAgentAndJump)
                return;

            if (result is EmbeddedConnectionResult source)
            {
                // The existing host session is brought to the front unless the host forces a new
                // session for each jump.
                if (!source.Connection.MetaInformation.JumpForceNewSession)
                {
                    if (CanFocusConnection(source.Connection))
                    {
                        FocusConnection(source.Connection);
                    }
                }

                IJumpView jumpHost = EmbeddedViewService.GetEmbeddedView(source) as IJumpView;

                if (jumpHost != null)
                {
                    // Jumps of type Tel are performed but not tracked as opened connections.
                    if (parameter.Jump.ConnectionType != ConnectionType.Tel)
                        OpenedConnectionManager.AddOpenedConnection(new ConnectionWatcher(new JumpedConnectionResult(parameter.Jump.JumpCommand.ID, parameter.Jump.ConnectionType, parameter.Jump, parameter.Mode, result)));

                    jumpHost.Jump(parameter.Jump);
                }
                else
                {
                    // A view that is not an IJumpView cannot accept the jump, so the user is
                    // warned instead.
                    UIService.ShowWarningMessage(Daldevel.RemoteDesktopManager.Properties.MsgResources.CantJumpThroughRDPLegacyEngineSession);
                }
            }
        }

        private static void MergeToDs(Connection info, bool clearOffline, bool forceMerge = false)
        {
            if (info == null)
                return;

            // The snapshot holds every other connection as it was before info is merged or its
            // children are soft-deleted, and it is what gets merged back into DataSource below.
            List<Connection> arr = cc3291676fb2607708e59139c9f07e179.All.Where(c => c.ID != info.ID).ToList();

            // We merge the connection info
            if (info.IntelligentCacheAction == IntelligentCacheAction.None)
                cc3291676fb2607708e59139c9f07e179.MergeConnection(info);
            // We remove the children of the deleted group
            else if (ConnectionDefinitionManager.IsGroupType(info, false))
                SoftDeleteChildren(info, cc3291676fb2607708e59139c9f07e179, true);

            arr.ForEach(conn => DataSource.MergeConnection(conn));

            if (clearOffline)
                OfflineManager.Merge(info, null);

            // A deleted connection is disposed last, after the offline merge has used it.
            if (info.IntelligentCacheAction == IntelligentCacheAction.Delete)
                info.Dispose();
        }

        private static bool IsPasswordChanged(Connection source, Connection destination)
        {
            if (source == null || destination == null)
                return false;

            // Null passwords count as empty, so a change from null to empty is not reported as a
            // password change.
            string sourcePassword = ExtractPassword(destination, false).NullToEmpty();
            string destinationPassword = ExtractPassword(source, false).NullToEmpty();

            return sourcePassword != destinationPassword;
        }

        private static bool CheckForVpnConnectionByPing(Connection info, ref VpnResult result)
        {
            // Without a host, reachability cannot be tested, so the check logs this and reports
            // false.
            if (string.IsNullOrEmpty(ConnectionTypeManager.GetHost(info)))
            {
                LogManager.LogInfo(Daldevel.RemoteDesktopManager.Properties.MsgResources.UnableToDetectTheHostAvailability);
                return false;
            }

            bool successPing = false;
            // The ping runs inside the wait-progress delegate, and its result reaches successPing
            // through the closure. The port check uses info.URI, not the host resolved above.
            UIService.ShowWaitProgress(Daldevel.RemoteDesktopManager.Properties.MsgResources.PingForVPN, delegate
            {
                successPing = PingHelper.CheckPort(info.URI.Host, info.URI.Port, false, 500);
            });

            return successPing;
        }
    }
}

/*
 * Private helpers for the static ConnectionManager that adjust connections before they are shown
 * or opened, and that keep shared state in step after edits. Filtering splits entries that belong
 * to several groups into one copy per allowed group and drops repeated IDs. It can also resolve
 * variables, apply security roles and filter by ping. Per-connection steps pick among alternate
 * hosts, override domain, display and gateway settings, and send jump connections through a parent
 * RDP session. After a save, changes are logged, added to the MRU list and backed up; offline
 * edits are synced and the collection cc3291676fb2607708e59139c9f07e179 is rebuilt and notified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class ConnectionManager
    {
        /// <summary>
        /// Sets Enabled to false on cd0a9b1625dcf8a64e8e6413f662d7f3f before anything else, so it
        /// is off even when there is no main form and the method returns early. Otherwise the main
        /// form, used through IConnectionSource, refreshes its view with false.
        /// </summary>
        private static void TimerPollAllConnectionTimerOnElapsed(object o, EventArgs eventArgs)
        {
            cd0a9b1625dcf8a64e8e6413f662d7f3f.Enabled = false;
            if (Daldevel.RemoteDesktopManager.Kernel.UIService.FrmMain == null)
                return;

            ((IConnectionSource)Daldevel.RemoteDesktopManager.Kernel.UIService.FrmMain).RefreshView(false);
        }


        #region Alternate Host

        /// <summary>
        /// Returns false only when the user cancels the dialog, and true whenever opening should go
        /// on. The only side effect is that HostFull may be overwritten with the chosen host.
        /// </summary>
        private static bool PrepareAlternateHost(Connection connection)
        {
            //no alternate host -> continue
            if (ArrayUtils.IsNullOrEmpty(connection.AlternateHostList))
                return true;

            var allHost = new List<string>();
            // The resolved main host goes first, so it leads the list passed to the ping check or
            // the dialog. For example, HostFull "srv1" with alternates ["srv2", ""] gives ["srv1",
            // "srv2"], because empty results are skipped; if fewer than two hosts remain, nothing
            // changes and true is returned.
            var mainHost = VariableManager.ReplaceVariables(connection.HostFull, connection);

            if (!string.IsNullOrEmpty(mainHost))
                allHost.Add(mainHost);

            foreach (var alternateHost in connection.AlternateHostList)
            {
                var alternate = VariableManager.ReplaceVariables(alternateHost, connection);

                if (!string.IsNullOrEmpty(alternate))
                    allHost.Add(alternate);
            }

            //less two host can not be a alternate host
            if (allHost.Count < 2)
                return true;

            switch (connection.AlternateHostMode)
            {
                case AlternateHostMode.Failover:
                case AlternateHostMode.FailoverUdp:
                    // Both failover modes share this branch; the only difference is the ping
                    // method, ICMP with TCP for Failover and ICMP with UDP for FailoverUdp.
                    var method = PingConnectionMethod.IcmpTcp;

                    if (connection.AlternateHostMode == AlternateHostMode.FailoverUdp)
                        method = PingConnectionMethod.IcmpUdp;

                    var host = PingManager.IsOnlineAlternateHostList(connection, allHost, method);

                    // If the ping check returns null or empty, HostFull keeps its resolved-before
                    // value and the method still returns true.
                    if (!string.IsNullOrEmpty(host))
                        connection.HostFull = host;

                    break;
                // An empty dialog result counts as a cancel and stops the open. Modes not listed
                // here leave the host unchanged.
                case AlternateHostMode.Dialog:
                    var selectedHost = Kernel.UIService.ShowSelectFromAlternateHostList(allHost.ToArray());

                    if (string.IsNullOrEmpty(selectedHost))
                        return false;

                    connection.HostFull = selectedHost;
                    break;
            }

            return true;
        }

        #endregion


        #region Filtering

        /// <summary>
        /// A null or empty array is returned as given. Group expansion always runs. Variable
        /// replacement, security filtering and ping filtering run when p_bReplaceVar is true or
        /// when offline, so being offline forces them even if the caller passed false.
        /// </summary>
        private static Connection[] FilterConnections(Connection[] p_arrayConnections, bool p_bReplaceVar = true)
        {
            if (p_arrayConnections == null || p_arrayConnections.Length == 0)
                return p_arrayConnections;

            p_arrayConnections = FilterMultiGroupConnection(p_arrayConnections);

            if (p_bReplaceVar || OfflineManager.IsOffline)
            {
                // Variables are replaced before the security and ping filters, so those filters
                // run on the replaced values.
                p_arrayConnections = ReplaceConnectionsVariables(p_arrayConnections, OfflineManager.IsOffline);
                p_arrayConnections = SecurityRoleManager.FilterSecurity(p_arrayConnections);
                p_arrayConnections = FilterConnectionsPing(p_arrayConnections);
            }

            return p_arrayConnections;
        }

        /// <summary>
        /// Applies only to RDPConfigured entries. A global RDP display mode other than Window
        /// overrides the entry's mode and monitor; Window leaves the per-connection settings alone.
        /// </summary>
        private static void FilterConnectionOptions(Connection p_Connection)
        {
            if (p_Connection.ConnectionType != ConnectionType.RDPConfigured)
                return;

            if (OptionManager.Options.RDPDisplayMode != ConnectionDisplayMode.Window)
            {
                p_Connection.DisplayMode = OptionManager.Options.RDPDisplayMode;
                p_Connection.DisplayMonitor = OptionManager.Options.RDPDisplayMonitor;
            }
        }

        /// <summary>
        /// Does nothing unless DomainHostOverride is set or an override type other than None is
        /// chosen.
        /// </summary>
        private static void FilterConnectionDomain(Connection p_Connection)
        {
            if (p_Connection.DomainHostOverride == false && p_Connection.DomainOverrideType == DomainOverrideType.None)
                return;

            if (string.IsNullOrEmpty(p_Connection.Host))
                return;

            //Check the multi domain option
            string host = PingManager.GetHostName(p_Connection.Host);

            // This early return comes before every branch below, so the MetaInformation and
            // HostCredential modes also need a host name from PingManager.GetHostName.
            if (string.IsNullOrEmpty(host))
                return;

            // DomainHostOverride takes priority over DomainOverrideType: when it is set, the
            // host-derived domain is used whatever the type is. An empty derived domain leaves
            // HostDomain unchanged.
            if (p_Connection.DomainHostOverride || p_Connection.DomainOverrideType == DomainOverrideType.Host)
            {
                string domain = GetDomainFromHost(host);

                if (!string.IsNullOrEmpty(domain))
                    p_Connection.HostDomain = domain;

                return;
            }

            // A MetaInformation override with an empty Domain leaves HostDomain as it is.
            if (p_Connection.DomainOverrideType == DomainOverrideType.MetaInformation)
            {
                if (!string.IsNullOrEmpty(p_Connection.MetaInformation.Domain))
                {
                    p_Connection.HostDomain = p_Connection.MetaInformation.Domain;
                    return;
                }
            }

            // Derives the domain from HostUserName; an empty result keeps the current HostDomain.
            if (p_Connection.DomainOverrideType == DomainOverrideType.HostCredential)
            {
                string domain = DomainManager.GetDomain(p_Connection.HostUserName);

                if (!string.IsNullOrEmpty(domain))
                    p_Connection.HostDomain = domain;
            }
        }

        /// <summary>
        /// Applies only to RDPConfigured entries. An existing gateway is applied first, then
        /// ping-based gateway detection may switch the gateway usage settings.
        /// </summary>
        private static void FilterConnectionGateway(Connection p_Connection)
        {
            if (p_Connection.ConnectionType != ConnectionType.RDPConfigured)
                return;

            if (!string.IsNullOrEmpty(p_Connection.VPN.ExistingGatewayID))
            {
                // The VPN credential ID is read before UpdateVPNExistingGateway runs, and that
                // saved value is what PrepareCredentials receives.
                string credentialExisting = p_Connection.VPN.VPNCredentialConnectionID;

                VpnGatewayHelper.UpdateVPNExistingGateway(p_Connection, p_Connection.VPN.ExistingGatewayID);

                CredentialTypeManager.PrepareCredentials(p_Connection,
                                                         credentialExisting,
                                                         CredentialRepositoryDestination.UseOverrideCredential, null);
            }
            
            if (!p_Connection.RDP.PingForGateway)
                return;
            
            // Only when PingForGateway is on and PingManager reports the connection online are the
            // gateway profile and usage methods switched to specific settings with server
            // detection.
            if (!PingManager.IsOnline(p_Connection.ToIsOnlineParameter()))
                return;

            p_Connection.RDP.GatewayProfileUsageMethod = RDPGatewayProfileUsageMethod.SpecificSettings;
            p_Connection.RDP.GatewayUsageMethod = RDPGatewayUsageMethod.DetectGatewayServerSettings;
        }
        
        /// <summary>
        /// Returns false when jump does not apply, leaving p_ConnectionResult null: jump disabled
        /// by data source settings, not registered, entry not a jump, no jump connection found, or
        /// a jump connection that is not RDPConfigured. It also returns false when a Teams VPN
        /// fails to connect. True means the open was handled through the jump host, and
        /// p_ConnectionResult holds the result.
        /// </summary>
        private static bool ConnectJumpConnection(Connection p_Connection, OpenConnectionParameter p_OpenConnectionParameter, out ConnectionResult p_ConnectionResult)
        {
            p_ConnectionResult = null;

            if (DataSourceManager.DataSourceSettings.DisableRdmAgentAndJump)
                return false;

            if (!RegistrationManager.IsRegisteredJump)
                return false;
            
            if (p_Connection.IsJump == false)
                return false;

            Connection jumpConnection = GetJumpFromConnection(p_Connection);

            if (jumpConnection == null)
                return false;

            if (jumpConnection.ConnectionType != ConnectionType.RDPConfigured)
                return false;
            
            p_Connection.Jump.JumpType = JumpType.None;

            // From here on the code works on the value returned by Clone rather than on the found
            // jump entry. JumpType is cleared on both that value and the original.
            jumpConnection = jumpConnection.Clone(true, false);
            jumpConnection.Jump.JumpType = JumpType.None;
            // The parameter is switched to JumpTo mode and carries the original connection, while
            // the original's JumpCommand records the cloned parent and the current data source ID.
            p_OpenConnectionParameter.Mode = OpenConnectionMode.JumpTo;
            p_OpenConnectionParameter.Jump = p_Connection;
            p_Connection.JumpCommand.ParentConnection = jumpConnection;
            p_Connection.JumpCommand.DataSourceID = DataSourceManager.DataSourceID;

            // For FortiClient, the connection named by ExistingSessionID is looked up and
            // prepared. Its VPN is enabled and given the original's AutoClose, CloseMode and group
            // name, then that VPN object replaces the original's. If no connection is found, the
            // original VPN is kept.
            if (p_Connection.VPN.Application == VPNApplication.FortiClient)
            {
                string gatewayConnectionId = p_Connection.VPN.ExistingSessionID;

                if (!string.IsNullOrEmpty(gatewayConnectionId))
                {
                    var connection = FindConnection(gatewayConnectionId);

                    if (connection != null)
                    {
                        connection = Prepare(connection, true, false, true, true, true, false);

                        connection.VPN.Enabled = true;
                        connection.VPN.AutoClose = p_Connection.VPN.AutoClose;
                        connection.VPN.CloseMode = p_Connection.VPN.CloseMode;
                        connection.VPN.VPNGroupName = p_Connection.VPN.VPNGroupName;

                        p_Connection.VPN = connection.VPN;
                    }
                }
            }

            // A forced new session allows multiple connections and always opens a new one,
            // skipping the search for an already opened session.
            if (jumpConnection.MetaInformation.JumpForceNewSession) //Force New
            {
                jumpConnection.MetaInformation.AllowMultipleConnections = DefaultBoolean.True;

                // With a Teams VPN the VPN must connect before the jump host is opened; if it
                // fails, false is returned with a null result.
                if (p_Connection.VPN.Application == VPNApplication.Teams)
                {
                    if (ConnectVPN(p_Connection))
                    {
                        p_ConnectionResult = OpenConnection(jumpConnection, p_OpenConnectionParameter);
                        return true;
                    }

                    return false;
                }

                p_ConnectionResult = OpenConnection(jumpConnection, p_OpenConnectionParameter);
               
                return true;
            }

            //Find an opened connection
            ConnectionWatcher foundConnection = OpenedConnectionManager.FindByConnectionType(jumpConnection.ID, ConnectionType.RDPConfigured);

            // An RDP session already open for the jump connection's ID is reused: its result is
            // returned without connecting a VPN or opening anything.
            if (foundConnection != null)
            {
                p_ConnectionResult = foundConnection.ConnectionResult;
                return true;
            }

            // Same Teams VPN rule as the forced path, applied before opening a new session.
            if (p_Connection.VPN.Application == VPNApplication.Teams)
            {
                if (ConnectVPN(p_Connection))
                {
                    p_ConnectionResult = OpenConnection(jumpConnection, p_OpenConnectionParameter);
                    return true;
                }

                return false;
            }

            p_ConnectionResult = OpenConnection(jumpConnection, p_OpenConnectionParameter);

            //Open new
            return true;
        }

        private static Connection[] FilterConnectionsReplaceVariables(Connection[] p_arrayConnections)
        {
            if (DataSourceSettings.DisableRdmAgentAndJump)
                return null;

            if (ArrayUtils.IsNullOrEmpty(p_arrayConnections))
                return null;

            // Prefers the first RDPConfigured entry and falls back to the first entry of any type.
            Connection validConnection = p_arrayConnections.FirstOrDefault(c => c.ConnectionType == ConnectionType.RDPConfigured);

            if (validConnection == null)
                validConnection = p_arrayConnections.FirstOrDefault();

            if (validConnection == null)
                return null;

            validConnection = validConnection.Clone(false, false);

            return null;
        }


        /// <summary>
        /// Hands private-key preparation to the connection type descriptor; does nothing when no
        /// descriptor is found or the type does not support private keys.
        /// </summary>
        private static void PrepareTrustedPrivateKey(Connection connection)
        {
            ConnectionTypeDescriptor typeDescriptor = ConnectionTypeManager.Find(connection);
            
            if (typeDescriptor == null)
                return;
            
            if (!typeDescriptor.SupportPrivateKey)
                return;
            
            typeDescriptor.PreparePrivateKey(connection);
        }

        /// <summary>
        /// Rewrites HostUserName with HostDomain according to UserNameFormat; skipped when the
        /// format is None or the user name is empty.
        /// </summary>
        private static void ReplaceDomain(Connection p_Connection)
        {
            if (p_Connection.UserNameFormat == ConnectionUserNameFormat.None)
                return;

            string hostUserName = p_Connection.HostUserName;

            if (string.IsNullOrEmpty(hostUserName))
                return;

            p_Connection.HostUserName = DomainManager.ReplaceDomain(hostUserName, p_Connection.HostDomain, p_Connection.UserNameFormat);
        }

        /// <summary>
        /// The input is enumerated once into an array, and its Group entries are the list checked
        /// by IsGroupAllowed. Null entries are skipped.
        /// </summary>
        private static Connection[] FilterMultiGroupConnection(IEnumerable<Connection> arrayConnections)
        {
            if (arrayConnections == null)
                return null;

            var idsAndTemplates = arrayConnections.ToArray();

            var connections = new List<Connection>();
            var groups = idsAndTemplates.Where(c => c.ConnectionType == ConnectionType.Group).ToList();

            foreach (var c in idsAndTemplates)
            {
                if (c == null)
                    continue;

                // An entry in several groups that is not a shared template is replaced by one copy
                // per allowed group, each with GroupMain set to that group. For example, groups
                // ["A", "B"] with only A allowed yields a single copy in A. If no group is
                // allowed, the entry disappears.
                if (c.Groups.Length > 1 && !c.SharedTemplate)
                {
                    var connectionCopyParameters = new ConnectionCopyParameters()
                    {
                        ResetGroupName = true
                    };
                    
                    foreach (string group in c.Groups)
                    {
                        //only add if group exist
                        if (IsGroupAllowed(group, groups))
                        {
                            var newClone = c.Copy(connectionCopyParameters);
                            newClone.GroupMain = group;
                            connections.Add(newClone);
                        }
                    }
                }
                else
                {
                    connections.Add(c);
                }
            }

            // Among entries without a parent template, all but the first entry for each ID are
            // collected for removal. For example, three entries with ID X yield two to remove.
            // Entries with a parent template are never removed here.
            var dups = connections.
                Where(c => !c.HasParentTemplate).
                GroupBy(c => c.ID).
                Select(g => g.Skip(1)).
                SelectMany(c => c).
                ToList();

            if (dups.Count > 0)
            {
                // Removed IDs are logged only at the Information debug level, but the removal
                // below always happens.
                if (OptionManager.Options.IsDebugLevel(DebugLevel.Information))
                    dups.ForEach(clone => LogManager.LogError("Remove duplicate id "+clone.ID));

                dups.ForEach(c => connections.Remove(c));
            }

            return connections.ToArray();
        }

        #endregion


        #region Generic Open Connection

        /// <summary>
        /// Forwards to the list-based ConnectionAction with the collection's items, and raises
        /// NotifyChanged only when that call returns true.
        /// </summary>
        private static void ConnectionAction(Connection p_Connection, ConnectionCollection p_Result, bool bTestIfNotConnected = false)
        {
            if (ConnectionAction(p_Connection, p_Result.Items, bTestIfNotConnected))
                p_Result.NotifyChanged();
        }

        #endregion


        #region Log

        /// <summary>
        /// None returns at once, with no log, MRU update or backup. Both logs an edit and a
        /// password change; permission changes are logged only for ConnectionInfo and Both.
        /// </summary>
        private static void LogConnectionAction(SaveConnectionLogResult logResult, Connection connection)
        {
            switch (logResult)
            {
                case SaveConnectionLogResult.None:
                    return;

                case SaveConnectionLogResult.NewConnection:
                    LogManager.LogConnectionAdded(connection);
                    break;

                case SaveConnectionLogResult.ConnectionInfo:
                    LogManager.LogConnectionEdited(connection);

                    if (connection.PermissionChanged)
                        LogManager.LogConnectionPermissionsChanged(connection);

                    break;

                case SaveConnectionLogResult.Password:
                    LogManager.LogConnectionPasswordChanged(connection);
                    break;

                case SaveConnectionLogResult.Both:
                    LogManager.LogConnectionEdited(connection);
                    LogManager.LogConnectionPasswordChanged(connection);
                    if (connection.PermissionChanged)
                        LogManager.LogConnectionPermissionsChanged(connection);
                    break;
            }

            // Adds to the MRU list in every case except a new connection with a non-empty
            // CreationSource. For example, a Password result is always added, while a
            // NewConnection with any CreationSource set is not.
            if (string.IsNullOrEmpty(connection.CreationSource) || logResult != SaveConnectionLogResult.NewConnection)
                MRUConnectionManager.Add(connection);

            // On every result other than None, the backup gets the root connection first, followed
            // by all connections, together with EntryCount.
            var backupConnections = new List<Connection>();
            backupConnections.Add(RootConnectionManager.RootConnection);
            backupConnections.AddRange(Connections);
            BackupManager.Backup(DataSource, backupConnections.ToArray(), EntryCount);
        }

        #endregion


        #region Offline

        private static void NotifyConnectionsChanged()
        {
            // Notification is held back during a data source batch or while
            // cc3291676fb2607708e59139c9f07e179 is updating.
            if (DataSource.IsInBatch || cc3291676fb2607708e59139c9f07e179.IsUpdating)
                return;

            cc3291676fb2607708e59139c9f07e179.NotifyChanged();
        }

        /// <summary>
        /// Acts only when offline with offline editing allowed. Entries marked Removed keep their
        /// action and stamps; any other entry is stamped with the current Windows user and local
        /// time and marked Updated before syncing.
        /// </summary>
        private static void UpdateConnection(BaseConnectionDataSource dataSource, Connection connection, bool sendToHistory)
        {
            if (!OfflineManager.IsOffline)
                return;

            if (OfflineManager.AllowOfflineEdit)
            {
                if (connection.OfflineAction != OfflineAction.Removed)
                {                    
                    connection.UpdatedBy = SecurityManager.CurrentWindowsUserName;
                    connection.UpdateDateTime = DateTime.Now;
                    connection.OfflineAction = OfflineAction.Updated;
                }

                OfflineManager.SyncWithOffline(connection, dataSource);

                OpenedConnectionManager.UpdateConnectionInfo(connection);
                // When the group split gives more than one copy, every entry with this ID is
                // removed from cc3291676fb2607708e59139c9f07e179 and DataSource and replaced by
                // the copies. With a single result the collection is left as it is.
                var replaced = FilterMultiGroupConnection(new[] { connection });

                if (replaced?.Length > 1)
                {
                    var connectionIds = cc3291676fb2607708e59139c9f07e179.Items.Where(c => c.ID == connection.ID).ToArray();

                    cc3291676fb2607708e59139c9f07e179.RemoveAll(c => c.ID == connection.ID);
                    DataSource.RemoveRange(connectionIds);
                    cc3291676fb2607708e59139c9f07e179.AddRange(replaced);
                }

                if (connection.OfflineAction == OfflineAction.New)
                {
                    var offlineTrueConnection = LoadConnectionsFromOffline(DataSourceManager.DataSource, true);
                }

                // Listeners are notified before the offline changes are merged. The main form's
                // full view reloads only when sendToHistory is true.
                NotifyConnectionsChanged();

                OfflineManager.MergeOfflineChanges();

                if (sendToHistory)
                    Kernel.UIService.FrmMain.LoadAllConnectionView(true);
            }
        }

        #endregion

        #region Generic

        /// <summary>
        /// A null dictionary is a no-op. Under a lock on the dictionary itself, any entry for the
        /// key is replaced by a new WeakReference to obj, so the dictionary does not keep obj from
        /// being garbage collected. The lock only orders this call against other code that locks
        /// the same dictionary.
        /// </summary>
        private static void TransferToWeakReferenceInCollection(Dictionary<string, WeakReference> p_dictionaryWeakReference, string reference, Connection obj)
        {
            if (p_dictionaryWeakReference == null)
                return;

            lock (p_dictionaryWeakReference)
            {
                if (p_dictionaryWeakReference.ContainsKey(reference))
                    p_dictionaryWeakReference.Remove(reference);

                p_dictionaryWeakReference.Add(reference, new WeakReference(obj));
            }
        }

        #endregion
    }
}

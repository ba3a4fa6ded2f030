/*
 * Decides whether a connection may be opened and lets the user change its status. ProcessStatus
 * runs three gates in order: ProcessConnectionState (offline mode and check-out rules for the
 * session and any inherited credential entry), then ProcessTimeBasedUsage (allowed days and
 * hours), then the connection's own status such as disabled, locked, warning or expired. Each gate
 * that refuses shows its own message and returns false, so the later gates are not reached.
 * StatusClick and StatusEdit write status fields, save each connection through ConnectionManager
 * and refresh the view once at the end. Time-based settings come from the connection itself or,
 * when it inherits, from its inherited groups, searched from the last array element backward.
 */
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using System;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class ConnectionStatusUIManager
    {
        /// <summary>
        /// Returns true to allow the action. Offline checks come first because they need no data
        /// source state. Credential-entry checks run before the matching session checks, so a
        /// blocked credential entry is reported first. A connection that ConnectionManager cannot
        /// find passes without any further check.
        /// </summary>
        public static bool ProcessConnectionState(Connection connection, bool requiresCheckOut = true)
        {
            //Validate Connection Exists
            if (ConnectionManager.FindConnection(connection.ID) == null)
            {
                return true;
            }

            // A null result means no inherited credential entry, and every credential check below
            // is then skipped.
            Connection credentialConnection = CredentialTypeManager.GetInheritedCredentialConnection(connection);
            if (credentialConnection != null
                && !ConnectionStateManager.IsAllowedOffline(credentialConnection)
                && OfflineManager.IsOffline)
            {
                UIService.ShowWarningMessage(string.Format(MsgResources.CantDoTheSelectedActionOnASessionLinkedToTheCredentialEntryXWhileInOfflineMode, VariableManager.ReplaceVariables(credentialConnection.Name, credentialConnection)));
                return false;

            }
            if (!ConnectionStateManager.IsAllowedOffline(connection)
                && OfflineManager.IsOffline)
            {
                UIService.ShowWarningMessage(string.Format(MsgResources.CantDoTheSelectedActionOnXWhileInOfflineMode, VariableManager.ReplaceVariables(connection.Name, connection)));
                return false;
            }

            if ((credentialConnection != null
                && ConnectionStateManager.IsCheckOutRequired(credentialConnection))
                && OfflineManager.IsOffline)
            {
                UIService.ShowWarningMessage(string.Format(MsgResources.CantOpenASessionUsingTheCredentialEntryXInOfflineModeWhenACheckOutIsRequired, VariableManager.ReplaceVariables(credentialConnection.Name, credentialConnection)));
                return false;

            }

            if (ConnectionStateManager.IsCheckOutRequired(connection)
                && OfflineManager.IsOffline)
            {
                UIService.ShowWarningMessage(string.Format(MsgResources.CantOpenXInOfflineModeWhenACheckOutIsRequired, VariableManager.ReplaceVariables(connection.Name, connection)));
                return false;
            }

            // When the data source does not support state tracking, no check-out record can be
            // read, so the action is allowed here.
            if (!DataSourceManager.DataSource.State.IsSupported)
            {
                return true;
            }

            if (credentialConnection != null)
            {
                Business.Results.ConnectionStateInformationDetail credentialLatestCheckOut = ConnectionManager.DataSource.State.GetCheckOut(credentialConnection.ID.ToString());
                if (ConnectionStateManager.IsCheckedOutByOtherUser(credentialLatestCheckOut))
                {
                    UIService.ShowWarningMessage(string.Format(MsgResources.TheCredentialEntryXIsCurrentlyCheckedOutByY, VariableManager.ReplaceVariables(credentialConnection.Name, credentialConnection), credentialLatestCheckOut.CreationLoggedUserName));
                    return false;
                }
            }

            Business.Results.ConnectionStateInformationDetail latestCheckOut = ConnectionManager.DataSource.State.GetCheckOut(connection.ID.ToString());
            if (ConnectionStateManager.IsCheckedOutByOtherUser(latestCheckOut))
            {
                UIService.ShowWarningMessage(string.Format(MsgResources.TheSessionXIsCurrentlyCheckedOutByY, VariableManager.ReplaceVariables(connection.Name, connection), latestCheckOut.CreationLoggedUserName));
                return false;
            }

            // This block runs only when the session has no check-out record. If a record exists
            // and belongs to the current user, the method falls through and allows the action.
            if (latestCheckOut == null)
            {
                if (credentialConnection != null && !ConnectionStateManager.IsRequiredCheckOutFulfilled(credentialConnection))
                {
                    UIService.ShowWarningMessage(string.Format(MsgResources.TheCredentialEntryXRequiresACheckOut, VariableManager.ReplaceVariables(credentialConnection.Name, credentialConnection)));
                    return false;
                }

                // Automatic check-out is attempted only while online and when the caller asked for
                // it. The check that follows still runs afterward, so a check-out that did not
                // take effect still blocks the action.
                if (ConnectionStateManager.IsAutomaticCheckOut(connection) && !OfflineManager.IsOffline && requiresCheckOut)
                {
                    ActionService.CheckOut(connection);
                }
                
                if (!ConnectionStateManager.IsRequiredCheckOutFulfilled(connection))
                {
                    UIService.ShowWarningMessage(string.Format(MsgResources.TheSessionXRequiresACheckOut, VariableManager.ReplaceVariables(connection.Name, connection)));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns false for a null connection and whenever any gate refuses. It returns true when
        /// no status rule applies.
        /// </summary>
        public static bool ProcessStatus(Connection connection, bool requiresCheckOut = true)
        {
            if (connection == null)
            {
                return false;
            }

            if (!ProcessConnectionState(connection, requiresCheckOut))
            {
                return false;
            }

            if (!ProcessTimeBasedUsage(connection))
            {
                return false;
            }

            // Allows an expired connection without any message when it has no other blocking
            // status, is not the default status, and the policy permits use after expiration.
            if (!ConnectionStatusManager.IsDisabled(connection)
                && !ConnectionStatusManager.IsLocked(connection, SecurityManager.CurrentLoggedUserName, SecurityManager.IsAdministrator)
                && !ConnectionStatusManager.IsWarning(connection)
                && ConnectionStatusManager.IsExpired(connection)
                && PolicyManager.Policy.EnableConnectionAfterExpiration
                && !ConnectionStatusManager.IsDefault(connection))
            {
                //nothing to do
                return true;
            }

            // Because && binds tighter than ||, the expired term and the
            // status-message-with-default-status term are each evaluated as one group. A default
            // status therefore prompts only when a status message is set.
            if (ConnectionStatusManager.IsDisabled(connection)
                || ConnectionStatusManager.IsLocked(connection, SecurityManager.CurrentLoggedUserName, SecurityManager.IsAdministrator)
                || ConnectionStatusManager.IsWarning(connection)
                || ConnectionStatusManager.IsExpired(connection) && !DataSourceManager.DataSourceSettings.EnableConnectionAfterExpiration
                || !string.IsNullOrEmpty(connection.StatusMessage) && ConnectionStatusManager.IsDefault(connection))
            {
                //something to do
                string message = connection.StatusMessage;

                // Falls back to a generic text naming the status when no custom message was
                // stored.
                if (string.IsNullOrEmpty(message))
                {
                    message = string.Format(MsgResources.ThisSessionCantBeOpenedWithTheStatus, ConnectionStatusManager.GetConnectionStatusText(connection.Status));
                }

                // This one-argument IsLocked call decides only whether to add the name of the user
                // who holds the lock.
                if (ConnectionStatusManager.IsLocked(connection))
                {
                    message = $"{message}\r\n{MsgResources.LockedBy}{connection.StatusLockedBy}";
                }

                // A default status asks for confirmation and returns whether the user confirmed.
                // Any other non-warning status blocks outright. A warning status lets the user
                // continue by pressing OK.
                if (ConnectionStatusManager.IsDefault(connection))
                {
                    return UIService.ShowOKCancelConfirmationMessage(message);

                }

                if (!ConnectionStatusManager.IsWarning(connection))
                {
                    UIService.ShowWarningMessage(message);

                    return false;
                }

                return UIService.ShowOKCancelWarningMessage(message) == System.Windows.Forms.DialogResult.OK;

            }

            return true;
        }

        /// <summary>
        /// Applies the chosen status to every connection except public password links. Edit
        /// permission is checked against the first connection only. The descriptor ID "None" clears
        /// the status fields. Any other ID prompts once for a message and reuses that message for
        /// all the connections.
        /// </summary>
        public static void StatusClick(ConnectionStatusDescriptor connectionStatusDescriptor, params Connection[] connections)
        {
            if (ArrayUtils.IsNullOrEmpty(connections))
            {
                return;
            }

            if (!SecurityManager.EnableEdit(connections[0]))
            {
                return;
            }

            if (connectionStatusDescriptor == null)
            {
                return;
            }

            string statusMessage = null;

            foreach (var currentConnection in connections)
            {
                if (currentConnection.ConnectionType == ConnectionType.PasswordPublicLink)
                {
                    continue;
                }

                if (connectionStatusDescriptor.ID == "None")
                {
                    // Clearing an Expired status removes the expiration date only when it is
                    // already past. A future expiration date is kept.
                    if (currentConnection.Status == ConnectionStatusManager.Expired
                        && currentConnection.MetaInformation.Expiration != null
                        && currentConnection.MetaInformation.Expiration < DateTime.Now)
                    {
                        //erase expired state
                        currentConnection.MetaInformation.Expiration = null;
                    }

                    currentConnection.Status = string.Empty;
                    currentConnection.StatusMessage = string.Empty;
                    currentConnection.StatusLockedBy = string.Empty;
                }
                else
                {
                    // The prompt appears on the first connection that is not skipped. Since the
                    // descriptor ID is the same for every connection, canceling happens before any
                    // connection has been saved, and nothing is saved.
                    if (statusMessage == null)
                    {
                        var result = UIService.ShowConnectionStatusMessage(currentConnection, ConnectionStatusManager.GetConnectionStatusDefaultMessage(connectionStatusDescriptor.ID));

                        if (result.Canceled)
                        {
                            return;
                        }

                        statusMessage = result.Message;
                    }

                    currentConnection.Status = connectionStatusDescriptor.ID;
                    currentConnection.StatusMessage = statusMessage;

                    switch (connectionStatusDescriptor.Behavior)
                    {
                        case ConnectionStatusBehavior.Locked:
                            currentConnection.StatusLockedBy = SecurityManager.CurrentLoggedUserName;
                            break;

                        // Marks the connection as expired from now, but only when no expiration
                        // date exists. An existing date is kept.
                        case ConnectionStatusBehavior.Expired:
                            if (currentConnection.MetaInformation.Expiration is null)
                            {
                                currentConnection.MetaInformation.Expiration = DateTime.Now;
                            }

                            break;
                    }
                }

                ConnectionManager.SaveConnection(ConnectionManager.DataSource, currentConnection);
            }

            UIService.RefreshView();
        }

        /// <summary>
        /// Unlike StatusClick, edit permission is checked for each connection. Each connection is
        /// prompted separately with its current message, and canceling skips only that connection.
        /// </summary>
        public static void StatusEdit(params Connection[] connections)
        {
            if (ArrayUtils.IsNullOrEmpty(connections))
            {
                return;
            }

            foreach (var currentConnection in connections)
            {
                if (currentConnection.ConnectionType == ConnectionType.PasswordPublicLink)
                {
                    continue;
                }

                if (SecurityManager.EnableEdit(currentConnection))
                {
                    var result = UIService.ShowConnectionStatusMessage(currentConnection, currentConnection.StatusMessage);

                    if (!result.Canceled)
                    {
                        currentConnection.StatusMessage = result.Message;
                        ConnectionManager.SaveConnection(ConnectionManager.DataSource, currentConnection);
                    }
                }
            }

            UIService.RefreshView();
        }

        /// <summary>
        /// Scans backward from connectionIndex and returns the first non-null connection whose days
        /// setting is explicit, meaning neither Inherit nor None. connectionIndex is left on the
        /// match so the caller can continue past it. For example, with three groups and index 2,
        /// where groups[2] inherits and groups[1] is explicit, it returns groups[1] with the index
        /// at 1. If nothing matches, the index ends at -1 and null is returned.
        /// </summary>
        private static Connection GetTimeBasedUsageConnection(ref int connectionIndex, Connection[] connections)
        {
            while (connectionIndex > -1)
            {
                Connection connection = connections[connectionIndex];

                if (connection != null
                    && connection.Security.TimeBasedUsageDays != TimeBasedConnectionUsageDays.Inherit
                    && connection.Security.TimeBasedUsageDays != TimeBasedConnectionUsageDays.None)
                {
                    return connection;
                }

                connectionIndex--;
            }

            return null;
        }

        /// <summary>
        /// Administrators bypass the time window. When offline, the local UTC clock is used,
        /// because the data source's time cannot be read then.
        /// </summary>
        private static bool ProcessTimeBasedUsage(Connection connection)
        {
            if (connection is null)
            {
                return false;
            }

            if (SecurityManager.IsAdministrator)
            {
                return true;
            }

            var canOpen = TimeBasedConnectionUsageManager.HasAccess(GetTimeBasedUsageSetting(connection),
                                                                    DataSourceManager.DataSourceSettings.ToTimeBasedUsageSettings(),
                                                                    OfflineManager.IsOffline ? DateTime.UtcNow : DataSourceManager.DataSource.CurrentUtcTime, 
                                                                    OfflineManager.IsOffline);

            if (!canOpen)
            {
                UIService.ShowErrorMessage(string.Format(MsgResources.XCannotBeOpenedAtThisTime, connection.Name));
            }

            return canOpen;
        }

        /// <summary>
        /// An explicit days setting on the connection is used as is. Otherwise the settings are
        /// taken from the inherited groups.
        /// </summary>
        private static TimeBasedUsageSettings GetTimeBasedUsageSetting(Connection connection)
        {
            if (connection.Security.TimeBasedUsageDays != TimeBasedConnectionUsageDays.Inherit)
            {
                return connection.Security.ToTimeBasedUsageSettings();
            }
            else
            {
                var groups = GroupConnectionTypeManager.GetInheritedGroups(connection);

                // Stays at default settings when no group has explicit days.
                var timeBasedSetting = new TimeBasedUsageSettings();

                int index = groups.Length - 1;
                
                var group = GetTimeBasedUsageConnection(ref index, groups);
                if (group != null)
                {
                    timeBasedSetting = group.Security.ToTimeBasedUsageSettings();
                    // Steps past the found group so the hours search below starts at the next
                    // earlier element.
                    index--;
                }

                // Hours still set to Inherit are filled from the next earlier group that has
                // explicit days, since the search filters on days and not hours. Only the hours
                // mode and the start and end times are copied. For example, with groups A, B, C
                // where C inherits, B has explicit days but inherited hours, and A is explicit,
                // the days come from B and the hours from A.
                if (timeBasedSetting.TimeBasedUsageHours == TimeBasedConnectionUsageHours.Inherit)
                {
                    group = GetTimeBasedUsageConnection(ref index, groups);
                    if (group != null)
                    {
                        var groupTimeBasedSetting = group.Security.ToTimeBasedUsageSettings();
                        timeBasedSetting.TimeBasedUsageHours = groupTimeBasedSetting.TimeBasedUsageHours;
                        timeBasedSetting.TimeBasedUsageStartTime = groupTimeBasedSetting.TimeBasedUsageStartTime;
                        timeBasedSetting.TimeBasedUsageEndTime = groupTimeBasedSetting.TimeBasedUsageEndTime;
                    }
                }

                return timeBasedSetting;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.Results;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers.Migrate;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// What each kind of entry is: its name, port, and how its sessions are logged.
    /// </summary>
    public partial class ConnectionTypeDescriptor
    {
        public ConnectionTypeDescriptor(ConnectionType connectionType, string name, int defaultPort)
        {
            ConnectionType = connectionType;
            Name = name;
            DefaultPort = defaultPort;
        }

        public ConnectionType ConnectionType { get; }

        public string Name { get; }

        public int DefaultPort { get; }

        public bool SupportPrivateKey => ConnectionType == ConnectionType.Putty || ConnectionType == ConnectionType.SSHShell || ConnectionType == ConnectionType.SSHSFTP;

        public void PreparePrivateKey(Connection connection)
        {
        }

        public Connection TransformBeforeConnect(Connection connection)
        {
            return connection;
        }
    }

    public static class ConnectionTypeManager
    {
        private static readonly ConnectionTypeDescriptor[] Descriptors =
        {
            new ConnectionTypeDescriptor(ConnectionType.RDPConfigured, "Remote desktop", 3389),
            new ConnectionTypeDescriptor(ConnectionType.Group, "Folder", 0),
            new ConnectionTypeDescriptor(ConnectionType.VirtualGroup, "Virtual folder", 0),
            new ConnectionTypeDescriptor(ConnectionType.VNC, "VNC", 5900),
            new ConnectionTypeDescriptor(ConnectionType.Putty, "SSH shell", 22),
            new ConnectionTypeDescriptor(ConnectionType.SSHShell, "SSH shell (version 1)", 22),
            new ConnectionTypeDescriptor(ConnectionType.SSHSFTP, "SFTP", 22),
            new ConnectionTypeDescriptor(ConnectionType.WebBrowser, "Web browser", 80),
            new ConnectionTypeDescriptor(ConnectionType.Web, "Web", 443),
            new ConnectionTypeDescriptor(ConnectionType.Credential, "Credential", 0),
            new ConnectionTypeDescriptor(ConnectionType.CredentialEntryDependant, "Credential entry", 0),
            new ConnectionTypeDescriptor(ConnectionType.DataEntry, "Data entry", 0),
            new ConnectionTypeDescriptor(ConnectionType.SecureNote, "Secure note", 0),
            new ConnectionTypeDescriptor(ConnectionType.Document, "Document", 0),
            new ConnectionTypeDescriptor(ConnectionType.Contact, "Contact", 0),
            new ConnectionTypeDescriptor(ConnectionType.VPN, "VPN", 0),
            new ConnectionTypeDescriptor(ConnectionType.Macro, "Macro", 0),
            new ConnectionTypeDescriptor(ConnectionType.SessionTool, "Session tool", 0),
            new ConnectionTypeDescriptor(ConnectionType.Tel, "Telephone", 0),
            new ConnectionTypeDescriptor(ConnectionType.ActiveDirectory, "Directory", 389),
            new ConnectionTypeDescriptor(ConnectionType.AddOn, "Add-on", 0),
            new ConnectionTypeDescriptor(ConnectionType.IntegratedSessionAddOn, "Add-on session", 0),
            new ConnectionTypeDescriptor(ConnectionType.WindowsExplorer, "File explorer", 445),
            new ConnectionTypeDescriptor(ConnectionType.AzureStorageExplorer, "Storage explorer", 443),
            new ConnectionTypeDescriptor(ConnectionType.VMRC, "VM console", 902),
            new ConnectionTypeDescriptor(ConnectionType.Synchronizer, "Synchronizer", 0),
            new ConnectionTypeDescriptor(ConnectionType.RootDevice, "Root", 0),
        };

        public static ConnectionTypeDescriptor Find(ConnectionType connectionType, string connectionSubType)
        {
            return Descriptors.FirstOrDefault(d => d.ConnectionType == connectionType);
        }

        public static ConnectionTypeDescriptor Find(Connection connection)
        {
            return connection == null ? null : Find(connection.ConnectionType, connection.ConnectionSubType);
        }

        public static string GetName(Connection connection)
        {
            return Find(connection)?.Name ?? connection.ConnectionType.ToString();
        }

        public static string GetTypeName(Connection connection)
        {
            return connection.ConnectionType.ToString();
        }

        public static bool SetHostPassword(Connection connection, string password)
        {
            connection.HostPassword = password;
            return true;
        }

        public static int GetDefaultPort(ConnectionType connectionType)
        {
            return Find(connectionType, null)?.DefaultPort ?? 0;
        }

        public static string GetHost(Connection connection)
        {
            return connection?.HostExpanded;
        }

        public static string GetHostUserName(Connection connection, bool resolve)
        {
            var credential = CredentialTypeManager.GetInheritedCredentialConnection(connection);
            return credential?.HostUserName ?? connection?.HostUserName;
        }

        public static string GetHostPassword(Connection connection, bool resolve)
        {
            var credential = CredentialTypeManager.GetInheritedCredentialConnection(connection);
            var password = credential?.HostPassword ?? connection?.HostPassword ?? string.Empty;
            return resolve ? VariableManager.ReplaceVariables(password, connection) : password;
        }

        public static ConnectionLogCloseMode SupportLogCloseEmbedded(ConnectionType connectionType, string connectionSubType)
        {
            return ConnectionLogCloseMode.Embedded;
        }

        public static ConnectionLogCloseMode SupportLogCloseExternal(ConnectionType connectionType, string connectionSubType)
        {
            return ConnectionLogCloseMode.External;
        }
    }

    /// <summary>
    /// The statuses an entry can have and what each allows.
    /// </summary>
    public static class ConnectionStatusManager
    {
        public const string Expired = "Expired";
        public const string Disabled = "Disabled";
        public const string Locked = "Locked";
        public const string Warning = "Warning";
        public const string Ok = "Ok";

        public static readonly ConnectionStatusDescriptor[] Descriptors =
        {
            new ConnectionStatusDescriptor { ID = "None", Name = "None", Behavior = ConnectionStatusBehavior.None },
            new ConnectionStatusDescriptor { ID = Disabled, Name = "Disabled", Behavior = ConnectionStatusBehavior.Disabled },
            new ConnectionStatusDescriptor { ID = Locked, Name = "Locked", Behavior = ConnectionStatusBehavior.Locked },
            new ConnectionStatusDescriptor { ID = Warning, Name = "Warning", Behavior = ConnectionStatusBehavior.Warning },
            new ConnectionStatusDescriptor { ID = Expired, Name = "Expired", Behavior = ConnectionStatusBehavior.Expired },
        };

        public static ConnectionStatusDescriptor Find(string id)
        {
            return Descriptors.FirstOrDefault(d => string.Equals(d.ID, id, StringComparison.OrdinalIgnoreCase));
        }

        public static bool IsDefault(Connection connection)
        {
            return string.IsNullOrEmpty(connection.Status) || connection.Status == Ok || Find(connection.Status) == null;
        }

        public static bool IsDisabled(Connection connection)
        {
            return connection.Status == Disabled;
        }

        public static bool IsLocked(Connection connection)
        {
            return connection.Status == Locked;
        }

        /// <summary>
        /// A locked entry stays open to the user who locked it and to administrators.
        /// </summary>
        public static bool IsLocked(Connection connection, string userName, bool isAdministrator)
        {
            return IsLocked(connection) && !isAdministrator && !string.Equals(connection.StatusLockedBy, userName, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsWarning(Connection connection)
        {
            return connection.Status == Warning;
        }

        public static bool IsExpired(Connection connection)
        {
            return connection.Status == Expired || connection.IsExpired;
        }

        public static string GetConnectionStatusText(string status)
        {
            return Find(status)?.Name ?? status;
        }

        public static string GetConnectionStatusDefaultMessage(string status)
        {
            return string.Format("This entry is {0}.", GetConnectionStatusText(status).ToLowerInvariant());
        }
    }

    /// <summary>
    /// Check-out rules of entries (the states kept by the data source).
    /// </summary>
    public static class ConnectionStateManager
    {
        public static bool IsCheckOutRequired(Connection connection)
        {
            return connection.Security.CheckOutMode == CheckOutMode.Required || connection.Security.CheckOutMode == CheckOutMode.Automatic;
        }

        public static bool IsAutomaticCheckOut(Connection connection)
        {
            return connection.Security.CheckOutMode == CheckOutMode.Automatic;
        }

        public static bool IsAllowedOffline(Connection connection)
        {
            return connection.Security.AllowOffline;
        }

        public static bool IsCheckedOutByOtherUser(ConnectionStateInformationDetail checkOut)
        {
            return checkOut != null && !string.Equals(checkOut.CreationLoggedUserName, SecurityManager.CurrentLoggedUserName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Met when no check-out is required, or the current user holds it.
        /// </summary>
        public static bool IsRequiredCheckOutFulfilled(Connection connection)
        {
            if (!IsCheckOutRequired(connection))
            {
                return true;
            }

            var checkOut = DataSourceManager.DataSource.State.GetCheckOut(connection.ID.ToString());
            return checkOut != null && !IsCheckedOutByOtherUser(checkOut);
        }
    }

    public static class TimeBasedConnectionUsageManager
    {
        /// <summary>
        /// Whether the entry may be used at the given time under its days and hours.
        /// </summary>
        public static bool HasAccess(TimeBasedUsageSettings settings, TimeBasedUsageSettings dataSourceSettings, DateTime now, bool offline)
        {
            var effective = settings == null || settings.TimeBasedUsageDays == TimeBasedConnectionUsageDays.Inherit ? dataSourceSettings : settings;
            if (effective == null)
            {
                return true;
            }

            switch (effective.TimeBasedUsageDays)
            {
                case TimeBasedConnectionUsageDays.WeekDays:
                    if (now.DayOfWeek == DayOfWeek.Saturday || now.DayOfWeek == DayOfWeek.Sunday)
                    {
                        return false;
                    }

                    break;
            }

            if (effective.TimeBasedUsageHours == TimeBasedConnectionUsageHours.Custom)
            {
                var time = now.TimeOfDay;
                return time >= effective.TimeBasedUsageStartTime.TimeOfDay && time <= effective.TimeBasedUsageEndTime.TimeOfDay;
            }

            return true;
        }
    }

    public static class PolicyManager
    {
        public static DataSourceSettings Policy => DataSourceManager.DataSourceSettings ?? new DataSourceSettings();
    }

    /// <summary>
    /// The root entry of the data source (its settings, shown above the folders).
    /// </summary>
    public static class RootConnectionManager
    {
        public static readonly Guid Identifier = Guid.Empty;

        public static Connection RootConnection { get; set; }

        public static Connection CreateVirtualRoot()
        {
            return new Connection { ID = Identifier, Name = DataSourceManager.DataSource?.Name ?? "Root", ConnectionType = ConnectionType.RootDevice, Favorite = true };
        }

        public static void Clear()
        {
            RootConnection = null;
        }
    }

    /// <summary>
    /// Templates: local ones in the options, shared ones stored as entries of the data source.
    /// </summary>
    public static class TemplateManager
    {
        public static SortableBindingList<Connection> LocalTemplates => OptionManager.Options.Templates;

        public static SortableBindingList<Connection> SharedTemplates { get; } = new SortableBindingList<Connection>();

        public static SortableBindingList<Connection> Templates => new SortableBindingList<Connection>(LocalTemplates.Concat(SharedTemplates));

        public static void AddLocalTemplate(Connection connection)
        {
            connection.IsTemplate = true;
            LocalTemplates.Add(connection);
            OptionManager.SaveOptions(false);
        }

        public static void RemoveLocalTemplate(Connection connection)
        {
            LocalTemplates.Remove(LocalTemplates.FirstOrDefault(t => t.ID == connection.ID));
            OptionManager.SaveOptions(false);
        }

        /// <summary>
        /// A shared template is an entry of the data source marked as one; addConnection also
        /// saves it there.
        /// </summary>
        public static void AddSharedTemplate(Connection connection, bool addConnection = true)
        {
            connection.IsTemplate = true;
            connection.SharedTemplate = true;
            SharedTemplates.Remove(SharedTemplates.FirstOrDefault(t => t.ID == connection.ID));
            SharedTemplates.Add(connection);
            if (addConnection)
            {
                ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);
            }
        }

        public static void RemoveSharedTemplate(Connection connection)
        {
            SharedTemplates.Remove(SharedTemplates.FirstOrDefault(t => t.ID == connection.ID));
            ConnectionManager.DataSource?.DeleteConnection(connection);
        }

        public static Connection FindTemplate(string id)
        {
            return Templates.FirstOrDefault(t => string.Equals(t.ID.ToString(), id, StringComparison.OrdinalIgnoreCase));
        }

        public static Connection FindTemplateByName(string name)
        {
            return Templates.FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public static string GetTemplateName(Connection connection)
        {
            return FindTemplate(connection?.TemplateSourceID)?.Name;
        }

        /// <summary>
        /// A new entry made from the template (found by ID or name): a copy with its own ID that
        /// remembers its template.
        /// </summary>
        public static Connection CreateFromTemplate(string id, bool resetID = true)
        {
            var template = FindTemplate(id) ?? FindTemplateByName(id);
            if (template == null)
            {
                return null;
            }

            var connection = template.Clone(!resetID, true);
            connection.IsTemplate = false;
            connection.SharedTemplate = false;
            SetTemplateSourceID(connection, false);
            connection.TemplateSourceID = template.ID.ToString();
            return connection;
        }

        public static Connection CreateDefaultTypeTemplate(string defaultTemplateTypeId, bool allowNull, string currentGroup, bool reset = false)
        {
            return CreateDefaultTypeTemplate(defaultTemplateTypeId, null, allowNull, currentGroup, reset);
        }

        public static Connection CreateDefaultTypeTemplate(string defaultTemplateTypeId, string subTemplateId, bool allowNull, string currentGroup, bool reset = false)
        {
            var template = reset ? null : FindTemplate(DefaultTemplateId(defaultTemplateTypeId, subTemplateId));
            if (template != null)
            {
                var fromTemplate = template.Clone(false, true);
                fromTemplate.IsTemplate = false;
                fromTemplate.Group = currentGroup;
                return fromTemplate;
            }

            if (allowNull || !Enum.TryParse(defaultTemplateTypeId, out ConnectionType type))
            {
                return null;
            }

            return CreateDefaultTypeTemplate(type, subTemplateId, allowNull, currentGroup);
        }

        public static Connection CreateDefaultTypeTemplate(ConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup)
        {
            var connection = ConnectionManager.CreateConnectionInstance(connectionType);
            connection.ConnectionSubType = connectionSubType ?? string.Empty;
            connection.Group = currentGroup;
            return connection;
        }

        public static Connection CreateDefaultTypeTemplate(GroupConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup)
        {
            var connection = CreateDefaultTypeTemplate(ConnectionType.Group, connectionSubType, allowNull, currentGroup);
            connection.GroupDetails.GroupType = connectionType;
            return connection;
        }

        public static Connection CreateDefaultTypeTemplate(DataEntryConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup)
        {
            var connection = CreateDefaultTypeTemplate(ConnectionType.DataEntry, connectionSubType, allowNull, currentGroup);
            connection.DataEntry.ConnectionTypes.Add(new DataEntryConnectionTypeInfo { DataEntryConnectionType = connectionType });
            return connection;
        }

        public static Connection CreateDefaultTypeTemplate(CredentialResolverConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup)
        {
            var connection = CreateDefaultTypeTemplate(ConnectionType.Credential, connectionSubType, allowNull, currentGroup);
            connection.Credentials.CredentialType = connectionType;
            return connection;
        }

        public static Connection CreateDefaultTypeTemplate(DocumentConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup)
        {
            var connection = CreateDefaultTypeTemplate(ConnectionType.Document, connectionSubType, allowNull, currentGroup);
            connection.Document.DocumentType = connectionType;
            return connection;
        }

        public static bool HasDefaultTypeTemplate(string defaultTemplateTypeId, string subTemplateId = null)
        {
            return FindTemplate(DefaultTemplateId(defaultTemplateTypeId, subTemplateId)) != null;
        }

        /// <summary>
        /// The default template of a kind is a local template stored under a fixed ID.
        /// </summary>
        public static bool EditDefaultTypeTemplate(string defaultTemplateTypeId, string subTemplateId = null)
        {
            if (HasDefaultTypeTemplate(defaultTemplateTypeId, subTemplateId))
            {
                return true;
            }

            var template = CreateDefaultTypeTemplate(defaultTemplateTypeId, subTemplateId, false, string.Empty, true);
            if (template == null)
            {
                return false;
            }

            template.ID = new Guid(DefaultTemplateId(defaultTemplateTypeId, subTemplateId));
            template.Name = "Default " + defaultTemplateTypeId;
            AddLocalTemplate(template);
            return true;
        }

        public static void ResetDefaultTypeTemplate(string defaultTemplateTypeId)
        {
            var template = FindTemplate(DefaultTemplateId(defaultTemplateTypeId, null));
            if (template != null)
            {
                RemoveLocalTemplate(template);
            }
        }

        /// <summary>
        /// The personal credential files of this client are kept in the options, not encrypted
        /// under the application's master key: a new key leaves them as they are.
        /// </summary>
        public static void RekeyMyPersonnalFiles(byte[] oldKey, byte[] newKey)
        {
        }

        public static Connection CreateMyPersonalCredentials(bool allowNull = false)
        {
            return CreateDefaultTypeTemplate(CredentialResolverConnectionType.MyPersonalCredentials, string.Empty, allowNull, string.Empty);
        }

        public static Connection CreateMyPersonalPrivateKey(bool allowNull = false)
        {
            return CreateDefaultTypeTemplate(CredentialResolverConnectionType.Windows_PrivateKey, string.Empty, allowNull, string.Empty);
        }

        public static CredentialMyPersonalCredentialResolver ResolveMyDefaultCredentials()
        {
            return new CredentialMyPersonalCredentialResolver { UserName = SecurityManager.CurrentWindowsUserName };
        }

        /// <summary>
        /// Lists the templates and lets the user pick one by name.
        /// </summary>
        public static Connection SelectTemplate(bool keepId = false, Connection[] templates = null)
        {
            var choices = templates ?? Templates.ToArray();
            foreach (var template in choices)
            {
                UIService.Output.WriteLine("  " + template.Name);
            }

            var name = UIService.Prompt("Template");
            var selected = choices.FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));
            return selected == null ? null : selected.Clone(keepId, true);
        }

        public static void SetTemplateSourceID(Connection connection, bool resetID)
        {
            if (resetID)
            {
                connection.TemplateSourceID = null;
            }
        }

        public static void ApplySpecificSettingsToTemplate(Connection destination, Connection source, bool applyHost, bool applyUsername, bool applyDomain, bool applyPassword, bool applyDescription, bool applyGroup, bool applyVPN, bool applyInformation, bool applyCustomImage)
        {
            if (applyHost)
            {
                destination.Host = source.Host;
                destination.HostPort = source.HostPort;
            }

            if (applyUsername)
            {
                destination.HostUserName = source.HostUserName;
            }

            if (applyDomain)
            {
                destination.HostDomain = source.HostDomain;
            }

            if (applyPassword)
            {
                destination.HostPassword = source.HostPassword;
            }

            if (applyDescription)
            {
                destination.Description = source.Description;
            }

            if (applyGroup)
            {
                destination.Group = source.Group;
            }

            if (applyVPN)
            {
                destination.VPN = source.VPN;
            }

            if (applyInformation)
            {
                destination.MetaInformation = source.MetaInformation;
            }
        }

        private static string DefaultTemplateId(string typeId, string subTemplateId)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                return new Guid(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes("DefaultTemplate|" + typeId + "|" + subTemplateId))).ToString();
            }
        }
    }

    public static class SyncTypeManager
    {
        public static List<Connection> SyncConnections { get; } = new List<Connection>();

        public static void SetSyncConnections(IEnumerable<Connection> connections)
        {
            SyncConnections.Clear();
            SyncConnections.AddRange(connections.Where(c => c.ConnectionType == ConnectionType.Synchronizer));
        }
    }

    public static class GroupConnectionTypeManager
    {
        /// <summary>
        /// The folders above an entry, outermost first (the folder entries found for each level of
        /// its folder path).
        /// </summary>
        public static Connection[] GetInheritedGroups(Connection connection, bool includeVirtual = true, bool includeSelf = false)
        {
            var groups = new List<Connection>();
            var path = string.Empty;
            foreach (var part in (connection?.GroupMain ?? string.Empty).Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                path = path.Length == 0 ? part : path + "\\" + part;
                var group = ConnectionManager.Connections.FirstOrDefault(c => ConnectionDefinitionManager.IsGroupType(c, includeVirtual) && string.Equals(GetGroupPath(c), path, StringComparison.OrdinalIgnoreCase));
                if (group != null && group != connection)
                {
                    groups.Add(group);
                }
            }

            if (includeSelf && connection != null)
            {
                groups.Add(connection);
            }

            return groups.ToArray();
        }

        public static string GetGroupPath(Connection group)
        {
            return string.IsNullOrEmpty(group.Group) ? group.Name : group.Group + "\\" + group.Name;
        }

        /// <summary>
        /// A folder entry is a duplicate when a folder of the same path is there already (under
        /// another ID).
        /// </summary>
        public static bool IsDuplicate(Connection connection, bool includeVirtual, bool checkID)
        {
            if (!ConnectionDefinitionManager.IsGroupType(connection, includeVirtual))
            {
                return false;
            }

            var path = GetGroupPath(connection);
            return ConnectionManager.Connections.Any(c => ConnectionDefinitionManager.IsGroupType(c, includeVirtual) && (!checkID || c.ID != connection.ID) && string.Equals(GetGroupPath(c), path, StringComparison.OrdinalIgnoreCase));
        }

        public static void EnsureNonVirtualGroup(Connection connection)
        {
            if (connection.ConnectionType == ConnectionType.VirtualGroup)
            {
                connection.ConnectionType = ConnectionType.Group;
                connection.GroupDetails.IsVirtual = false;
            }
        }
    }

    public static partial class CredentialTypeManager
    {
        /// <summary>
        /// The credential entry the entry uses: its own link, else the nearest folder's.
        /// </summary>
        public static Connection GetInheritedCredentialConnection(Connection connection)
        {
            if (connection == null)
            {
                return null;
            }

            var id = connection.CredentialConnectionID;
            if (string.IsNullOrEmpty(id))
            {
                id = Enumerable.Reverse(GroupConnectionTypeManager.GetInheritedGroups(connection)).Select(g => g.CredentialConnectionID).FirstOrDefault(c => !string.IsNullOrEmpty(c));
            }

            return string.IsNullOrEmpty(id) ? null : ConnectionManager.FindConnection(id);
        }

        /// <summary>
        /// Links the entry to the credential and resolves its user and password into it.
        /// </summary>
        public static bool PrepareCredentials(Connection connection, string credentialConnectionID, CredentialRepositoryDestination destination, string privateVaultSearchString, CredentialResolveMode mode)
        {
            PrepareCredentials(connection, credentialConnectionID, destination, (Connection)null);
            ActionManager.ResolveSensitivesAndPasswords(connection);
            return !string.IsNullOrEmpty(connection.HostUserName);
        }

        public static void PrepareCredentials(Connection connection, string credentialConnectionID, CredentialRepositoryDestination destination, Connection parent)
        {
            if (!string.IsNullOrEmpty(credentialConnectionID))
            {
                connection.CredentialConnectionID = credentialConnectionID;
            }
        }
    }

    /// <summary>
    /// Variables in entry fields: $NAME$ for the entry's own values, the user's variables of the
    /// options, then %ENV% environment variables.
    /// </summary>
    public static class VariableManager
    {
        private static readonly Regex Variable = new Regex(@"\$([A-Za-z_][A-Za-z0-9_]*)\$");

        /// <summary>
        /// A copy of the entry with the variables of its host, user and key fields replaced.
        /// </summary>
        public static Connection ApplyVariables(bool escape, bool quickConnect, Connection connection)
        {
            var resolved = connection.Clone();
            resolved.HostWithPort = ReplaceVariables(resolved.HostWithPort, connection);
            resolved.HostUserName = ReplaceVariables(resolved.HostUserName, connection);
            resolved.Credentials.PrivateKeyFileName = ReplaceVariables(resolved.Credentials.PrivateKeyFileName, connection);
            return resolved;
        }

        public static Connection ApplyVariables(bool escape, bool quickConnect, Connection connection, int depth)
        {
            return ApplyVariables(escape, quickConnect, connection);
        }

        public static string ExpandVariables(string value)
        {
            return ReplaceVariables(value, null);
        }

        /// <summary>
        /// A value of the entry with its variables replaced, for a list or an export.
        /// </summary>
        public static string FormatAddhoc(string value, bool escape, Connection connection, int depth)
        {
            return ReplaceVariables(value, connection, depth, escape);
        }

        public static string ReplaceVariables(string value, bool escape, bool quickConnect, Connection connection, int depth, bool includeEnvironment, bool prompt)
        {
            return ReplaceVariables(value, connection, depth, escape);
        }

        public static string ReplaceVariables(string value, Connection connection, int depth = 0, bool escape = false)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            var replaced = Variable.Replace(value, match => Resolve(match.Groups[1].Value, connection) ?? match.Value);
            replaced = Environment.ExpandEnvironmentVariables(replaced);
            if (!string.IsNullOrEmpty(connection?.QuickConnectValue))
            {
                replaced = replaced.Replace("@@", connection.QuickConnectValue);
            }

            return replaced;
        }

        private static string Resolve(string name, Connection connection)
        {
            switch (name.ToUpperInvariant())
            {
                case "HOST":
                    return connection?.Host;
                case "NAME":
                    return connection?.Name;
                case "USERNAME":
                    return connection?.HostUserName ?? SecurityManager.CurrentWindowsUserName;
                case "DOMAIN":
                    return connection?.HostDomain;
                case "GROUP":
                    return connection?.Group;
                case "DATASOURCE_USERNAME":
                    return DataSourceManager.DataSource?.ConnectionUserName;
                case "WINDOWS_USERNAME":
                    return SecurityManager.CurrentWindowsUserName;
                default:
                    return OptionManager.Options.Variables.FirstOrDefault(v => string.Equals(v.Name, name, StringComparison.OrdinalIgnoreCase))?.Value;
            }
        }
    }

    public static class DomainManager
    {
        public static string GetDomain(string userName)
        {
            if (string.IsNullOrEmpty(userName))
            {
                return null;
            }

            var index = userName.IndexOf('\\');
            if (index > 0)
            {
                return userName.Substring(0, index);
            }

            index = userName.IndexOf('@');
            return index > 0 ? userName.Substring(index + 1) : null;
        }

        public static string ReplaceDomain(string userName, string domain, ConnectionUserNameFormat format)
        {
            var user = userName.CleanUserName();
            var at = user.IndexOf('@');
            if (at > 0)
            {
                user = user.Substring(0, at);
            }

            switch (format)
            {
                case ConnectionUserNameFormat.DomainUser:
                    return string.IsNullOrEmpty(domain) ? user : domain + "\\" + user;
                case ConnectionUserNameFormat.UserAtDomain:
                    return string.IsNullOrEmpty(domain) ? user : user + "@" + domain;
                case ConnectionUserNameFormat.UserOnly:
                    return user;
                default:
                    return userName;
            }
        }
    }

    /// <summary>
    /// The current user's own changes to entries (an entry ID and a field per line,
    /// "ID|Field=Value"), kept in the data source's roaming settings.
    /// </summary>
    public static class ConnectionOverrideManager
    {
        public static string ConnectionUserOverridesSaverString { get; set; }

        public static void ApplyOverride(Connection connection, OverrideMode mode, bool force)
        {
            if (string.IsNullOrEmpty(ConnectionUserOverridesSaverString) || connection == null)
            {
                return;
            }

            var prefix = connection.ID + "|";
            foreach (var line in ConnectionUserOverridesSaverString.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Where(l => l.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)))
            {
                var setting = line.Substring(prefix.Length).Split(new[] { '=' }, 2);
                if (setting.Length != 2)
                {
                    continue;
                }

                switch (setting[0])
                {
                    case "HostUserName":
                        connection.HostUserName = setting[1];
                        break;
                    case "HostDomain":
                        connection.HostDomain = setting[1];
                        break;
                    case "TabTitle":
                        connection.TabTitle = setting[1];
                        break;
                    case "DisplayMode":
                        if (Enum.TryParse(setting[1], out ConnectionDisplayMode displayMode))
                        {
                            connection.DisplayMode = displayMode;
                        }

                        break;
                }
            }
        }
    }

    /// <summary>
    /// The sessions opened from this client.
    /// </summary>
    public static class OpenedConnectionManager
    {
        public static List<ConnectionWatcher> OpenedConnections { get; } = new List<ConnectionWatcher>();

        public static void AddOpenedConnection(ConnectionWatcher watcher)
        {
            OpenedConnections.Add(watcher);
        }

        public static ConnectionWatcher FindByConnectionType(Guid connectionID, ConnectionType connectionType)
        {
            return OpenedConnections.FirstOrDefault(w => w.ConnectionResult.Connection?.ID == connectionID && w.ConnectionResult.Connection.ConnectionType == connectionType);
        }

        public static ConnectionWatcher Find(Guid connectionID)
        {
            return OpenedConnections.FirstOrDefault(w => w.ConnectionResult.Connection?.ID == connectionID);
        }

        public static void Remove(ConnectionWatcher watcher)
        {
            OpenedConnections.Remove(watcher);
        }

        public static void UpdateConnectionInfo(Connection connection)
        {
            foreach (var watcher in OpenedConnections.Where(w => w.ConnectionResult.Connection?.ID == connection.ID))
            {
                watcher.ConnectionResult.Connection = connection;
            }
        }
    }

    /// <summary>
    /// The most recently used entries (by ID, newest first).
    /// </summary>
    public static class MRUConnectionManager
    {
        public static List<Guid> Items { get; } = new List<Guid>();

        public static void Add(Connection connection)
        {
            Items.Remove(connection.ID);
            Items.Insert(0, connection.ID);
            var max = Math.Max(OptionManager.Options.MRUMaxItem, 1);
            while (Items.Count > max)
            {
                Items.RemoveAt(Items.Count - 1);
            }
        }
    }

    /// <summary>
    /// A copy of the data source's entries after each change, in the settings folder.
    /// </summary>
    public static class BackupManager
    {
        public static void Backup(BaseConnectionDataSource dataSource, Connection[] connections, int entryCount)
        {
            if (dataSource == null)
            {
                return;
            }

            var folder = Path.Combine(OptionManager.SettingsFolder, "Backup");
            Directory.CreateDirectory(folder);
            var data = connections.Where(c => c != null && c.ID != Guid.Empty).ToArray();
            File.WriteAllText(Path.Combine(folder, dataSource.ID + ".backup"), EncryptionManager.EncryptBasic(SerializationUtils.SaveObjectToString(data), dataSource.ID + "|" + SecurityManager.CurrentWindowsUserName));
        }
    }

    public static class FavoriteManager
    {
        public static string[] Folders { get; private set; } = new string[0];

        /// <summary>
        /// The favourite folders of the user, from the data source's roaming settings.
        /// </summary>
        public static void LoadFolders(BaseConnectionDataSource dataSource)
        {
            var value = OfflineManager.IsOffline ? null : dataSource.GetUserRoamingSettings(UserRoamingSettingType.Favorites, null);
            Folders = (value ?? string.Empty).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }

    public static class NotificationManager
    {
        /// <summary>
        /// Entries that expired are reported once per load.
        /// </summary>
        public static void Refresh()
        {
            foreach (var connection in ConnectionManager.Connections.Where(c => c.IsExpired))
            {
                LogManager.LogInfo("Expired: " + connection.Name);
            }
        }
    }

    /// <summary>
    /// The user's private vault; this client has none.
    /// </summary>
    public static class PrivateConnectionManager
    {
        public static Connection[] Connections => new Connection[0];

        public static ConnectionEngine Engine { get; } = new ConnectionEngine(() => Connections);

        public static bool IsCurrent => false;

        public static bool Exists(Guid id)
        {
            return Connections.Any(c => c.ID == id);
        }

        public static ConnectionIDSearchResult FindConnectionIDByName(string name, ConnectionType connectionType, CredentialResolverConnectionType credentialType)
        {
            return new ConnectionIDSearchResult(Connections.Where(c => c.Name == name && c.ConnectionType == connectionType).ToArray());
        }
    }

    public static class AttachmentManager
    {
        public static AttachmentItem GetEmbeddedAttachment(string connectionID, string subType)
        {
            var source = DataSourceManager.DataSource;
            if (source == null || !Guid.TryParse(connectionID, out var id))
            {
                return null;
            }

            return source.Attachment.GetAttachments(id).FirstOrDefault(a => a.IsPrivate && a.PrivateSubType == subType);
        }
    }

    /// <summary>
    /// Upgrades stored entries: each migration action runs on each entry as it is loaded.
    /// </summary>
    public static class MigrationConnectionManager
    {
        public static readonly MigrateConnectionAction[] Actions =
        {
            new MigrateRtfSecureNoteAction(),
            new MigrateWalletAction(),
            new MigrateAlarmAndCustomAction(),
            new MigrateIntegratedSessionAddOnsAction(),
            new MigrateIntegratedOfficeDocumentAddOnsAction(),
            new MigrateEntryOTPSettingsAction(),
        };

        /// <summary>
        /// True when an action changed the entry; the data source then gets the upgraded entry.
        /// </summary>
        public static bool MigrateConnection(BaseConnectionDataSource dataSource, Connection connection)
        {
            var migrated = false;
            foreach (var action in Actions)
            {
                migrated |= action.Migrate(connection);
            }

            if (migrated && dataSource != null && !OfflineManager.IsOffline)
            {
                LogManager.LogInfo("Entry upgraded: " + connection.Name);
                dataSource.SaveConnection(connection);
            }

            return migrated;
        }
    }

    public static class DocumentTypeManager
    {
        public static DocumentConnectionType GetDocumentTypeFromExtension(string fileName)
        {
            switch (Path.GetExtension(fileName ?? string.Empty).ToLowerInvariant())
            {
                case ".pdf":
                    return DocumentConnectionType.Pdf;
                case ".png":
                case ".jpg":
                case ".jpeg":
                case ".gif":
                    return DocumentConnectionType.Image;
                case ".cer":
                case ".crt":
                case ".pfx":
                    return DocumentConnectionType.Certificate;
                default:
                    return DocumentConnectionType.Document;
            }
        }
    }

    /// <summary>
    /// Reachability of hosts (a TCP connection to their port) and addresses.
    /// </summary>
    public static class PingManager
    {
        /// <summary>
        /// The network card address of a host of the local network ("AA-BB-CC-DD-EE-FF"): one of
        /// this machine's own addresses gives its interface's, another host the one the system's
        /// neighbour table holds for it after a ping; null when there is none.
        /// </summary>
        public static string GetMACAddress(string host)
        {
            var address = Dns.GetHostAddresses(host ?? string.Empty).FirstOrDefault();
            if (address == null)
            {
                return null;
            }

            var own = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.GetIPProperties().UnicastAddresses.Any(u => u.Address.Equals(address)));
            var bytes = own?.GetPhysicalAddress().GetAddressBytes();
            if (bytes == null)
            {
                new System.Net.NetworkInformation.Ping().Send(address, 1000);
                var neighbour = File.Exists("/proc/net/arp") ? File.ReadAllLines("/proc/net/arp").Skip(1).Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).FirstOrDefault(f => f.Length > 3 && f[0] == address.ToString()) : null;
                bytes = neighbour == null ? null : neighbour[3].Split(':').Select(h => Convert.ToByte(h, 16)).ToArray();
            }

            return bytes == null || bytes.Length == 0 || bytes.All(b => b == 0) ? null : string.Join("-", bytes.Select(b => b.ToString("X2")));
        }

        public static bool IsOnline(IsOnlineParameter parameter)
        {
            if (parameter == null || string.IsNullOrEmpty(parameter.Host))
            {
                return false;
            }

            try
            {
                using (var client = new TcpClient())
                {
                    var connect = client.ConnectAsync(parameter.Host, parameter.Port > 0 ? parameter.Port : 80);
                    return connect.Wait(parameter.Timeout) && client.Connected;
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is AggregateException)
            {
                return false;
            }
        }

        public static bool IsUrlOnline(string url)
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out var uri))
            {
                return false;
            }

            return IsOnline(new IsOnlineParameter(uri.Host, uri.Port));
        }

        public static string IsOnlineAlternateHostList(Connection connection, List<string> hosts, PingConnectionMethod method)
        {
            var port = connection.HostPort > 0 ? connection.HostPort : ConnectionTypeManager.GetDefaultPort(connection.ConnectionType);
            return hosts.FirstOrDefault(host => IsOnline(new IsOnlineParameter(host, port)));
        }

        public static string GetHostName(string host)
        {
            try
            {
                return string.IsNullOrEmpty(host) ? host : Dns.GetHostEntry(host).HostName;
            }
            catch (SocketException)
            {
                return host;
            }
        }
    }

    public static class ProxyManager
    {
        /// <summary>
        /// The proxy of the options, when one is set.
        /// </summary>
        public static void ApplyProxy(WebRequest request)
        {
            var proxy = OptionManager.Options.DefaultProxy;
            if (proxy != null && proxy.Enabled && !string.IsNullOrEmpty(proxy.Host))
            {
                request.Proxy = new WebProxy(proxy.Host, proxy.Port);
            }
        }
    }

    public static class VpnGatewayHelper
    {
        public static void UpdateVPNExistingGateway(Connection connection, string gatewayID)
        {
            var gateway = ConnectionManager.FindConnection(gatewayID);
            if (gateway != null)
            {
                connection.RDP.GatewayHostname = gateway.Host;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The data sources of the options and the one that is open, with its settings.
    /// </summary>
    public static class DataSourceManager
    {
        private static readonly Dictionary<string, object> SessionStates = new Dictionary<string, object>();

        public static BaseConnectionDataSource DataSource { get; set; }

        private static UserSettings userSettings;

        /// <summary>
        /// The user's settings of this machine, in UserSettings.xml of the settings folder.
        /// </summary>
        public static UserSettings UserSettings
        {
            get
            {
                var fileName = System.IO.Path.Combine(OptionManager.SettingsFolder, "UserSettings.xml");
                return userSettings ?? (userSettings = System.IO.File.Exists(fileName) ? SerializationUtils.LoadObjectFromString<UserSettings>(System.IO.File.ReadAllText(fileName), true) : new UserSettings());
            }
        }

        public static void SaveUserSettings()
        {
            System.IO.Directory.CreateDirectory(OptionManager.SettingsFolder);
            System.IO.File.WriteAllText(System.IO.Path.Combine(OptionManager.SettingsFolder, "UserSettings.xml"), SerializationUtils.SaveObjectToString(UserSettings));
        }

        public static Guid DataSourceID => DataSource?.ID ?? Guid.Empty;

        public static DataSourceSettings DataSourceSettings { get; set; }

        public static BaseConnectionDataSource[] DataSources => OptionManager.Options.DataSourceList.ToArray();

        public static BaseConnectionDataSource FindDataSource(Guid id)
        {
            return DataSources.FirstOrDefault(d => d.ID == id);
        }

        public static BaseConnectionDataSource FindDataSource(string nameOrId)
        {
            return DataSources.FirstOrDefault(d => string.Equals(d.Name, nameOrId, StringComparison.OrdinalIgnoreCase) || string.Equals(d.ID.ToString(), nameOrId, StringComparison.OrdinalIgnoreCase));
        }

        public static DataSourceSettings CreateNewDataSourceSettings()
        {
            return new DataSourceSettings { DBID = Guid.NewGuid().ToString().ToUpperInvariant() };
        }

        /// <summary>
        /// Applies the data source's policies to this client; false refuses the data source.
        /// </summary>
        public static bool ApplyPolicies(DataSourceSettings settings)
        {
            return settings == null || settings.AllowAccessMacRDM;
        }

        public static void ProcesDataSourceSettingsPolicies()
        {
        }

        public static void ProcessDataSourceSystemMessage(DataSourceSettings settings, BaseConnectionDataSource dataSource)
        {
            if (!string.IsNullOrEmpty(settings?.SystemMessage))
            {
                UIService.ShowMessage(settings.SystemMessage);
            }
        }

        public static bool PromptForMasterPasswordTwoFactor()
        {
            return true;
        }

        public static bool IsDataSourceOnline(BaseConnectionDataSource dataSource)
        {
            return dataSource.PingOnline();
        }

        /// <summary>
        /// Credentials handed to the data source by a script host; this client has none.
        /// </summary>
        public static DataSourceCredential FindPowerShellCredentials(string dataSourceID)
        {
            return null;
        }

        public static void RemoveSessionState(string dataSourceID)
        {
            SessionStates.Remove(dataSourceID);
        }

        /// <summary>
        /// Brings the database of the open data source to the schema this client uses (its tables
        /// are created when missing); a database that cannot be reached is left to the security
        /// check that follows.
        /// </summary>
        public static bool UpgradeDatabase()
        {
            if (!(DataSource is DatabaseConnectionDataSource database))
            {
                return true;
            }

            try
            {
                database.UpgradeSchema();
            }
            catch (Exception ex) when (!(ex is UserCancelConnectionException))
            {
                LogManager.LogSilentError(ex);
            }

            return true;
        }
    }

    public class DataSourceCredential
    {
        public string UserName { get; set; }

        public SecureString Password { get; set; }
    }

    /// <summary>
    /// The offline copy of a data source: its settings and entries, kept encrypted in the settings
    /// folder so that the entries can be loaded without the data source.
    /// </summary>
    public static class OfflineManager
    {
        private static OfflineData current;

        public static bool IsOffline { get; private set; }

        public static OfflineMode OfflineMode => DataSourceManager.DataSourceSettings?.OfflineMode ?? OfflineMode.Disabled;

        public static bool AllowOfflineEdit => DataSourceManager.DataSourceSettings?.AllowOfflineEdit ?? false;

        public static bool HasOfflineChanges => current != null && current.Connections.Any(c => c.OfflineAction != OfflineAction.None);

        public static string OfflineFileName(BaseConnectionDataSource dataSource)
        {
            return Path.Combine(OptionManager.SettingsFolder, "Offline", dataSource.ID + ".offline");
        }

        public static bool AllowOffline(OfflineMode mode)
        {
            var settings = DataSourceManager.DataSourceSettings;
            return settings == null || settings.AllowOfflineCaching;
        }

        public static bool OfflineModeAvailable(BaseConnectionDataSource dataSource, bool prompt = false, string message = null)
        {
            return File.Exists(OfflineFileName(dataSource)) && AllowOffline(OfflineMode.ReadOnly) && (DataSourceManager.DataSourceSettings?.AllowOfflineMode ?? true);
        }

        /// <summary>
        /// Writes the settings and the entries of the data source (the virtual root first) to its
        /// offline file; a data source whose settings refuse offline caching has its copy removed.
        /// </summary>
        public static void Save(BaseConnectionDataSource dataSource)
        {
            if (dataSource == null || IsOffline)
            {
                return;
            }

            var fileName = OfflineFileName(dataSource);
            if (!AllowOffline(OfflineMode.TryOffline))
            {
                File.Delete(fileName);
                return;
            }

            var entries = new List<Connection> { RootConnectionManager.RootConnection ?? RootConnectionManager.CreateVirtualRoot() };
            entries.AddRange(ConnectionManager.Connections.Where(c => c.ID != Guid.Empty).GroupBy(c => c.ID).Select(g => g.First()));
            entries.AddRange(TemplateManager.SharedTemplates);
            var data = new OfflineData { Settings = DataSourceManager.DataSourceSettings, Connections = entries.ToArray(), Saved = DateTime.Now };
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            File.WriteAllText(fileName, EncryptionManager.EncryptBasic(SerializationUtils.SaveObjectToString(data), GetKey(dataSource)));
            current = data;
        }

        public static Connection[] PreloadConnections(BaseConnectionDataSource dataSource)
        {
            var data = Load(dataSource);
            return data?.Connections ?? new Connection[0];
        }

        public static DataSourceSettings GetDataSourceSettings(BaseConnectionDataSource dataSource)
        {
            return Load(dataSource)?.Settings;
        }

        public static void GoOffline(ConnectionEngine engine, bool notify)
        {
            GoOffline(ConnectionManager.DataSource, notify);
        }

        public static void GoOffline(BaseConnectionDataSource dataSource, bool notify)
        {
            if (Load(dataSource) == null)
            {
                return;
            }

            IsOffline = true;
            UIService.ShowMessage(string.Format("{0} is offline: its entries come from the offline copy of {1:g}.", dataSource.Name, current.Saved));
        }

        public static void GoOnline()
        {
            IsOffline = false;
        }

        public static bool LoadSecurity(BaseConnectionDataSource dataSource)
        {
            return false;
        }

        public static void Clear(BaseConnectionDataSource dataSource, bool deleteFile)
        {
            current = null;
            if (deleteFile && dataSource != null)
            {
                File.Delete(OfflineFileName(dataSource));
            }
        }

        public static void Reset(BaseConnectionDataSource dataSource)
        {
            Clear(dataSource, false);
        }

        public static List<OfflineChange> GetOfflineEdits(BaseConnectionDataSource dataSource)
        {
            var data = Load(dataSource);
            return data?.Connections.Where(c => c.OfflineAction != OfflineAction.None).Select(c => new OfflineChange { ConnectionID = c.ID, Action = c.OfflineAction, Connection = c }).ToList();
        }

        public static Connection[] GetSecureConnectionGroups()
        {
            return current?.Connections.Where(c => c.ConnectionType == ConnectionType.Group && c.SecurityGroupInherited).ToArray() ?? new Connection[0];
        }

        /// <summary>
        /// Writes back the entries changed while offline; each one saved is marked clean.
        /// </summary>
        public static void SyncOfflineChanges(List<OfflineChange> changes, bool prompt)
        {
            foreach (var change in changes)
            {
                change.Connection.OfflineAction = OfflineAction.None;
                if (change.Action == OfflineAction.Removed)
                {
                    DataSourceManager.DataSource.DeleteConnection(change.Connection);
                }
                else
                {
                    DataSourceManager.DataSource.SaveConnection(change.Connection);
                }
            }
        }

        public static void SyncWithOffline(Connection connection, BaseConnectionDataSource dataSource)
        {
            if ((current ?? Load(dataSource)) == null)
            {
                return;
            }

            current.Connections = current.Connections.Where(c => c.ID != connection.ID).Concat(new[] { connection }).ToArray();
            var fileName = OfflineFileName(dataSource);
            File.WriteAllText(fileName, EncryptionManager.EncryptBasic(SerializationUtils.SaveObjectToString(current), GetKey(dataSource)));
        }

        /// <summary>
        /// Puts a saved (or deleted) entry in the offline copy of the open data source.
        /// </summary>
        public static void Merge(Connection connection, BaseConnectionDataSource dataSource)
        {
            dataSource = dataSource ?? DataSourceManager.DataSource;
            if (connection == null || dataSource == null || (current ?? Load(dataSource)) == null)
            {
                return;
            }

            current.Connections = current.Connections.Where(c => c.ID != connection.ID).Concat(connection.IntelligentCacheAction == IntelligentCacheAction.Delete ? new Connection[0] : new[] { connection }).ToArray();
            File.WriteAllText(OfflineFileName(dataSource), EncryptionManager.EncryptBasic(SerializationUtils.SaveObjectToString(current), GetKey(dataSource)));
        }

        public static void MergeOfflineChanges()
        {
        }

        public static void ProcessOfflineData()
        {
        }

        private static OfflineData Load(BaseConnectionDataSource dataSource)
        {
            var fileName = OfflineFileName(dataSource);
            if (!File.Exists(fileName))
            {
                return null;
            }

            try
            {
                current = SerializationUtils.LoadObjectFromString<OfflineData>(EncryptionManager.DecryptBasic(File.ReadAllText(fileName), GetKey(dataSource)), true);
                foreach (var connection in current.Connections)
                {
                    connection.Initialize();
                    connection.DataSourceID = dataSource.ID;
                }

                return current;
            }
            catch (CryptographicException ex)
            {
                LogManager.LogSilentError(ex);
                return null;
            }
        }

        /// <summary>
        /// The copy is readable by the same user of the same data source.
        /// </summary>
        private static string GetKey(BaseConnectionDataSource dataSource)
        {
            return dataSource.ID + "|" + SecurityManager.CurrentWindowsUserName;
        }
    }

    [Serializable]
    public class OfflineData
    {
        public DateTime Saved { get; set; }

        public DataSourceSettings Settings { get; set; }

        public Connection[] Connections { get; set; } = new Connection[0];
    }

    /// <summary>
    /// The user of the open data source and what the user may do.
    /// </summary>
    public static class SecurityManager
    {
        public static string CurrentWindowsUserName => Environment.UserName;

        public static string CurrentLoggedUserName => SecurityDataSource?.CurrentLoggedUserName ?? CurrentWindowsUserName;

        public static SecuritySubDataSource SecurityDataSource => DataSourceManager.DataSource?.Security;

        /// <summary>
        /// The ID of the current user, the same for the same user name of a data source.
        /// </summary>
        public static Guid? UserInfoID
        {
            get
            {
                using (var md5 = MD5.Create())
                {
                    return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes((CurrentLoggedUserName ?? string.Empty).ToLowerInvariant())));
                }
            }
        }

        public static bool IsAdministrator => SecurityDataSource?.IsSystemAdministrator ?? true;

        /// <summary>
        /// Whether the user may export entries: an administrator always, another user unless the
        /// data source's settings forbid it.
        /// </summary>
        public static bool CanExport => IsAdministrator || !PolicyManager.Policy.DisableExport;

        /// <summary>
        /// The data source's settings forbid showing passwords.
        /// </summary>
        public static bool RevealPasswordDisabled => PolicyManager.Policy.DisablePasswordReveal;

        public static bool AllowRevealPassword(Connection connection, bool showMessage)
        {
            return IsAdministrator || connection == null || !ConnectionStatusManager.IsLocked(connection, CurrentLoggedUserName, false);
        }

        /// <summary>
        /// Whether the user may add entries in the folder: an administrator always, another user
        /// in a folder whose folder entry (if any) is open to the user.
        /// </summary>
        public static CanSaveResult CanAddInGroup(string group)
        {
            if (IsAdministrator)
            {
                return new CanSaveResult { Result = true };
            }

            var folder = ConnectionManager.Connections.FirstOrDefault(c => ConnectionDefinitionManager.IsGroupType(c) && string.Equals(GroupConnectionTypeManager.GetGroupPath(c), group, StringComparison.OrdinalIgnoreCase));
            var groups = GetUserGroupInfos(UserInfoID ?? Guid.Empty, true);
            return folder == null || HasAccess(folder.SecurityGroup, groups)
                ? new CanSaveResult { Result = true }
                : new CanSaveResult { Result = false, Name = group };
        }

        public static string GetSecurityGroupName(string securityGroup, GroupInfoEntity[] groups)
        {
            return (groups ?? new GroupInfoEntity[0]).FirstOrDefault(g => string.Equals(g.ID, securityGroup, StringComparison.OrdinalIgnoreCase))?.Name ?? string.Empty;
        }

        /// <summary>
        /// The security settings of the current user.
        /// </summary>
        public static CustomSecurity CustomSecurity { get; set; } = new CustomSecurity();

        public static bool UserAlreadyLostAccess { get; set; }

        public static string ConnectionUnsafePassword => DataSourceManager.DataSourceSettings?.ConnectionUnsafePassword;

        /// <summary>
        /// Whether the current user may change the entry (an administrator, or an entry not
        /// locked by someone else).
        /// </summary>
        public static bool EnableEdit(Connection connection)
        {
            return IsAdministrator || connection == null || !ConnectionStatusManager.IsLocked(connection, CurrentLoggedUserName, false);
        }

        /// <summary>
        /// Checks the user against the data source: a database must open with the credentials
        /// given; the source then authenticates its user.
        /// </summary>
        public static bool LoadSecurity(BaseConnectionDataSource dataSource)
        {
            if (dataSource is DatabaseConnectionDataSource database)
            {
                var error = database.TestConnection();
                if (!string.IsNullOrEmpty(error))
                {
                    LogManager.LogError(error);
                    return false;
                }
            }

            return dataSource.Authenticate();
        }

        public static void ResetUserSecurityContextAndCaches()
        {
            UserAlreadyLostAccess = false;
        }

        public static void ApplyDataSourceSettings()
        {
        }

        public static UserEntity GetCurrentLoggedInUser()
        {
            var user = SecurityDataSource?.GetCurrentUser() ?? new UserEntity { Name = CurrentLoggedUserName, IsAdministrator = true, HasAccess = true };
            user.ID = UserInfoID ?? Guid.Empty;
            return user;
        }

        public static bool UserHasAccess(UserEntity user, UserHasAccessMode mode)
        {
            return user != null && (user.HasAccess || user.IsAdministrator);
        }

        public static Guid[] GetUserGroupInfos(Guid userID, bool includeRoles)
        {
            return new Guid[0];
        }

        /// <summary>
        /// An entry without a security group is open to everyone; one with a group only to its
        /// members.
        /// </summary>
        public static bool HasAccess(string securityGroup, Guid[] groups)
        {
            return string.IsNullOrEmpty(securityGroup) || (groups ?? new Guid[0]).Contains(securityGroup.ToGuid());
        }
    }

    /// <summary>
    /// The security settings of a user (offline use among them).
    /// </summary>
    [Serializable]
    public class CustomSecurity
    {
        public OfflineMode OfflineMode { get; set; } = OfflineMode.ReadWrite;
    }

    public static class GroupInfoManager
    {
        /// <summary>
        /// The security groups of the data source (none where the source has no security).
        /// </summary>
        public static GroupInfoEntity[] GetAllGroupInfos()
        {
            return DataSourceManager.DataSource?.Security?.GetGroupInfos() ?? new GroupInfoEntity[0];
        }

        public static Guid[] GetOfflineUserGroupInfos()
        {
            return new Guid[0];
        }
    }

    public static class SecurityRoleManager
    {
        /// <summary>
        /// Drops the entries the current user may not see.
        /// </summary>
        public static Connection[] FilterSecurity(Connection[] connections)
        {
            if (connections == null || SecurityManager.IsAdministrator)
            {
                return connections;
            }

            var groups = SecurityManager.GetUserGroupInfos(SecurityManager.UserInfoID ?? Guid.Empty, true);
            return connections.Where(c => SecurityManager.HasAccess(c.SecurityGroup, groups)).ToArray();
        }
    }

    /// <summary>
    /// The encryption of entries (the one the data source's settings name).
    /// </summary>
    public static class SecurityProviderManager
    {
        private static ISecurityProvider provider;

        public static ISecurityProvider Provider => provider ?? (provider = new DefaultSecurityProvider());

        public static void Clear()
        {
            provider = null;
        }
    }

    /// <summary>
    /// The default security provider: an entry's XML is encrypted (AES-256) under a key made from
    /// the entry's ID, and marked so that a stored text is recognised as encrypted.
    /// </summary>
    public class DefaultSecurityProvider : ISecurityProvider
    {
        public const string Marker = "RDMSP1:";

        public string Name => "Default";

        public bool Initialize(BaseConnectionDataSource dataSource, string settings)
        {
            return true;
        }

        public string Encrypt(IConnectionDataSource dataSource, Connection connection)
        {
            return connection == null ? null : Marker + EncryptionManager.EncryptBasic(connection.ToXml(), GetKey(connection.ID));
        }

        public string Decrypt(IConnectionDataSource dataSource, Guid connectionID, string data)
        {
            if (string.IsNullOrEmpty(data) || !data.StartsWith(Marker, StringComparison.Ordinal))
            {
                return data;
            }

            return EncryptionManager.DecryptBasic(data.Substring(Marker.Length), GetKey(connectionID));
        }

        private static string GetKey(Guid connectionID)
        {
            return "Entry-" + connectionID.ToString().ToUpperInvariant();
        }
    }

    /// <summary>
    /// The vaults (repositories) of the open data source; a source without them has one.
    /// </summary>
    public static class RepositoryManager
    {
        public static readonly Guid GlobalRepositoryID = new Guid("A27F2A07-5B0D-4A7B-9E4B-1B3C3E0C1A01");

        public static string RepositoryID => DataSourceManager.DataSource?.RepositoryID ?? string.Empty;

        public static RepositoryEntity[] Repositories { get; private set; } = new RepositoryEntity[0];

        public static event EventHandler RepositoryChanged;

        /// <summary>
        /// Set to stay offline once the data source did not answer.
        /// </summary>
        public static bool KeepOfflineMode { get; set; }

        public static void Refresh(bool force)
        {
            var security = DataSourceManager.DataSource?.Security;
            Repositories = security != null && security.IsRepositorySupported
                ? new[] { security.GetRepository(RepositoryID) }.Where(r => r != null).ToArray()
                : new RepositoryEntity[0];
        }

        public static bool HasAccessToRepository(string repositoryID)
        {
            var security = DataSourceManager.DataSource?.Security;
            return security == null || !security.IsRepositorySupported || Repositories.Any(r => string.Equals(r.ID, repositoryID, StringComparison.OrdinalIgnoreCase));
        }

        public static bool IsCurrentRepository(Guid dataSourceID, string repositoryID)
        {
            return dataSourceID == DataSourceManager.DataSourceID && (string.IsNullOrEmpty(repositoryID) || string.Equals(repositoryID, RepositoryID, StringComparison.OrdinalIgnoreCase) || repositoryID.ToGuid() == ConnectionDefinitionManager.DefaultRepositoryID);
        }

        public static void InvokeRepositoryChanged(object sender)
        {
            RepositoryChanged?.Invoke(sender, EventArgs.Empty);
        }

        public static void CheckRootMasterPassword(BaseConnectionDataSource dataSource)
        {
        }
    }

    public static class ConnectionDefinitionManager
    {
        public static readonly Guid DefaultRepositoryID = new Guid("00000000-0000-0000-0000-000000000000");

        public static bool IsGroupType(Connection connection, bool includeVirtual = true)
        {
            return connection.ConnectionType == ConnectionType.Group || (includeVirtual && connection.ConnectionType == ConnectionType.VirtualGroup);
        }

        public static bool IsCredentialType(Connection connection, bool includeAll = true)
        {
            return connection.ConnectionType == ConnectionType.Credential || connection.ConnectionType == ConnectionType.CredentialEntryDependant;
        }

        public static bool IsDataEntryType(Connection connection, bool includeAll)
        {
            return connection.ConnectionType == ConnectionType.DataEntry || connection.ConnectionType == ConnectionType.SecureNote;
        }

        public static bool IsDocumentType(Connection connection, bool includeAll)
        {
            return connection.ConnectionType == ConnectionType.Document;
        }

        public static bool IsContactType(Connection connection, bool includeAll)
        {
            return connection.ConnectionType == ConnectionType.Contact;
        }

        public static bool IsSessionScriptToolType(Connection connection, bool includeAll)
        {
            return connection.ConnectionType == ConnectionType.SessionTool || connection.ConnectionType == ConnectionType.Macro;
        }

        public static bool IsSessionType(Connection connection, bool includeAll)
        {
            return !IsGroupType(connection, true) && !IsCredentialType(connection, true) && !IsDataEntryType(connection, true) && !IsDocumentType(connection, true) && !IsContactType(connection, true) && !IsSessionScriptToolType(connection, true) && connection.ConnectionType != ConnectionType.RootDevice && connection.ConnectionType != ConnectionType.Legacy;
        }
    }

    /// <summary>
    /// The licence of the client. Without a registered serial the client runs as a trial of 30
    /// days from the creation of its options; a serial is only taken once it has been validated,
    /// and this client has no way to validate one, so it keeps the trial (and the editions that
    /// need a licence stay closed).
    /// </summary>
    public static class RegistrationManager
    {
        public const int TrialDays = 30;

        public static string Serial { get; private set; } = string.Empty;

        public static string EnterpriseLabel => "Enterprise";

        public static bool IsTrial => string.IsNullOrEmpty(Serial);

        public static int TrialRemainingDays => TrialDays - (int)(DateTime.Now - OptionManager.Options.CreationDate).TotalDays;

        public static bool IsTrialExpired => IsTrial && TrialRemainingDays < 0;

        public static bool IsEnterpriseEdition => !IsTrial && IsValidLicense(Serial);

        public static bool IsRegisteredJump => false;

        public static DateTime? UpgradeExpiration => null;

        /// <summary>
        /// This build is a released one, not a beta.
        /// </summary>
        public static bool IsBeta => false;

        /// <summary>
        /// Updates are free within the licence's upgrade period; without a validated licence
        /// (a trial) there is none.
        /// </summary>
        public static bool CanUpdate()
        {
            return IsEnterpriseEdition && (UpgradeExpiration == null || UpgradeExpiration.Value >= DateTime.Today);
        }

        public static string GetExpirationLabel()
        {
            return GetExpirationLabel(UpgradeExpiration, false);
        }

        public static string GetExpirationLabel(DateTime? date, bool isSubscription)
        {
            return date.HasValue ? date.Value.ToShortDateString() : IsTrial ? string.Format("trial, {0} days left", TrialRemainingDays) : string.Empty;
        }

        public static bool IsValidLicense(string serial)
        {
            return false;
        }

        public static RegistrationError TrySetSerial(string serial, bool force = false)
        {
            if (!IsValidLicense(serial))
            {
                return IsTrialExpired ? RegistrationError.ExpiredTrial : RegistrationError.InvalidSerial;
            }

            Serial = serial;
            return RegistrationError.None;
        }

        public static void TrySetSerialFromUser(BaseConnectionDataSource dataSource)
        {
        }

        public static DateTime? GetExpirationDateFromSerial(string serial, bool isMachine = false)
        {
            return null;
        }

        public static bool ShowFeatureNotSupported(string message)
        {
            UIService.ShowWarningMessage(message);
            return false;
        }
    }

    public static class DataSourceAuthenticationManager
    {
        public static void Logoff(BaseConnectionDataSource dataSource)
        {
            dataSource.IsLogged = false;
        }
    }

    public static class RDMSManager
    {
        /// <summary>
        /// A server data source needs a server of a known version; any other source passes.
        /// </summary>
        public static bool CheckServerVersion(RDMSConnectionDataSource dataSource)
        {
            if (dataSource == null)
            {
                return true;
            }

            if (dataSource.ServerInfo == null || dataSource.ServerInfo.Failed)
            {
                UIService.ShowErrorMessage("The server " + dataSource.Url + " does not answer.");
                return false;
            }

            return true;
        }
    }

    public static class LogConverterHelper
    {
        public static ConnectionLogEntity[] ToConnectionLogEntities(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(row => new ConnectionLogEntity
            {
                ID = DataRowHelper.GetGuidField(row, "ID") ?? Guid.Empty,
                ConnectionID = DataRowHelper.GetGuidField(row, "ConnectionID"),
                ConnectionName = DataRowHelper.GetStringField(row, "ConnectionName"),
                ConnectionTypeName = DataRowHelper.GetStringField(row, "ConnectionTypeName"),
                GroupName = DataRowHelper.GetStringField(row, "GroupName"),
                Username = DataRowHelper.GetStringField(row, "Username"),
                LoggedUserName = DataRowHelper.GetStringField(row, "LoggedUserName"),
                MachineName = DataRowHelper.GetStringField(row, "MachineName"),
                Message = DataRowHelper.GetStringField(row, "Message"),
                MessageType = DataRowHelper.GetIntField(row, "MessageType", 0),
                StartDateTime = DataRowHelper.GetDateTimeField(row, "StartDateTime"),
                EndDateTime = DataRowHelper.GetDateTimeField(row, "EndDateTime"),
                Status = DataRowHelper.GetStringField(row, "Status"),
                Comment = DataRowHelper.GetStringField(row, "Comment"),
                Prompt = DataRowHelper.GetStringField(row, "Prompt"),
                ClosePrompt = DataRowHelper.GetStringField(row, "ClosePrompt"),
                TicketNumber = DataRowHelper.GetStringField(row, "TicketNumber"),
            }).OrderBy(e => e.StartDateTime).ToArray();
        }

        public static ConnectionHistoryEntity[] ToConnectionHistoryEntities(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(row => new ConnectionHistoryEntity
            {
                ID = DataRowHelper.GetIntField(row, "ID", 0),
                Username = DataRowHelper.GetStringField(row, "Username"),
                MachineName = DataRowHelper.GetStringField(row, "MachineName"),
                DateTime = DataRowHelper.GetDateTimeField(row, "DateTime") ?? DataRowHelper.GetDateTimeField(row, "LastModificationDateTime"),
                ConnectionName = DataRowHelper.GetStringField(row, "ConnectionName"),
                ConnectionTypeName = DataRowHelper.GetStringField(row, "ConnectionTypeName"),
                HasHistory = DataRowHelper.GetIntField(row, "HasHistory", 0) == 1,
            }).ToArray();
        }

        public static ConnectionLastUsageEntity[] ToConnectionLastUsageEntities(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(row => new ConnectionLastUsageEntity
            {
                ConnectionID = DataRowHelper.GetGuidField(row, "ConnectionID") ?? Guid.Empty,
                StartDateTime = DataRowHelper.GetDateTimeField(row, "StartDateTime"),
                Username = DataRowHelper.GetStringField(row, "Username"),
            }).ToArray();
        }
    }

    public static class RDMOBusinessHelper
    {
        /// <summary>
        /// The readable metadata of an entry as the server stores it beside the encrypted data.
        /// </summary>
        public static string GetMetaDataString(Connection connection)
        {
            return SerializationUtils.SaveObjectToString(connection.ToMetaDataEntity());
        }
    }
}

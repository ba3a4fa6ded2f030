using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Security;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// A place where entries are kept (a database, a file, a server). Its settings are serialized
    /// with the options; the sub data sources (security, logs, states, attachments...) are created
    /// on first use and know it as their Parent.
    /// </summary>
    [Serializable]
    public abstract class BaseConnectionDataSource : IConnectionDataSource
    {
        public static readonly byte[] MinVersion = new byte[8];
        public static readonly byte[] MaxVersion = Enumerable.Repeat((byte)0xFF, 8).ToArray();

        private SecuritySubDataSource security;
        private LogSubDataSource log;
        private StateSubDataSource state;
        private AttachmentSubDataSource attachment;
        private InformationSubDataSource information;
        private HandbookSubDataSource handbook;
        private TodoSubDataSource todo;
        private readonly List<Connection> workingCache = new List<Connection>();

        protected BaseConnectionDataSource()
        {
            ID = Guid.NewGuid();
            RepositoryID = string.Empty;
            ConnectionCacheVersion = MinVersion;
            ConnectionPassword = StringUtils.EmptySecureString;
            ConnectionUserName = string.Empty;
            ConnectionDomain = string.Empty;
            ConnectionCacheID = string.Empty;
            OfflineEngine = new BaseOfflineEngine();
        }

        #region Settings (serialized)

        public Guid ID { get; set; }

        public string Name { get; set; }

        [DefaultValue("")]
        public string RepositoryID { get; set; }

        [DefaultValue(false)]
        public bool AlwaysAskForPassword { get; set; }

        [DefaultValue(false)]
        public bool AutoGoOffline { get; set; }

        [DefaultValue(false)]
        public bool PromptForOfflineMode { get; set; }

        [DefaultValue(PingOnlineMethod.Default)]
        public PingOnlineMethod PingOnlineMethod { get; set; }

        [DefaultValue(SessionCachingType.None)]
        public SessionCachingType SessionCachingType { get; set; }

        [DefaultValue(OfflineMode.Disabled)]
        public OfflineMode OfflineMode { get; set; }

        public string PrivateVaultConnectionType { get; set; }

        [DefaultValue(false)]
        public bool UserNameEditable { get; set; }

        [DefaultValue(0)]
        public int AutoRefreshInterval { get; set; }

        public TwoFactorInfo TwoFactorInfo { get; set; }

        public virtual bool ShouldSerializeTwoFactorInfo()
        {
            return TwoFactorInfo != null;
        }

        #endregion

        #region Session state (not serialized)

        [XmlIgnore]
        public SecureString ConnectionPassword { get; set; }

        [XmlIgnore]
        public string ConnectionUserName { get; set; }

        [XmlIgnore]
        public string ConnectionDomain { get; set; }

        [XmlIgnore]
        public string ConnectionCacheID { get; set; }

        [XmlIgnore]
        public byte[] ConnectionCacheVersion { get; set; }

        [XmlIgnore]
        public bool IsLogged { get; set; }

        [XmlIgnore]
        public bool UserCancelled { get; set; }

        [XmlIgnore]
        public bool IsOfflineCacheDirty { get; set; }

        [XmlIgnore]
        public bool HasVerifiedPromptForOfflineMode { get; set; }

        [XmlIgnore]
        public bool IsGoingOnline { get; set; }

        [XmlIgnore]
        public bool HasPromptedForMasterKey { get; set; }

        [XmlIgnore]
        public bool IsInBatch { get; set; }

        [XmlIgnore]
        public BaseOfflineEngine OfflineEngine { get; set; }

        #endregion

        #region Kind of data source

        public abstract DataSourceType DataSourceType { get; }

        public virtual DataSourceCategory DataSourceCategory => DataSourceCategory.Local;

        public virtual DataSourceCategoryDetail DataSourceCategoryDetail => DataSourceCategoryDetail.Local;

        public virtual DataSourceUsage DataSourceUsage => DataSourceUsage.General;

        public virtual ServerType ServerType => ServerType.SQLite;

        public virtual string TypeName => DataSourceType.ToString();

        public virtual string SvgName => string.Empty;

        public virtual string Description => Name;

        public virtual string DBID => ID.ToString();

        public virtual string ConnectionString => string.Empty;

        public virtual global::Core.Graphics.IImage DashboardImageLarge => null;

        public virtual global::Core.Graphics.IImage ImageLarge => null;

        public virtual global::Core.Graphics.IImage ImageSmall => null;

        /// <summary>
        /// The time of the data source (this machine's for sources without a server clock).
        /// </summary>
        public virtual DateTime CurrentUtcTime => DateTime.UtcNow;

        public virtual string GetErrorMessageInformation()
        {
            return TypeName;
        }

        public virtual bool IsAdvancedDataSource => false;

        public virtual bool IsEnterpriseDataSource => false;

        public virtual bool IsExpired => false;

        public virtual bool IsSystemAdministrator => false;

        public virtual bool IsTwoFactorLocked => false;

        /// <summary>
        /// Asks for the data source's second factor (TwoFactorInfo).
        /// </summary>
        public virtual bool UnlockTwoFactor(bool silent)
        {
            return Managers.TwoFactorManager.ValidateDataSourceMode(TwoFactorInfo, this);
        }

        /// <summary>
        /// The legacy lock info of the options (a hash of the application password).
        /// </summary>
        public string VersionStamp { get; set; }

        public bool ProtectWithFingerprint { get; set; }

        public string Yubikey { get; set; }

        public string GoogleAuthenticator { get; set; }

        public string Duo { get; set; }

        public virtual bool IsDisableSqlUserManagementSupported => false;

        public virtual bool IsDuplicateFolderRemovalSupported => false;

        public virtual bool IsOriginalRepositoryIDSupported => false;

        public virtual bool IsAutoRefreshSupported => false;

        public virtual bool MasterPasswordEnabled => false;

        public virtual bool SupportMasterKey => false;

        public virtual int MaxUpgradeRetry => 0;

        public virtual bool AllowDataSourceSettingsHistory => false;

        public virtual bool AttachmentHistorySupported => false;

        public virtual bool SupportDataSourceInfoHtml => false;

        public virtual bool SupportDatabaseDiagnostic => false;

        public virtual bool SupportIntelligentCaching => false;

        public virtual bool SupportLastUsageLogs => false;

        public virtual bool SupportLogOff => false;

        public virtual bool SupportMultiVaultSearch => false;

        public virtual bool SupportOfflineMode => false;

        public virtual bool SupportPingOnline => false;

        public virtual bool SupportUserTimeBasedAccess => false;

        /// <summary>
        /// Incremental loads by version: only sources that support them and whose session caching
        /// keeps the server's versions.
        /// </summary>
        public virtual bool CachingEnabled => SupportIntelligentCaching && SessionCachingType == SessionCachingType.ServerSession;

        #endregion

        #region Sub data sources

        [XmlIgnore]
        public SecuritySubDataSource Security => security ?? (security = Attach(CreateSecuritySubDataSource()));

        [XmlIgnore]
        public LogSubDataSource Log => log ?? (log = Attach(CreateLogSubDataSource()));

        [XmlIgnore]
        public StateSubDataSource State => state ?? (state = Attach(CreateStateSubDataSource()));

        [XmlIgnore]
        public AttachmentSubDataSource Attachment => attachment ?? (attachment = Attach(CreateAttachmentSubDataSource()));

        [XmlIgnore]
        public InformationSubDataSource Information => information ?? (information = Attach(CreateInformationSubDataSource()));

        [XmlIgnore]
        public HandbookSubDataSource Handbook => handbook ?? (handbook = Attach(CreateHandbookSubDataSource()));

        [XmlIgnore]
        public TodoSubDataSource Todo => todo ?? (todo = Attach(CreateTodoSubDataSource()));

        protected virtual SecuritySubDataSource CreateSecuritySubDataSource() => new SecuritySubDataSource();

        protected virtual LogSubDataSource CreateLogSubDataSource() => new LogSubDataSource();

        protected virtual StateSubDataSource CreateStateSubDataSource() => new StateSubDataSource();

        protected virtual AttachmentSubDataSource CreateAttachmentSubDataSource() => new AttachmentSubDataSource();

        protected virtual InformationSubDataSource CreateInformationSubDataSource() => new InformationSubDataSource();

        protected virtual HandbookSubDataSource CreateHandbookSubDataSource() => new HandbookSubDataSource();

        protected virtual TodoSubDataSource CreateTodoSubDataSource() => new TodoSubDataSource();

        private T Attach<T>(T subDataSource) where T : SubDataSource
        {
            if (subDataSource != null)
            {
                subDataSource.Parent = this;
            }

            return subDataSource;
        }

        /// <summary>
        /// The security provider is kept by SecurityProviderManager; the source only hands it on.
        /// </summary>
        [XmlIgnore]
        public virtual ISecurityProvider SecurityProvider => SecurityProviderManager.Provider;

        public void ClearSecurityProvider()
        {
            security = null;
        }

        #endregion

        #region Entries

        public abstract Connection[] GetConnections();

        /// <summary>
        /// The entries visible in a session of this source; a search runs on them.
        /// </summary>
        public virtual Connection[] GetConnections(Session session, bool includeSubConnections)
        {
            if (ReferenceEquals(session, RootSession) && workingCache.Count > 0)
            {
                return workingCache.ToArray();
            }

            return GetConnections() ?? new Connection[0];
        }

        [XmlIgnore]
        public Session RootSession { get; } = new Session();

        public virtual Connection[] GetConnectionsWithMultiVaultFilter(Guid[] vaultIDs, MultiVaultSearchItemParameters searchParameters)
        {
            return new Connection[0];
        }

        public virtual ConnectionType[] GetConnectionTypes(Guid[] vaultIDs)
        {
            return new ConnectionType[0];
        }

        public virtual Connection[] GetSecureConnectionGroups()
        {
            return workingCache.Where(c => c.ConnectionType == ConnectionType.Group && c.SecurityGroupInherited).ToArray();
        }

        public abstract bool? SaveConnection(Connection connection);

        public virtual bool SaveConnections(Connection[] connections)
        {
            return connections.All(c => SaveConnection(c) != null);
        }

        public virtual bool ReSaveConnections(Connection[] connections, DataSourceSettings dataSourceSettings)
        {
            return SaveConnections(connections);
        }

        public virtual bool DeleteConnection(Connection connection)
        {
            return false;
        }

        public virtual Connection[] BeforeImportFromFile(Connection[] connections)
        {
            return connections;
        }

        /// <summary>
        /// Many entries are saved one after another (an import); EndBatch ends it.
        /// </summary>
        public virtual void BeginBatch()
        {
        }

        public virtual void EndBatch()
        {
        }

        /// <summary>
        /// The entries of the current load, kept here so that a reload or a merge works on them.
        /// </summary>
        public void SetWorkingCache(IEnumerable<Connection> connections)
        {
            workingCache.Clear();
            workingCache.AddRange(connections.Where(c => c != null));
        }

        public void MergeConnection(Connection connection)
        {
            if (connection == null)
            {
                return;
            }

            workingCache.RemoveAll(c => c.ID == connection.ID);
            if (connection.IntelligentCacheAction != IntelligentCacheAction.Delete)
            {
                workingCache.Add(connection);
            }
        }

        public void RemoveRange(IEnumerable<Connection> connections)
        {
            foreach (var connection in connections.ToArray())
            {
                workingCache.Remove(connection);
            }
        }

        #endregion

        #region Settings of the data source

        public virtual DataSourceSettings GetDataSourceSettings()
        {
            return DataSourceManager.CreateNewDataSourceSettings();
        }

        public virtual void SaveDataSourceSettings(DataSourceSettings dataSourceSettings)
        {
        }

        public virtual DataSourceSettingHistoryEntity[] GetDataSourceSettingHistories()
        {
            return new DataSourceSettingHistoryEntity[0];
        }

        public virtual string GetDataSourceSettingHistoryData(int historyId)
        {
            return string.Empty;
        }

        public virtual string GetUserRoamingSettings(UserRoamingSettingType settingType, string cacheId)
        {
            return null;
        }

        public virtual void SaveConnectionOverrides(string content)
        {
        }

        public virtual byte[][] GetServerVersions()
        {
            return null;
        }

        public virtual DataTable GetDiagnosticDataRAW()
        {
            return null;
        }

        protected virtual BaseResultEntity SaveLicense(DataSourceLicense[] licenses)
        {
            return new SaveInfoEntity(SaveResult.Error);
        }

        #endregion

        #region Session with the source

        /// <summary>
        /// Called before the first load; false stops the load.
        /// </summary>
        public virtual bool Initialize()
        {
            UserCancelled = false;
            return true;
        }

        public virtual bool Authenticate()
        {
            return true;
        }

        public virtual bool PingOnline()
        {
            return true;
        }

        public virtual void Logoff(bool resetCredentials = true)
        {
            IsLogged = false;
            if (resetCredentials)
            {
                ResetCredentialCache();
            }
        }

        public virtual void ResetCredentialCache()
        {
            ConnectionPassword = StringUtils.EmptySecureString;
            ConnectionUserName = string.Empty;
            ConnectionDomain = string.Empty;
            ConnectionCacheID = string.Empty;
        }

        public virtual void ClearCredentials()
        {
            ResetCredentialCache();
        }

        public virtual void DisableDataSourcePassword()
        {
            ConnectionPassword = StringUtils.EmptySecureString;
        }

        public virtual void ResetConnectionCache()
        {
            ConnectionCacheVersion = MinVersion;
            ConnectionCacheID = string.Empty;
            workingCache.Clear();
        }

        public virtual bool HasSessionChanged()
        {
            return VersionEqual(MinVersion);
        }

        public virtual bool HasSecurityChanged()
        {
            return false;
        }

        public virtual bool HasConnectionOverridesChanged()
        {
            return false;
        }

        public virtual List<string> GetOfflineValues()
        {
            return new List<string>();
        }

        public virtual void SetOfflineValues(List<string> values)
        {
        }

        public bool VersionEqual(byte[] version)
        {
            return ByteArrayComparer.CompareArray(ConnectionCacheVersion, version) == 0;
        }

        #endregion

        #region Copy and compare

        /// <summary>
        /// Copies this source's settings onto dataSource (the base fields; the derived sources add
        /// their own).
        /// </summary>
        public virtual void Assign(BaseConnectionDataSource dataSource)
        {
            if (dataSource == null)
            {
                return;
            }

            dataSource.ID = ID;
            dataSource.Name = Name;
            dataSource.RepositoryID = RepositoryID;
            dataSource.AutoGoOffline = AutoGoOffline;
            dataSource.PromptForOfflineMode = PromptForOfflineMode;
            dataSource.PingOnlineMethod = PingOnlineMethod;
            dataSource.SessionCachingType = SessionCachingType;
            dataSource.OfflineMode = OfflineMode;
            dataSource.AutoRefreshInterval = AutoRefreshInterval;
        }

        public virtual void OfflineCacheDirty(BaseConnectionDataSource original)
        {
            IsOfflineCacheDirty = original == null || original.DataSourceType != DataSourceType || OriginalCompare(original.Name, Name);
        }

        /// <summary>
        /// True when the two values differ.
        /// </summary>
        public static bool OriginalCompare(string original, string value)
        {
            return !string.Equals(original ?? string.Empty, value ?? string.Empty, StringComparison.Ordinal);
        }

        public static bool OriginalCompare(SecureString original, SecureString value)
        {
            return OriginalCompare(original.FromSecureString(), value.FromSecureString());
        }

        public override string ToString()
        {
            return Name;
        }

        #endregion
    }

    /// <summary>
    /// What an offline copy of a data source remembers about the user and the cache.
    /// </summary>
    public class BaseOfflineEngine
    {
        /// <summary>
        /// The user of the offline copy, with the security kept for offline use.
        /// </summary>
        public OfflineUser User { get; set; }

        public string OfflineHash { get; set; }

        public string OfflineUserName { get; set; }

        public Guid CacheID { get; set; }

        public byte[] Version { get; set; } = BaseConnectionDataSource.MinVersion;

        public DateTime? Expiration { get; set; }

        public bool IsExpired => Expiration.HasValue && Expiration.Value < DateTime.Now;
    }
}

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class OfflineUser
    {
        public string Name { get; set; }

        public OfflineUserSecurity UserSecurity { get; set; }
    }

    public class OfflineUserSecurity
    {
        /// <summary>
        /// The user's security settings (CustomSecurity) as XML.
        /// </summary>
        public string CustomSecurity { get; set; }
    }
}

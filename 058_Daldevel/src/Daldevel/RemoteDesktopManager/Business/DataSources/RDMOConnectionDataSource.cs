/*
 * Connects the application to a data source hosted behind a cloud web API. It signs in, fetches
 * settings and connection entries, decrypts and deserializes those entries into Connection
 * objects, and writes changes back. Login builds the CloudClient on first use and tries an
 * application password, then a stored refresh token, then interactive sign-in. Most other server
 * calls go through HandleWebException, which signs in again once after an HTTP 401 and retries the
 * call. GetDataSourceSettings may receive the connection list along with the settings and parks it
 * in a field for the next GetConnections, which then skips its own request. Cache ID and version
 * values kept on the instance let HasSecurityChanged and HasSessionChanged detect server-side
 * changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using AppKit;
using CoreGraphics;
using Daldevel.Cloud.ApiWrapper;
using Daldevel.Cryptography;
using Daldevel.DatabaseUpgrade;
using Daldevel.IdentityModel;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Business.WebAuthentication;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.RDMOProxy;
using Daldevel.Resources;
using Daldevel.Utils;
using Daldevel.Utils.Mac;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// The class is persisted with XmlSerializer through a pregenerated serializer assembly.
    /// Members marked XmlIgnore (the decrypted application password, the live client and the last
    /// login result) are runtime-only and are rebuilt after loading.
    /// </summary>
    [XmlSerializerAssemblyAttribute( "Services.XmlSerializers" )]
    [Serializable]
    public class RDMOConnectionDataSource : BaseConnectionDataSource, ICloudDataSource
    {
        /// <summary>
        /// Latest session version reported by the server. HasSecurityChanged or HasSessionChanged
        /// fills it, and HasSessionChanged compares it. Null or eight zero bytes means it is not
        /// yet known.
        /// </summary>
        private byte[] currentMaxVersion = null;
        /// <summary>
        /// Connections that GetDataSourceSettings received together with the settings.
        /// GetConnections uses them once and then sets this back to null, so later calls fetch from
        /// the server.
        /// </summary>
        private RDMOConnectionInfo[] dataSourceSettingsConnectionData = null;
        /// <summary>
        /// Backing value for Server. When it is null or empty, Server returns DEFAULT_SERVER
        /// instead.
        /// </summary>
        private string server = null;

        /// <summary>
        /// Web client for the cloud API whose requests also pick up the application's proxy
        /// configuration.
        /// </summary>
        public class CloudClient : CloudWebClient
        {
            public CloudClient( string baseAddress, DaldevelAuthenticationContext authenticationContext )
                : base( baseAddress, authenticationContext )
            {
            }

            /// <summary>
            /// The base headers are set first, and then ProxyManager applies the configured proxy
            /// to the same request object.
            /// </summary>
            protected override void SetRequestHeaders( HttpWebRequest webRequest )
            {
                base.SetRequestHeaders( webRequest );

                ProxyManager.ApplyProxy( webRequest );
            }
        }

        /// <summary>
        /// Working record for one connection during loading. The server entry goes into
        /// ConnectionInfo, and Connection is filled once that entry's data has been decrypted and
        /// deserialized.
        /// </summary>
        private class DataEntity
        {
            /// <summary>
            /// GetConnections calls this after loading to drop the references to the server entry
            /// and the built connection.
            /// </summary>
            public void Clear()
            {
                this.Data = String.Empty;
                this.ConnectionInfo = null;
                this.Connection = null;
            }

            /// <summary>
            /// Only Clear assigns this, so while loading it is null or empty, and
            /// LogConnectionCacheInformation falls back to ConnectionInfo.Data.
            /// </summary>
            public string Data
            {
                get;
                private set;
            }

            public ConnectionInfoEntity ConnectionInfo
            {
                get;
                set;
            }

            public Connection Connection
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Server returns this whenever no server has been set.
        /// </summary>
        public const string DEFAULT_SERVER = "https://cloud.example";
        /// <summary>
        /// Login appends this to Server to form the client's base address.
        /// </summary>
        private const string _CLOUD_API = "/api/";

        /// <summary>
        /// GetOfflineValues writes these keys and SetOfflineValues reads them. A key's presence in
        /// the list means the matching server-granted permission is on.
        /// </summary>
        private const string _DATA_SOURCE_ALLOW_ATTACHMENTS = "DataSourceAllowAttachments";
        private const string _DATA_SOURCE_ALLOW_CONNECTION_LOGS = "DataSourceAllowConnectionLogs";
        private const string _DATA_SOURCE_ALLOW_SHARING = "DataSourceAllowSharing";

        public RDMOConnectionDataSource()
        {
        }

        /// <summary>
        /// Plain-text view over SafeApplicationPassword. When application-password encryption is
        /// enabled and encryption info exists, the stored form is encrypted with the master key;
        /// otherwise it is the UTF-8 bytes in Base64. The getter and the setter make the same
        /// option test, so the stored form has to match the current mode. RekeyApplicationPassword
        /// re-encodes it when keys change.
        /// </summary>
        [XmlIgnore]
        public string ApplicationPassword
        {
            get
            {
                // Nothing is stored, so the getter returns empty without trying to decrypt or
                // decode.
                if ( string.IsNullOrEmpty( this.SafeApplicationPassword ) )
                {
                    return string.Empty;
                }

                string value = string.Empty;

                if ( OptionManager.Options.ApplicationPasswordEncrypt && OptionManager.Options.EncryptionInfo != null )
                {
                    try
                    {
                        value = Managed.DecryptWithKeyAsUtf8String( this.SafeApplicationPassword, AdvancedEncryptionManager.Masterkey );
                    }
                    catch ( Exception ex )
                    {
                        // A value that fails to decrypt is logged and read as an empty string.
                        LogManager.LogDebug( ex );
                        return value;
                    }
                }
                else
                {
                    // In unencrypted mode the stored text is only Base64, so it is decoded back to
                    // UTF-8.
                    value = Encoding.UTF8.GetString( StringUtils.DecodeBase64( this.SafeApplicationPassword ) );
                }

                return value;
            }
            set
            {
                // Setting null or empty clears the stored value.
                if ( string.IsNullOrEmpty( value ) )
                {
                    this.SafeApplicationPassword = string.Empty;
                    return;
                }

                if ( OptionManager.Options.ApplicationPasswordEncrypt && OptionManager.Options.EncryptionInfo != null )
                {
                    try
                    {
                        this.SafeApplicationPassword = Managed.EncryptWithKeyAsBase64String( value, AdvancedEncryptionManager.Masterkey, CipherVersion.Latest );
                    }
                    catch ( Exception ex )
                    {
                        // If encryption throws, the failure is logged and the previously stored
                        // value stays unchanged.
                        LogManager.LogDebug( ex );
                    }
                }
                else
                {
                    this.SafeApplicationPassword = StringUtils.EncodeBase64( Encoding.UTF8.GetBytes( value ) );
                }
            }
        }

        /// <summary>
        /// Login creates this on demand. Logoff sets it to null, and so does HandleWebException on
        /// a 401. Any member that calls the server through it therefore depends on a prior Login.
        /// </summary>
        [XmlIgnore]
        public CloudClient Client
        {
            get;
            private set;
        }

        /// <summary>
        /// In AppToken mode, Login and the token refresh handler use ApplicationPassword. Any other
        /// mode goes through the stored refresh token and interactive sign-in.
        /// </summary>
        [DefaultValue( RDMOConnectionMode.Cloud )]
        public RDMOConnectionMode ConnectionMode
        {
            get;
            set;
        }

        public override DataSourceCategory DataSourceCategory => DataSourceCategory.RemoteDesktopManager;
        public override DataSourceCategoryDetail DataSourceCategoryDetail => DataSourceCategoryDetail.RemoteDesktopManagerCloud;
        /// <summary>
        /// Identifies the remote data source. It is sent with every login and with the cache
        /// queries, and DBID returns it.
        /// </summary>
        public string DataSourceID { get; set; }
        /// <summary>
        /// Filled after each successful login. Its allow flags are copied to the attachment, log
        /// and security sub data sources, and IsExpired reads its license fields.
        /// </summary>
        public DataSourceInfoEntity DataSourceInfo
        {
            get;
            set;
        }

        public string DataSourceName { get; set; }

        public override DataSourceType DataSourceType => DataSourceType.RDMO;

        public override DataSourceUsage DataSourceUsage => DataSourceUsage.General;

        public override string DBID => this.DataSourceID;

        /// <summary>
        /// Adds the user name to the base description using the resource format. When
        /// AlwaysAskForPassword is on, it also adds the prompt label.
        /// </summary>
        public override string Description
        {
            get
            {
                return String.Format( MsgResources.TeamConnectionDataSourceDescriptionFormat,
                    base.Description,
                    this.UserName,
                    this.AlwaysAskForPassword ? UIResources.lblPromptForPassword : String.Empty );
            }
        }

        public string FileName
        {
            get;
            set;
        }

        public override bool IsAdvancedDataSource => true;

        /// <summary>
        /// True only when a license expiration exists, is already earlier than local time, and the
        /// subscription type is non-zero. A missing info object or a missing expiration counts as
        /// not expired.
        /// </summary>
        public override bool IsExpired
        {
            get
            {
                return this.DataSourceInfo != null
                    && this.DataSourceInfo.LicenseExpiration != null
                    && this.DataSourceInfo.LicenseExpiration < DateTime.Now
                    && this.DataSourceInfo.SubscriptionType != 0;
            }
        }

        /// <summary>
        /// Result of the last login attempt. Login returns it directly while IsLogged is true.
        /// </summary>
        [XmlIgnore]
        public RDMOLoginEntity LoginInfo
        {
            get;
            set;
        }

        /// <summary>
        /// The cast holds because CreateAttachmentSubDataSource below supplies the RDMO subtype.
        /// The same applies to RDMOLog and RDMOSecurity.
        /// </summary>
        public RDMOAttachmentSubDataSource RDMOAttachment
        {
            get
            {
                return ( RDMOAttachmentSubDataSource ) this.Attachment;
            }
        }

        public RDMOLogSubDataSource RDMOLog
        {
            get
            {
                return ( RDMOLogSubDataSource ) this.Log;
            }
        }

        public RDMOSecuritySubDataSource RDMOSecurity
        {
            get
            {
                return ( RDMOSecuritySubDataSource ) this.Security;
            }
        }

        public bool RequiresCloudAuthentication => true;

        /// <summary>
        /// Persisted form of the application password, either encrypted or Base64 as described on
        /// ApplicationPassword. RekeyApplicationPassword rewrites it when the master key changes.
        /// </summary>
        public string SafeApplicationPassword
        {
            get;
            set;
        }

        public string Server
        {
            get
            {
                // Falling back to DEFAULT_SERVER means Server never returns an empty string.
                return string.IsNullOrEmpty( this.server ) ? DEFAULT_SERVER : this.server;
            }
            set
            {
                this.server = value;
            }
        }

        public RDMOSubscriptionType SubscriptionType { get; set; }
        public override bool SupportDataSourceInfoHtml => true;
        /// <summary>
        /// Because this is always true, the server-session branch of HasSessionChanged depends only
        /// on SessionCachingType.
        /// </summary>
        public override bool SupportIntelligentCaching => true;

        public override bool SupportLogOff => true;
        public override bool SupportOfflineMode => true;
        public override bool SupportPingOnline => true;
        public override string SvgName => SvgNames.Cloud;
        public override string TypeName => BusinessResources.DataSourceType_DODB;
        public string UserName
        {
            get;
            set;
        }

        /// <summary>
        /// Builds the upload record for a connection. The security provider encrypts the whole
        /// connection into Data, while MetaData and SecurityGroup are set alongside it in readable
        /// form. When loading, DeserializeConnectionCacheEntities takes name and group from that
        /// MetaData. A null connection gives null.
        /// </summary>
        public static ConnectionInfoEntity ToConnectionInfoEntity( BaseConnectionDataSource dataSource, Connection connection, ISecurityProvider securityProvider )
        {
            if ( connection == null )
            {
                return null;
            }

            var entity = new ConnectionInfoEntity()
            {
                ID = connection.ID,
            };

            string sealedData = securityProvider.Encrypt( dataSource, connection );

            entity.Data = sealedData;
            entity.MetaData = connection.ToMetaDataEntity();
            entity.SecurityGroup = connection.SecurityGroup;
            return entity;
        }

        /// <summary>
        /// Maps each connection in order, so null items map to null entries. A null array throws
        /// from Select.
        /// </summary>
        public static ConnectionInfoEntity[] ToConnectionInfos( BaseConnectionDataSource dataSource, Connection[] connections, ISecurityProvider securityProvider )
        {
            return connections.Select( connection => RDMOConnectionDataSource.ToConnectionInfoEntity( dataSource, connection, securityProvider ) ).ToArray();
        }

        /// <summary>
        /// Copies the two offline fields and also serializes the whole settings object into
        /// Settings, which ToDataSourceSettings prefers when reading back. A null input gives an
        /// empty entity.
        /// </summary>
        public static DataSourceSettingsEntity ToRDMODataSourceSettings( DataSourceSettings dataSourceSettings )
        {
            DataSourceSettingsEntity entity = new DataSourceSettingsEntity();
            if ( dataSourceSettings != null )
            {
                entity.AllowOfflineMode = dataSourceSettings.AllowOfflineMode;
                entity.OfflineModeExpiration = dataSourceSettings.OfflineModeExpiration;
                entity.Settings = SerializationManager.SaveObjectToString( dataSourceSettings );
            }

            return entity;
        }

        /// <summary>
        /// Logs in if needed and returns Error_Login without calling the server when login did not
        /// succeed. The license call is made directly on the client, without the 401 retry of
        /// HandleWebException.
        /// </summary>
        public RDMOApplyLicenseResult ApplyLicense( string key )
        {
            this.Login();

            if ( !this.IsLogged )
            {
                return RDMOApplyLicenseResult.Error_Login;
            }

            return this.Client.ApplyLicense( key ).Data;
        }

        /// <summary>
        /// After the base copy, copies this instance's RDMO-specific settings onto the given data
        /// source; other types receive only the base copy. ApplicationPassword passes through this
        /// instance's decrypting getter and the target's encrypting setter.
        /// </summary>
        public override void Assign( BaseConnectionDataSource dataSource )
        {
            base.Assign( dataSource );

            if ( !( dataSource is RDMOConnectionDataSource rdmodataSource ) )
            {
                return;
            }

            rdmodataSource.DataSourceID = this.DataSourceID;
            rdmodataSource.DataSourceName = this.DataSourceName;
            rdmodataSource.AlwaysAskForPassword = this.AlwaysAskForPassword;
            rdmodataSource.ConnectionMode = this.ConnectionMode;
            rdmodataSource.ApplicationPassword = this.ApplicationPassword;
            rdmodataSource.PromptForOfflineMode = this.PromptForOfflineMode;
            rdmodataSource.SessionCachingType = this.SessionCachingType;
            rdmodataSource.UserName = this.UserName;
            rdmodataSource.Server = this.Server;
            rdmodataSource.SubscriptionType = this.SubscriptionType;
            rdmodataSource.PrivateVaultConnectionType = this.PrivateVaultConnectionType;
            rdmodataSource.FileName = this.FileName;
        }

        /// <summary>
        /// Gives each imported connection a new ID, so none keeps the ID it had in the file.
        /// </summary>
        public override Connection[] BeforeImportFromFile( Connection[] connections )
        {
            if ( connections == null )
            {
                return null;
            }

            foreach ( var connection in connections )
            {
                connection.ID = Guid.NewGuid();
            }

            return connections;
        }

        /// <summary>
        /// Also clears UserName, which Login uses for the token store and the sign-in prompt.
        /// </summary>
        public override void ClearCredentials()
        {
            base.ClearCredentials();
            this.UserName = string.Empty;
        }

        /// <summary>
        /// Deletes by the ID string through the 401-retrying wrapper. A null reply or any result
        /// other than Success gives false.
        /// </summary>
        public override bool DeleteConnection( Connection connection )
        {
            return HandleWebException( () =>
            {
                var result = this.Client.DeleteConnection( connection?.ID.ToString() );
                if ( result == null )
                    return false;

                return result.Result == SaveResult.Success;
            } );
        }

        /// <summary>
        /// Setting AlwaysAskForPassword makes Login skip the stored refresh token and set
        /// ForcePrompt on the next client it creates.
        /// </summary>
        public override void DisableDataSourcePassword()
        {
            base.DisableDataSourcePassword();
            AlwaysAskForPassword = true;
        }

        /// <summary>
        /// Logs in, then takes the connection entries from the batch delivered by
        /// GetDataSourceSettings or from a fresh versioned request, and turns them into Connection
        /// objects. Returns null when login fails or the request gives no reply.
        /// </summary>
        public override Connection[] GetConnections()
        {
            this.Login();

            if ( !this.IsLogged )
            {
                return null;
            }

            using ( DebugStopwatchManager.Create( "RDMOConnectionDataSource.GetConnections " + this.Name, true, ProfilerLevel.Diag ) )
            {
                List<DataEntity> cacheEntities;

                // One-shot use of the parked entries: they are converted and the field is cleared,
                // so the next call goes back to the server.
                if ( this.dataSourceSettingsConnectionData != null )
                {
                    using ( DebugStopwatchManager.Create( "ToList", true, ProfilerLevel.Diag ) )
                    {
                        cacheEntities = this.dataSourceSettingsConnectionData.Select( rdmoconnectionInfo => new DataEntity() { ConnectionInfo = rdmoconnectionInfo.ToConnectionInfoEntity() } ).ToList();
                    }

                    this.dataSourceSettingsConnectionData = null;
                }
                else
                {
                    using ( DebugStopwatchManager.Create( "this.Client.GetConnectionsEx", true, ProfilerLevel.Diag ) )
                    {
                        var connectionsResult = HandleWebException( () =>
                        {
                            // The current ConnectionCacheVersion is sent, and the version in the
                            // reply replaces it below, so the next request starts from this one.
                            return this.Client.GetConnectionsEx( this.ConnectionCacheVersion )?.Data;
                        } );

                        if ( connectionsResult == null )
                        {
                            return null;
                        }

                        cacheEntities = connectionsResult.Connections.Select( connectionInfo => new DataEntity() { ConnectionInfo = connectionInfo } ).ToList();

                        this.ConnectionCacheVersion = connectionsResult.Version;
                    }
                }

                LogManager.LogDebug( DebugStopwatchManager.IndentMessage( $"Cache Entities {cacheEntities.Count}" ), DebugLevel.CredentialsRepositoryOCP, false );

                List<Connection> connections = new List<Connection>();

                // Entries that fail to decrypt or deserialize are left out, so the result can be
                // shorter than cacheEntities.
                DeserializeConnectionCacheEntities( cacheEntities, connections );

                LogManager.LogDebug( DebugStopwatchManager.IndentMessage( $"returned Connections = {connections.Count}" ), DebugLevel.CredentialsRepositoryOCP, false );

                LogManager.LogDebug( DebugStopwatchManager.IndentMessage( $"IntelligentConnections = {connections.Count( connection => connection.IntelligentCacheAction == IntelligentCacheAction.None )}" ), DebugLevel.IntelligentCache, false );

                if ( this.SessionCachingType == SessionCachingType.ServerSession )
                {
                    LogManager.LogDebug( DebugStopwatchManager.IndentMessage( $"Session = {connections.Count( connection => connection.IntelligentCacheAction == IntelligentCacheAction.Update )}" ), DebugLevel.IntelligentCache, false );
                }

                // Drops the references held by the working entities once the connections have been
                // copied out.
                cacheEntities.ForEach( item => item.Clear() );

                return connections.ToArray();
            }
        }

        /// <summary>
        /// Lists the data sources visible to userName as a table with ID, Name, Description and
        /// SubscriptionType columns. An empty userName or serverUrl gives an empty table without
        /// logging in, and a failed login gives null. serverUrl is only tested for emptiness; the
        /// request goes through Client, whose address comes from Server.
        /// </summary>
        public DataTable GetDataSources( string serverUrl, string userName )
        {
            DataTable dt = new DataTable();

            dt.Columns.Add( "ID" );
            dt.Columns.Add( "Name" );
            dt.Columns.Add( "Description" );
            dt.Columns.Add( "SubscriptionType" );

            RDMODataSourceInfo[] dataSources = new RDMODataSourceInfo[ 0 ];

            if ( !string.IsNullOrEmpty( userName ) )
            {
                if ( !string.IsNullOrEmpty( serverUrl ) )
                {
                    RDMOLoginEntity loginInfo = this.Login();

                    if ( !IsLogged )
                    {
                        return null;
                    }
                    
                    dataSources = HandleWebException( () =>
                    {
                        return this.Client.GetDataSources( userName, string.Empty )?.Data;
                    } );
                }
            }

            // A null reply from the retrying call leaves the table with columns but no rows.
            if ( dataSources != null )
            {
                foreach ( var dataSource in dataSources )
                {
                    dt.Rows.Add( dataSource.ID, dataSource.Name, dataSource.Description, dataSource.SubscriptionType );
                }
            }

            // Marks the added rows as unchanged, so the returned table has no pending changes.
            dt.AcceptChanges();
            return dt;
        }

        /// <summary>
        /// Fetches the data-source settings, and possibly the connection list, in one request.
        /// </summary>
        public override DataSourceSettings GetDataSourceSettings()
        {
            RDMOLoginEntity loginInfo = this.Login();

            // Both cases surface as UserCancelConnectionException: not logged in, and the client
            // having recorded that the user cancelled sign-in.
            if ( !this.IsLogged || this.Client != null && this.Client.UserCanceled )
            {
                throw new UserCancelConnectionException();
            }

            RDMODataSourceSettings dataSourceSettings = HandleWebException( () =>
            {
                var infoResult = this.Client.GetDataSourceSettingsAndConnectionsEx( this.ConnectionCacheVersion );
                if ( infoResult == null )
                    return null;
                return infoResult.Data;
            } );

            // Getting no settings is treated like a cancel. The session is closed first, so the
            // next call starts with a new client and a fresh login.
            if ( dataSourceSettings == null )
            {
                this.Logoff( false );
                throw new UserCancelConnectionException();
            }

            // When the reply also carries connections, they are parked for GetConnections and the
            // cache ID and version are recorded. Under ServerSession caching the cache ID is the
            // intelligent-cache ID, otherwise the connection-cache ID; HasSecurityChanged makes
            // the same choice.
            if ( dataSourceSettings.IncludeConnections )
            {
                LogManager.LogDebug( $"[{dataSourceSettings.Connections.Length}]", DebugLevel.CredentialsRepositoryOCP, false );
                this.dataSourceSettingsConnectionData = dataSourceSettings.Connections;

                this.ConnectionCacheID = ( this.SessionCachingType == SessionCachingType.ServerSession ) ? dataSourceSettings.IntelligentCacheID : dataSourceSettings.ConnectionCacheID;
                this.ConnectionCacheVersion = dataSourceSettings.Version;
            }

            return ToDataSourceSettings( dataSourceSettings );
        }

        /// <summary>
        /// Login runs before the arguments are checked. Blank arguments or a failed login give
        /// None, and a null or empty list gives TrialExpired. Otherwise the entry whose ID matches
        /// datasourceID case-insensitively is converted, and no match gives None.
        /// </summary>
        public RDMOSubscriptionType GetDataSourceSubscriptionType( string serverUrl, string username, string datasourceID )
        {
            this.Login();

            if ( string.IsNullOrWhiteSpace( username ) || string.IsNullOrWhiteSpace( serverUrl ) || string.IsNullOrWhiteSpace( datasourceID ) || !IsLogged )
            {
                return RDMOSubscriptionType.None;
            }

            RDMODataSourceInfo[] datasources = HandleWebException( () =>
            {
                return this.Client.GetDataSources( username, string.Empty )?.Data;
            } );

            if ( ArrayUtils.IsNullOrEmpty( datasources ) )
            {
                return RDMOSubscriptionType.TrialExpired;
            }

            foreach ( RDMODataSourceInfo ds in datasources )
            {
                if ( string.Compare( ds.ID.ToString(), datasourceID, StringComparison.OrdinalIgnoreCase ) == 0 )
                {
                    return RDMOManager.ToRDMOSubscriptionType( ds.SubscriptionType );
                }
            }

            return RDMOSubscriptionType.None;
        }

        /// <summary>
        /// Prefers the serialized Settings string, which carries the full object. The listed fields
        /// are copied one by one only when that string is empty or does not load. A null input
        /// gives default settings.
        /// </summary>
        internal static DataSourceSettings ToDataSourceSettings( RDMODataSourceSettings dataSourceSettings )
        {
            if ( dataSourceSettings == null )
            {
                return new DataSourceSettings();
            }

            DataSourceSettings settings;

            if ( !string.IsNullOrEmpty( dataSourceSettings.Settings ) )
            {
                settings = SerializationManager.LoadObjectFromString<DataSourceSettings>( dataSourceSettings.Settings, false );

                if ( settings != null )
                {
                    return settings;
                }
            }

            // In this fallback copy, any DataSourceSettings member not listed here keeps its
            // default value.
            settings = new DataSourceSettings()
            {
                AllowLogCommentsEditing = dataSourceSettings.AllowLogCommentsEditing,
                AutoLockOnIdle = dataSourceSettings.AutoLockOnIdle,
                AutoLockOnMinimize = dataSourceSettings.AutoLockOnMinimize,
                AutoLockTimeOut = dataSourceSettings.AutoLockTimeOut,
                ConnectionUnsafePassword = dataSourceSettings.ConnectionUnsafePassword,
                DisableDragAndDrop = dataSourceSettings.DisableDragAndDrop,
                DisableToolPassword = dataSourceSettings.DisableToolPassword,
                DisableUserSpecificSettingsPassword = dataSourceSettings.DisableUserSpecificSettingsPassword,
                DisablePrivateVault = dataSourceSettings.DisablePrivateVault,
                DisableRdmAgentAndJump = dataSourceSettings.DisableRdmAgentAndJump,
                DisableDataSourcePassword = dataSourceSettings.DisableDataSourcePassword,
                ExcludedTypes = dataSourceSettings.ExcludedTypes,
                HideRegistration = dataSourceSettings.HideRegistration,
                EnableSynchronizationByNonAdministrators = dataSourceSettings.EnableSynchronizationByNonAdministrators,
                EnableConnectionAfterExpiration = dataSourceSettings.EnableConnectionAfterExpiration,
                CheckMinimalVersion = dataSourceSettings.CheckMinimalVersion,
                Serial = dataSourceSettings.Serial,
                JumpSerial = dataSourceSettings.JumpSerial,
                SystemMessage = dataSourceSettings.SystemMessage,
                RDMInstallerPath = dataSourceSettings.RDMInstallerPath,
                RDMMinimalVersion = dataSourceSettings.RDMMinimalVersion,
                AllowOfflineCaching = dataSourceSettings.AllowOfflineCaching,
                AllowOfflineMode = dataSourceSettings.AllowOfflineMode,
                AllowOfflineEdit = dataSourceSettings.AllowOfflineEdit,
                SecurityProviderName = dataSourceSettings.SecurityProviderName,
                SecurityProviderSettings = dataSourceSettings.SecurityProviderSettings,
                AllowAttachments = dataSourceSettings.AllowAttachments,
                AllowClipboardPassword = dataSourceSettings.AllowClipboardPassword,
                AllowConnectionLogs = dataSourceSettings.AllowConnectionLogs,
                AllowConnectionStates = dataSourceSettings.AllowConnectionStates,
                AllowLocalSpecificSettings = dataSourceSettings.AllowLocalSpecificSettings,
                AllowRevealPassword = dataSourceSettings.AllowRevealPassword,
                AllowSendKeyPassword = dataSourceSettings.AllowSendKeyPassword,
                AllowUserSpecificSettings = dataSourceSettings.AllowUserSpecificSettings,
                AllowShortcuts = dataSourceSettings.AllowShortcuts,
                ForceApplicationPasswordWindows = dataSourceSettings.ForceApplicationPasswordWindows,
                DisableAutoUpdate = dataSourceSettings.DisableAutoUpdate,
                DisableSharedFavorites = dataSourceSettings.DisableSharedFavorites,
                DisableLocalPassword = dataSourceSettings.DisableLocalPassword,
                DisablePasswordVariable = dataSourceSettings.DisablePasswordVariable,
                AllowDatasourceUsernameVariable = dataSourceSettings.AllowDatasourceUsernameVariable,
                AllowDatasourceDomainVariable = dataSourceSettings.AllowDatasourceDomainVariable,
                AllowDatasourcePasswordVariable = dataSourceSettings.AllowDatasourcePasswordVariable,
                DisableSharedPassword = dataSourceSettings.DisableSharedPassword,
                OfflineModeExpiration = dataSourceSettings.OfflineModeExpiration,
                PasswordClipboard = dataSourceSettings.PasswordClipboard,
                PasswordHistory = dataSourceSettings.PasswordHistory,
                AllowCredentialRepositoryInPrivateVault = dataSourceSettings.AllowCredentialRepositoryInPrivateVault,
                ResolveCredentialsInOverview = dataSourceSettings.ResolveCredentialsInOverview,
                AllowRightsPropagationByRole = dataSourceSettings.AllowRightsPropagationByRole,
                UseLegacySecurity = dataSourceSettings.UseLegacySecurity,
                SSHSessionRecordingType = dataSourceSettings.SSHSessionRecordingType
            };

            return settings;
        }

        /// <summary>
        /// Records the three server-granted permissions as string keys, so SetOfflineValues can
        /// restore them later without a server reply.
        /// </summary>
        public override List<string> GetOfflineValues()
        {
            List<string> values = new List<string>();

            if ( this.RDMOAttachment.DataSourceAllowAttachments )
            {
                values.Add( _DATA_SOURCE_ALLOW_ATTACHMENTS );
            }

            if ( this.RDMOLog.DataSourceAllowConnectionLogs )
            {
                values.Add( _DATA_SOURCE_ALLOW_CONNECTION_LOGS );
            }

            if ( this.RDMOSecurity.DataSourceAllowSharing )
            {
                values.Add( _DATA_SOURCE_ALLOW_SHARING );
            }

            return values;
        }

        /// <summary>
        /// Runs a server call. When it fails with HTTP 401, the session is treated as expired:
        /// IsLogged and Client are cleared so Login builds a new client and signs in again, and the
        /// call runs once more. A failure of that second run propagates, and so do web errors with
        /// any other status and exceptions that are not WebException. The second run happens
        /// whatever result Login returns.
        /// </summary>
        public T HandleWebException<T>( Func<T> method )
        {
            try
            {
                return method();
            }
            catch ( WebException ex )
            {
                // Response is null when the failure has no HTTP reply, such as a timeout, so the
                // null-conditional test sends those cases straight to the rethrow.
                HttpWebResponse httpResponse = ex.Response as HttpWebResponse;

                if ( httpResponse?.StatusCode == HttpStatusCode.Unauthorized )
                {
                    this.IsLogged = false;
                    this.Client = null;

                    RDMOLoginEntity loginInfo = this.Login();

                    try
                    {
                        return method();
                    }
                    catch ( Exception ex2 )
                    {
                        throw ex2;
                    }
                }

                throw;
            }
        }

        /// <summary>
        /// Tells whether the server's cache ID differs from the one this instance last loaded.
        /// Without a local cache ID it borrows the offline engine's cache ID and version. If none
        /// is usable, or login or the server query gives nothing, it answers true. As a side effect
        /// it stores the server's version in currentMaxVersion for HasSessionChanged.
        /// </summary>
        public override bool HasSecurityChanged()
        {
            if ( string.IsNullOrWhiteSpace( this.ConnectionCacheID ) )
            {
                if ( this.OfflineEngine == null || this.OfflineEngine.CacheID == Guid.Empty || this.OfflineEngine.IsExpired )
                {
                    return true;
                }

                this.ConnectionCacheID = this.OfflineEngine.CacheID.ToString();
                this.ConnectionCacheVersion = this.OfflineEngine.Version;
            }

            if ( string.IsNullOrWhiteSpace( this.ConnectionCacheID ) )
            {
                return true;
            }

            RDMOLoginEntity loginInfo = this.Login();

            if ( !this.IsLogged )
            {
                return true;
            }

            var infoResult = HandleWebException( () =>
            {
                return this.Client.GetConnectionCacheIDAndVersion( this.DataSourceID );
            } );

            CacheValues cacheValues = infoResult?.Data;

            if ( cacheValues == null )
            {
                return true;
            }

            this.currentMaxVersion = cacheValues.Version;

            // Uses the intelligent-cache ID under ServerSession caching and the connection-cache
            // ID otherwise, the same choice as GetDataSourceSettings, and compares
            // case-insensitively.
            return !StringUtils.AreCaseInsensitiveEquals( this.ConnectionCacheID, ( this.SessionCachingType == SessionCachingType.ServerSession ) ? cacheValues.IntelligentCacheID : cacheValues.ConnectionCacheID );
        }

        /// <summary>
        /// Under ServerSession caching, compares the server's highest session version with the
        /// local one through VersionEqual. It reuses the version cached by HasSecurityChanged and
        /// requests GetMaxSessionVersion only when that value is null or all zero. A failed request
        /// compares against eight zero bytes. Other caching types use the base behaviour.
        /// </summary>
        public override bool HasSessionChanged()
        {
            if ( this.SessionCachingType == SessionCachingType.ServerSession && this.SupportIntelligentCaching )
            {
                if ( this.currentMaxVersion == null || this.currentMaxVersion.SequenceEqual( new byte[ 8 ] ) )
                {
                    var versionResult = HandleWebException( () =>
                    {
                        return this.Client.GetMaxSessionVersion( this.DataSourceID );
                    } );
                    this.currentMaxVersion = versionResult?.Data;
                }

                return !this.VersionEqual( this.currentMaxVersion ?? new byte[ 8 ] );
            }

            return base.HasSessionChanged();
        }

        /// <summary>
        /// While IsLogged is true, returns the saved LoginInfo without calling the server.
        /// Otherwise it makes sure a client exists and tries, in order, the application password
        /// (AppToken mode only), the stored refresh token, then interactive sign-in. Each success
        /// hooks RefreshBearerToken to the client and loads DataSourceInfo. Unexpected failures
        /// become TryGoOfflineException unless RDMOManager disables going offline from login, in
        /// which case an Error result is returned.
        /// </summary>
        public RDMOLoginEntity Login()
        {
            WebAuthentication.WebAuthentication cloudAuthentication = null;

            // Registered as the client's OnRefreshToken handler and returns the bearer token the
            // client should use. In AppToken mode with a password, it exchanges the password
            // again. Any exception, or ending with an empty bearer token, throws
            // TryGoOfflineException.
            string RefreshBearerToken()
            {
                try
                {
                    if ( this.ConnectionMode == RDMOConnectionMode.AppToken && !string.IsNullOrWhiteSpace( this.ApplicationPassword ) )
                    {
                        string applicationBearerToken = cloudAuthentication.ApplicationPasswordToken( this.UserName, this.ApplicationPassword );

                        if ( !string.IsNullOrWhiteSpace( applicationBearerToken ) )
                        {
                            this.Client.DaldevelLoginCredentials.BearerToken = applicationBearerToken;
                        }
                    }
                    else
                    {
                        // The client holds no refresh token, so there is nothing to exchange and
                        // the current bearer token is returned as is.
                        if ( string.IsNullOrEmpty( this.Client.DaldevelLoginCredentials.RefreshToken ) )
                        {
                            return this.Client.DaldevelLoginCredentials.BearerToken;
                        }

                        ( string newRefreshToken, string newBearerToken ) = new WebAuthentication.WebAuthentication( this.Client.AuthenticationContext ).RefreshToken( LucidManager.GetRefreshToken( this.UserName ) );

                        // The refresh uses the token kept in the store for this user, not the
                        // client's copy. On success both tokens on the client are replaced, and
                        // the stored entry is swapped by removing the old one and adding the new
                        // one.
                        if ( !string.IsNullOrWhiteSpace( newRefreshToken ) )
                        {
                            this.Client.DaldevelLoginCredentials.BearerToken = newBearerToken;
                            this.Client.DaldevelLoginCredentials.RefreshToken = newRefreshToken;

                            LucidManager.RemoveRefreshToken( this.UserName );
                            LucidManager.AddRefreshToken( this.UserName, this.Client.DaldevelLoginCredentials.RefreshToken );
                        }
                    }
                }
                catch ( Exception refreshException )
                {
                    LogManager.LogDebug( refreshException );
                    throw new TryGoOfflineException();
                }

                if ( string.IsNullOrWhiteSpace( this.Client.DaldevelLoginCredentials.BearerToken ) )
                {
                    throw new TryGoOfflineException();
                }

                return this.Client.DaldevelLoginCredentials.BearerToken;
            }

            if ( this.IsLogged )
            {
                return this.LoginInfo;
            }

            // The client is created once per session. AlwaysAskForPassword becomes ForcePrompt on
            // its authentication context, and a dialog-based browser is pre-filled with UserName.
            if ( this.Client == null )
            {
                var context = CloudManager.CreateAuthenticationContext();
                context.ForcePrompt = this.AlwaysAskForPassword;
                this.Client = new CloudClient( this.Server + _CLOUD_API, context );
                if ( context.Browser is IAuthenticationDialog dialog )
                {
                    dialog.UserName = this.UserName;
                }
            }

            try
            {
                // Every login path sends these same parameters, which identify the data source by
                // DataSourceID.
                var parameters = new RDMOLoginParameters();
                parameters.DataSourceID = this.DataSourceID;
                cloudAuthentication = new WebAuthentication.WebAuthentication( this.Client.AuthenticationContext );

                string refreshToken = string.Empty;
                // With AlwaysAskForPassword the stored refresh token is not read, so the
                // refresh-token path below is skipped.
                if ( !this.AlwaysAskForPassword )
                {
                    refreshToken = LucidManager.GetRefreshToken( this.UserName );
                }

                #region Application token
                // Application-password path. A rejected password shows an error and returns Error
                // without trying the other methods. An exception here is only logged, and control
                // continues to the refresh-token path.
                try
                {
                    string applicationPassword = this.ApplicationPassword;

                    // Outside AppToken mode, or with an empty application password, this region
                    // does nothing.
                    if ( this.ConnectionMode == RDMOConnectionMode.AppToken )
                    {
                        if ( !string.IsNullOrWhiteSpace( applicationPassword ) )
                        {
                            string bearerToken = cloudAuthentication.ApplicationPasswordToken( this.UserName, applicationPassword );

                            this.Client.DaldevelLoginCredentials.BearerToken = bearerToken;

                            var appPwdLoginResult = this.Client.Login( parameters );

                            this.LoginInfo = appPwdLoginResult?.Data;
                            if ( this.LoginInfo != null && ( this.LoginInfo.Result == RDMOLoginResult.Success || this.LoginInfo.Result == RDMOLoginResult.UserRegistered ) )
                            {
                                IsLogged = true;

                                // Removing before adding keeps an equal delegate from being
                                // attached twice to the client's event.
                                this.Client.OnRefreshToken -= new Func<string>( RefreshBearerToken );
                                this.Client.OnRefreshToken += new Func<string>( RefreshBearerToken );

                                // The data-source info is loaded right after sign-in, and its
                                // permission flags are pushed to the attachment, log and security
                                // sub data sources. The other two successful paths repeat this
                                // block.
                                var infoResult = this.Client.GetDataSourceInfo();
                                this.DataSourceInfo = infoResult?.Data;

                                if ( this.DataSourceInfo != null )
                                {
                                    this.RDMOAttachment.DataSourceAllowAttachments = this.DataSourceInfo.AllowAttachments;
                                    this.RDMOLog.DataSourceAllowConnectionLogs = this.DataSourceInfo.AllowConnectionLogs;
                                    this.RDMOSecurity.DataSourceAllowSharing = this.DataSourceInfo.AllowSharing;
                                }

                                return this.LoginInfo;
                            }

                            // Reached when the login reply is missing or is neither Success nor
                            // UserRegistered. The user is told, and an Error entity becomes
                            // LoginInfo.
                            UIService.ShowErrorMessage( MsgResources.InvalidApplicationPassword, false );
                            IsLogged = false;

                            this.LoginInfo = new RDMOLoginEntity
                            {
                                Result = RDMOLoginResult.Error,
                            };

                            return this.LoginInfo;
                        }
                    }
                }
                catch ( Exception ex )
                {
                    LogManager.LogDebug( ex );
                }
                #endregion

                #region Refresh token
                // Refresh-token path, which needs both a new refresh token and a bearer token. If
                // the token leads to a failed login, or anything throws, the stored token is
                // removed so later attempts do not reuse it, and control falls through to
                // interactive sign-in.
                try
                {
                    if ( !string.IsNullOrWhiteSpace( refreshToken ) )
                    {
                        var refreshTokenResult = cloudAuthentication.RefreshToken( refreshToken );

                        if ( !string.IsNullOrEmpty( refreshTokenResult.Item2 ) && !string.IsNullOrEmpty( refreshTokenResult.Item1 ) )
                        {
                            ( string refreshToken2, string bearerToken ) = refreshTokenResult;

                            this.Client.DaldevelLoginCredentials.BearerToken = bearerToken;
                            this.Client.DaldevelLoginCredentials.RefreshToken = refreshToken2;

                            var refreshLoginResult = this.Client.Login( parameters );

                            this.LoginInfo = refreshLoginResult?.Data;

                            if ( this.LoginInfo != null && ( this.LoginInfo.Result == RDMOLoginResult.Success || this.LoginInfo.Result == RDMOLoginResult.UserRegistered ) )
                            {
                                // The new refresh token is saved before returning, so a later
                                // session can sign in through this path again.
                                LucidManager.AddRefreshToken( this.UserName, this.Client.DaldevelLoginCredentials.RefreshToken );

                                IsLogged = true;

                                this.Client.OnRefreshToken -= new Func<string>( RefreshBearerToken );
                                this.Client.OnRefreshToken += new Func<string>( RefreshBearerToken );

                                var infoResult = this.Client.GetDataSourceInfo();
                                this.DataSourceInfo = infoResult?.Data;

                                if ( this.DataSourceInfo != null )
                                {
                                    this.RDMOAttachment.DataSourceAllowAttachments = this.DataSourceInfo.AllowAttachments;
                                    this.RDMOLog.DataSourceAllowConnectionLogs = this.DataSourceInfo.AllowConnectionLogs;
                                    this.RDMOSecurity.DataSourceAllowSharing = this.DataSourceInfo.AllowSharing;
                                }

                                return this.LoginInfo;
                            }

                            LucidManager.RemoveRefreshToken( this.UserName );
                        }
                    }
                }
                catch
                {
                    LucidManager.RemoveRefreshToken( this.UserName );
                }
                #endregion

                // Interactive sign-in. A null result is treated as a cancellation: UserCancelled
                // is set and an Error entity is returned without touching LoginInfo.
                var credentials = cloudAuthentication.Authenticate( this.UserName, true );

                if ( credentials == null )
                {
                    this.UserCancelled = true;

                    this.IsLogged = false;
                    return new RDMOLoginEntity
                    {
                        Result = RDMOLoginResult.Error,
                    };
                }

                this.Client.DaldevelLoginCredentials = credentials;
                var loginResult = this.Client.Login( parameters );

                this.LoginInfo = loginResult?.Data;
            }
            catch ( Exception ex )
            {
                // Anything thrown during sign-in, including from Authenticate and Client.Login, is
                // logged. By default it becomes TryGoOfflineException carrying the original
                // message.
                LogManager.LogSilentError( ex );

                if ( !RDMOManager.DisableGoOfflineFromLucidLogin )
                {
                    throw new TryGoOfflineException( ex.Message );
                }
                else
                {
                    this.IsLogged = false;
                    return new RDMOLoginEntity
                    {
                        Result = RDMOLoginResult.Error,
                    };
                }
            }

            // A missing login reply leaves the session logged out. A new Error entity is returned
            // while LoginInfo stays null.
            if ( this.LoginInfo == null )
            {
                this.IsLogged = false;
                return new RDMOLoginEntity
                {
                    Result = RDMOLoginResult.Error,
                };
            }

            // Success and UserRegistered both count as signed in. Any other result is returned
            // with IsLogged false.
            this.IsLogged = ( this.LoginInfo.Result == RDMOLoginResult.Success || this.LoginInfo.Result == RDMOLoginResult.UserRegistered );

            if ( this.IsLogged )
            {
                this.Client.OnRefreshToken -= new Func<string>( RefreshBearerToken );
                this.Client.OnRefreshToken += new Func<string>( RefreshBearerToken );

                var infoResult = this.Client.GetDataSourceInfo();
                this.DataSourceInfo = infoResult?.Data;

                if ( this.DataSourceInfo != null )
                {
                    this.RDMOAttachment.DataSourceAllowAttachments = this.DataSourceInfo.AllowAttachments;
                    this.RDMOLog.DataSourceAllowConnectionLogs = this.DataSourceInfo.AllowConnectionLogs;
                    this.RDMOSecurity.DataSourceAllowSharing = this.DataSourceInfo.AllowSharing;
                }
            }

            // The client's current refresh token is saved for the user whatever result came back.
            LucidManager.AddRefreshToken( this.UserName, this.Client.DaldevelLoginCredentials.RefreshToken );
            return this.LoginInfo;
        }

        /// <summary>
        /// Asks the server to log out and drops the client, so the next Login starts from a new
        /// client. Errors are logged and swallowed.
        /// </summary>
        public override void Logoff( bool resetCredentials = true )
        {
            try
            {
                this.IsLogged = false;
                // IsLogged is cleared before Logout. If Logout throws, the session counts as
                // logged out but Client keeps its old value, and the next Login reuses it.
                this.Client?.Logout();

                this.Client = null;
            }
            catch ( Exception ex )
            {
                LogManager.LogSilentError( ex );
            }
        }

        /// <summary>
        /// Runs after the base check. It marks the offline cache dirty, then clears the flag only
        /// when every RDMO-specific check falls through. The flag stays set on a different
        /// AlwaysAskForPassword or ConnectionMode, or when OriginalCompare returns true for the ID,
        /// server, user name or application password. A flag the base already set is left as is,
        /// and non-RDMO originals are ignored.
        /// </summary>
        public override void OfflineCacheDirty( BaseConnectionDataSource original )
        {
            base.OfflineCacheDirty( original );

            if ( this.IsOfflineCacheDirty )
            {
                return;
            }

            if ( !( original is RDMOConnectionDataSource source ) )
            {
                return;
            }

            this.IsOfflineCacheDirty = true;

            if ( source.AlwaysAskForPassword != this.AlwaysAskForPassword )
            {
                return;
            }

            if ( BaseConnectionDataSource.OriginalCompare( source.DataSourceID, this.DataSourceID ) )
            {
                return;
            }

            if ( BaseConnectionDataSource.OriginalCompare( source.Server, this.Server ) )
            {
                return;
            }

            if ( BaseConnectionDataSource.OriginalCompare( source.UserName, this.UserName ) )
            {
                return;
            }

            if ( BaseConnectionDataSource.OriginalCompare( source.ApplicationPassword, this.ApplicationPassword ) )
            {
                return;
            }

            if ( source.ConnectionMode != this.ConnectionMode )
            {
                return;
            }

            this.IsOfflineCacheDirty = false;
        }

        /// <summary>
        /// With the Port ping method the server is reported online without any check; otherwise the
        /// URL is probed. Any exception counts as offline.
        /// </summary>
        public override bool PingOnline()
        {
            try
            {
                if ( string.IsNullOrEmpty( this.Server ) )
                {
                    return false;
                }

                if ( this.PingOnlineMethod == PingOnlineMethod.Port )
                {
                    return true;
                }

                return PingManager.IsUrlOnline( this.Server );
            }
            catch ( Exception ex )
            {
                LogManager.LogSilentError( ex );
                return false;
            }
        }

        /// <summary>
        /// Re-encodes SafeApplicationPassword from the old key to the new one. A null old key means
        /// the stored value is plain Base64, and a null new key writes plain Base64, so null on one
        /// side switches between encrypted and unencrypted storage. A blank decrypted password
        /// leaves the value untouched, and any failure is logged with the old value kept.
        /// </summary>
        public void RekeyApplicationPassword( byte[] oldMasterKey, byte[] newMasterKey )
        {
            try
            {
                string applicationPassword = oldMasterKey != null
                    ? Managed.DecryptWithKeyAsUtf8String( this.SafeApplicationPassword, oldMasterKey )
                    : Encoding.UTF8.GetString( StringUtils.DecodeBase64( this.SafeApplicationPassword ) );

                if ( !string.IsNullOrWhiteSpace( applicationPassword ) )
                {
                    this.SafeApplicationPassword = newMasterKey != null
                        ? Managed.EncryptWithKeyAsBase64String( applicationPassword, newMasterKey, CipherVersion.Latest )
                        : StringUtils.EncodeBase64( Encoding.UTF8.GetBytes( applicationPassword ) );
                }
            }
            catch ( Exception ex )
            {
                LogManager.LogDebug( ex );
            }
        }

        /// <summary>
        /// Uploads one connection, encrypted with the current security provider. A null reply
        /// returns null. A non-success reply shows an error to the user and still returns the
        /// reply's Exists value.
        /// </summary>
        public override bool? SaveConnection( Connection connection )
        {
            using ( DebugStopwatchManager.Create( $"RDMOConnectionDataSource.SaveConnection {this.Name}", true, ProfilerLevel.Diag ) )
            {
                var result = HandleWebException( () =>
                {
                    return this.Client.SaveConnection( RDMOConnectionDataSource.ToConnectionInfoEntity( this, connection, SecurityProviderManager.Provider ) );
                } );

                if ( result == null )
                {
                    return null;
                }

                if ( result.Result != SaveResult.Success )
                {
                    RDMOManager.ShowSaveResultError( result.Result, result.ErrorMessage );
                }

                return result.Exists;
            }
        }

        /// <summary>
        /// Stores the override content under the current user's info ID, or the default Guid when
        /// that ID is unset.
        /// </summary>
        public override void SaveConnectionOverrides( string content )
        {
            var settings = new ConnectionOverrideInfoEntity()
            {
                Data = content,
                ID = SecurityManager.UserInfoID.GetValueOrDefault()
            };

            var result = HandleWebException( () =>
            {
                return this.Client.SaveConnectionOverride( settings );
            } );
        }

        /// <summary>
        /// Uploads all connections in one call. A non-success reply shows the error and returns
        /// false. Otherwise the result is true only when a reply exists and its Exists is true, so
        /// a null reply gives false.
        /// </summary>
        public override bool SaveConnections( Connection[] connections )
        {
            using ( DebugStopwatchManager.Create( $"RDMOConnectionDataSource.SaveConnection {this.Name}", true, ProfilerLevel.Diag ) )
            {
                var result = HandleWebException( () =>
                {
                    return this.Client.SaveConnections( RDMOConnectionDataSource.ToConnectionInfos( this, connections, SecurityProviderManager.Provider ) );
                } );

                if ( result != null && result.Result != SaveResult.Success )
                {
                    RDMOManager.ShowSaveResultError( result.Result, result.ErrorMessage );
                    return false;
                }

                return result != null && result.Exists != null && (bool)result.Exists;
            }
        }

        /// <summary>
        /// Sends the settings in the form built by ToRDMODataSourceSettings, which includes the
        /// whole object serialized.
        /// </summary>
        public override void SaveDataSourceSettings( DataSourceSettings dataSourceSettings )
        {
            var result = HandleWebException( () =>
            {
                return this.Client.SaveDataSourceSettings( RDMOConnectionDataSource.ToRDMODataSourceSettings( dataSourceSettings ) );
            } );
        }

        /// <summary>
        /// Inverse of GetOfflineValues: each flag becomes true only if its key is in the list, so a
        /// missing key turns that permission off. A null list changes nothing.
        /// </summary>
        public override void SetOfflineValues( List<string> values )
        {
            if ( values == null )
            {
                return;
            }

            if ( this.RDMOAttachment != null )
            {
                this.RDMOAttachment.DataSourceAllowAttachments = values.Contains( _DATA_SOURCE_ALLOW_ATTACHMENTS );
            }

            if ( this.RDMOLog != null )
            {
                this.RDMOLog.DataSourceAllowConnectionLogs = values.Contains( _DATA_SOURCE_ALLOW_CONNECTION_LOGS );
            }

            if ( this.RDMOSecurity != null )
            {
                this.RDMOSecurity.DataSourceAllowSharing = values.Contains( _DATA_SOURCE_ALLOW_SHARING );
            }
        }

        /// <summary>
        /// Tells XmlSerializer to always write TwoFactorInfo for this data-source type.
        /// </summary>
        public override bool ShouldSerializeTwoFactorInfo()
        {
            return true;
        }

        /// <summary>
        /// These factories supply the RDMO sub data sources, which is what makes the casts in
        /// RDMOAttachment, RDMOLog and RDMOSecurity valid.
        /// </summary>
        protected override AttachmentSubDataSource CreateAttachmentSubDataSource()
        {
            return new RDMOAttachmentSubDataSource();
        }

        protected override InformationSubDataSource CreateInformationSubDataSource()
        {
            return new RDMOInformationSubDataSource();
        }

        protected override LogSubDataSource CreateLogSubDataSource()
        {
            return new RDMOLogSubDataSource();
        }

        protected override SecuritySubDataSource CreateSecuritySubDataSource()
        {
            return new RDMOSecuritySubDataSource();
        }

        /// <summary>
        /// Diagnostic only, and only when multithread loading is enabled and the
        /// CredentialsRepositoryOCP debug level is on. For an entity still lacking a Connection, it
        /// logs the entity's ID and the start of its data. For example, a 45-character value is
        /// logged as its first 20 characters followed by "...", while a 12-character value is
        /// logged whole.
        /// </summary>
        private static void LogConnectionCacheInformation( DataEntity item )
        {
            if ( !OptionManager.Options.DisableMultiThreadLoading )
            {
                if ( OptionManager.Options.IsDebugLevel( DebugLevel.CredentialsRepositoryOCP ) ) // cheat and take an unused debuglevel
                {
                    if ( item.Connection == null )
                    {
                        string value = item.Data;

                        if ( string.IsNullOrEmpty( value ) )
                        {
                            value = item.ConnectionInfo.Data;

                            if ( string.IsNullOrEmpty( value ) )
                            {
                                value = "none";
                            }
                        }

                        value = value.Length < 20 ? value : value.Substring( 0, 20 ) + "...";
                        // The tag reads CacheValue when Data is empty and NewValue otherwise.
                        LogManager.LogDebug( $"[ID={item.ConnectionInfo.ID}] [item.Data={value}] [item.Connection={( string.IsNullOrEmpty( item.Data ) ? "CacheValue" : "NewValue" )}]", DebugLevel.CredentialsRepositoryOCP, false );
                    }
                }
            }
        }

        /// <summary>
        /// Wraps an entity for the shared decrypt and deserialize helpers. Object keeps a
        /// back-reference to the entity, so results can be copied back onto it.
        /// </summary>
        private static DatabaseConnectionInformation ToDatabaseConnectionInformation( DataEntity item )
        {
            return new DatabaseConnectionInformation
            {
                ConnectionID = item.ConnectionInfo.ID,
                Value = item.ConnectionInfo.Data,
                Object = item,
                SecurityGroup = item.ConnectionInfo.SecurityGroup,
                AttachmentCount = item.ConnectionInfo.AttachmentCount,
                AttachmentPrivateCount = item.ConnectionInfo.AttachmentPrivateCount,
                TodoOpenCount = item.ConnectionInfo.TodoOpenCount,
                HandbookCount = item.ConnectionInfo.HandbookCount,
            };
        }

        /// <summary>
        /// Works in two passes. First, DatabaseConnectionInformation decrypts and deserializes all
        /// entities as a batch, and each result is copied back onto its entity. The second pass
        /// builds the output list, overwriting ID, security group, group and cache action from the
        /// server entry, and the name too unless the connection is a shared template. Entities that
        /// still cannot be decrypted are left out of the list.
        /// </summary>
        private void DeserializeConnectionCacheEntities( List<DataEntity> cacheEntities, List<Connection> connections )
        {
            bool enableMultilThread = !OptionManager.Options.DisableMultiThreadLoading;

            // The data and decrypt timers are children of the DeserializeToConnectionInfo timer,
            // and TryDecryptAndDeserialize resumes and pauses them for each entity.
            using ( DebugStopwatch stopwatchDeserializeToConnectionInfo = RDMOConnectionDataSource.CreateDeserializeToConnectionInfoStopwatch() )
            using ( DebugStopwatch stopwatchDeserializeData = CreateDeserializeDataStopwatch( stopwatchDeserializeToConnectionInfo, enableMultilThread ) )
            using ( DebugStopwatch stopwatchDecryptData = CreateDecryptDataStopwatch( stopwatchDeserializeToConnectionInfo, enableMultilThread ) )
            {
                List<DatabaseConnectionInformation> databaseConnections = cacheEntities.Select( ToDatabaseConnectionInformation ).ToList();

                DatabaseConnectionInformation.DecryptAndDeserializeData( this, databaseConnections );

                // The batch helper works on the wrappers, so each produced Connection is copied
                // back through Object onto its entity.
                databaseConnections.ForEach( information => ( ( DataEntity ) information.Object ).Connection = information.Connection );

                cacheEntities.ForEach( item =>
                {
                    ConnectionInfoEntity connectionInfo = item.ConnectionInfo;

                    // An entry with no data that is marked Update carries only metadata. It
                    // becomes a placeholder connection built from MetaData in the else branch
                    // instead of being decrypted.
                    if ( !string.IsNullOrEmpty( connectionInfo.Data ) || ( connectionInfo.IntelligentCacheAction != IntelligentCacheAction.Update ) )
                    {
                        RDMOConnectionDataSource.LogConnectionCacheInformation( item );

                        if ( this.TryDecryptAndDeserialize( item, stopwatchDeserializeData, stopwatchDecryptData ) )
                        {
                            Connection connection = item.Connection;
                            connection.ID = connectionInfo.ID;
                            connection.SecurityGroup = connectionInfo.SecurityGroup;
                            connection.Group = connectionInfo.MetaData.Group;
                            connection.IntelligentCacheAction = connectionInfo.IntelligentCacheAction;

                            // Shared templates keep the name from their decrypted data, while
                            // other connections take the name from MetaData.
                            if ( !connection.SharedTemplate )
                            {
                                connection.Name = connectionInfo.MetaData.Name;
                            }

                            connections.Add( connection );
                            return;
                        }
                    }
                    else
                    {
                        Connection connection = new Connection
                        {
                            ID = connectionInfo.ID,
                            SecurityGroup = connectionInfo.SecurityGroup,
                            Name = connectionInfo.MetaData.Name,
                            Group = connectionInfo.MetaData.Group,
                            ConnectionType = connectionInfo.MetaData.ConnectionType,
                            IntelligentCacheAction = connectionInfo.IntelligentCacheAction
                        };

                        connections.Add( connection );
                    }
                } );
            }
        }

        /// <summary>
        /// Decrypts and deserializes a single entity and stores the resulting Connection on it.
        /// With multithread loading enabled it does this for every entity, even one the batch pass
        /// already filled. With multithread loading disabled, only entities without a Connection
        /// are processed, and the rest return true untouched. Returns false when decryption gives
        /// no data or deserialization gives no connection.
        /// </summary>
        private bool TryDecryptAndDeserialize( DataEntity item, DebugStopwatch deserializeDataStopwatch, DebugStopwatch decryptDataStopwatch )
        {
            if ( !OptionManager.Options.DisableMultiThreadLoading || item.Connection == null )
            {
                // Extra diagnostics apply only to entities the batch pass left without a
                // connection, and only at the CredentialsRepositoryOCP debug level.
                bool condition = item.Connection == null
                    && OptionManager.Options.IsDebugLevel( DebugLevel.CredentialsRepositoryOCP ); // cheat and take an unused debuglevel

                DatabaseConnectionInformation databaseConnectionInformation = ToDatabaseConnectionInformation( item );

                // Decrypt and deserialize times are accumulated separately; each stopwatch is
                // resumed around its own step and paused after it.
                decryptDataStopwatch.Run( false );

                databaseConnectionInformation.DecryptData( this, false );

                decryptDataStopwatch.Pause();

                if ( condition )
                {
                    LogManager.LogDebug( $"[databaseConnectionInformation.Data={( string.IsNullOrEmpty( databaseConnectionInformation.Data ) ? "null" : "Ok" )}]", DebugLevel.CredentialsRepositoryOCP, false );
                }

                // No decrypted data means the entity cannot be used, and the caller leaves it out
                // of the result.
                if ( string.IsNullOrEmpty( databaseConnectionInformation.Data ) )
                {
                    return false;
                }

                deserializeDataStopwatch.Run( false );

                databaseConnectionInformation.DeserializeData( false );

                ( ( DataEntity ) databaseConnectionInformation.Object ).Connection = databaseConnectionInformation.Connection;

                deserializeDataStopwatch.Pause();

                if ( condition )
                {
                    LogManager.LogDebug( $"[item.Connection={( item.Connection == null ? "null" : "Ok" )}]", DebugLevel.CredentialsRepositoryOCP, false );
                }

                if ( item.Connection == null )
                {
                    return false;
                }
            }

            return true;
        }

        public override global::Core.Graphics.IImage DashboardImageLarge => ImageResources.DashboardRDMOLarge;

        public override global::Core.Graphics.IImage ImageLarge => ImageResources.DataSourceRDMOLarge;

        public override global::Core.Graphics.IImage ImageSmall => ImageResources.DataSourceRDMOSmall;

        /// <summary>
        /// Child timer of the DeserializeToConnectionInfo stopwatch. Its label gains " Multithread"
        /// when multithread loading is enabled, so timings from the two modes are recorded under
        /// different names.
        /// </summary>
        private static DebugStopwatch CreateDecryptDataStopwatch( DebugStopwatch parentStopwatch, bool enableMultiThread )
        {
            return DebugStopwatchManager.Create( $"DecryptData{( enableMultiThread ? " Multithread" : String.Empty )}", parentStopwatch, false, false, ProfilerLevel.Diag );
        }

        private static DebugStopwatch CreateDeserializeDataStopwatch( DebugStopwatch parentStopwatch, bool enableMultiThread )
        {
            return DebugStopwatchManager.Create( $"DeserializeData{( enableMultiThread ? " Multithread" : String.Empty )}", parentStopwatch, false, false, ProfilerLevel.Diag );
        }

        /// <summary>
        /// Parent timer for the decrypt and deserialize child timers used in
        /// DeserializeConnectionCacheEntities.
        /// </summary>
        internal static DebugStopwatch CreateDeserializeToConnectionInfoStopwatch()
        {
            return DebugStopwatchManager.Create( "DeserializeToConnectionInfo", true, ProfilerLevel.Diag );
        }
    }
}

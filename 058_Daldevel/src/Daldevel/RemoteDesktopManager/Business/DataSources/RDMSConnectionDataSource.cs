using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Business.Results;
using Daldevel.RemoteDesktopManager.Managers;
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// What a server of the client answers about itself (XML).
    /// </summary>
    [Serializable]
    public class WebServerInfo
    {
        public string Name { get; set; }

        public string Version { get; set; }

        public bool SupportsMarkAsClosedRunnings { get; set; }

        [XmlIgnore]
        public bool Failed { get; set; }

        [XmlIgnore]
        public Exception Exception { get; set; }
    }
}

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// Entries kept by a server of the client, reached over HTTP with the user's name and
    /// password; the server also keeps the check-outs and edit locks.
    /// </summary>
    [Serializable]
    public class RDMSConnectionDataSource : BaseConnectionDataSource
    {
        private WebServerInfo serverInfo;
        private RDMSWebClient client;

        public string Url { get; set; }

        public string UserName { get; set; }

        public string SafePassword { get; set; }

        [XmlIgnore]
        public string Password
        {
            get { return string.IsNullOrEmpty(SafePassword) ? string.Empty : EncryptionManager.DecryptBasic(SafePassword, ID.ToString()); }
            set { SafePassword = string.IsNullOrEmpty(value) ? string.Empty : EncryptionManager.EncryptBasic(value, ID.ToString()); }
        }

        public override DataSourceType DataSourceType => DataSourceType.RDMS;

        public override DataSourceCategory DataSourceCategory => DataSourceCategory.RemoteDesktopManager;

        public override DataSourceCategoryDetail DataSourceCategoryDetail => DataSourceCategoryDetail.RemoteDesktopManagerServer;

        public override string TypeName => Properties.BusinessResources.DataSourceType_RDMS;

        public override string SvgName => SvgNames.Server;

        public override bool IsAdvancedDataSource => true;

        public override bool SupportOfflineMode => true;

        [XmlIgnore]
        public WebServerInfo ServerInfo => serverInfo ?? (serverInfo = new RDMSClient(Url).GetServerInfo()) ?? new WebServerInfo { Failed = true };

        [XmlIgnore]
        public RDMSWebClient Client => client ?? (client = new RDMSWebClient(Url, string.IsNullOrEmpty(ConnectionUserName) ? UserName : ConnectionUserName, Password));

        /// <summary>
        /// True when the server's version is this one or later; when the server does not answer,
        /// assumeSupported decides.
        /// </summary>
        public bool IsSupportedSinceVersion(string version, bool assumeSupported)
        {
            if (ServerInfo.Failed || !Version.TryParse(ServerInfo.Version, out var serverVersion))
            {
                return assumeSupported;
            }

            return serverVersion >= Version.Parse(version);
        }

        public override bool PingOnline()
        {
            return !ServerInfo.Failed;
        }

        /// <summary>
        /// The server checks the user's name and password.
        /// </summary>
        public override bool Authenticate()
        {
            try
            {
                IsLogged = Client.GetConnections() != null;
                return IsLogged;
            }
            catch (UserSecurityConnectionException ex)
            {
                LogManager.LogError(ex.Message);
                return false;
            }
        }

        public override Connection[] GetConnections()
        {
            var connections = new System.Collections.Generic.List<Connection>();
            var informations = Client.GetConnections().Select(info => new DatabaseConnectionInformation { ConnectionID = info.ID, Value = info.Data, SecurityGroup = info.SecurityGroup }).ToList();
            DatabaseConnectionInformation.DecryptAndDeserializeData(this, informations);
            foreach (var information in informations.Where(i => i.Connection != null))
            {
                information.Connection.ID = information.ConnectionID;
                information.Connection.DataSourceID = ID;
                connections.Add(information.Connection);
            }

            return connections.ToArray();
        }

        public override bool? SaveConnection(Connection connection)
        {
            return Client.SaveConnection(RDMOConnectionDataSource.ToConnectionInfoEntity(this, connection, SecurityProviderManager.Provider)).Result == SaveResult.Saved;
        }

        public override bool DeleteConnection(Connection connection)
        {
            return Client.DeleteConnection(connection.ID).Result == SaveResult.Deleted;
        }

        protected override StateSubDataSource CreateStateSubDataSource()
        {
            return new RDMSStateSubDataSource();
        }

        /// <summary>
        /// The settings the server keeps for the data source; new ones while it keeps none.
        /// </summary>
        public override DataSourceSettings GetDataSourceSettings()
        {
            var stored = Client.GetSettings()?.Settings;
            return (string.IsNullOrEmpty(stored) ? null : SerializationManager.LoadObjectFromString<DataSourceSettings>(stored, false)) ?? DataSourceManager.CreateNewDataSourceSettings();
        }

        public override void SaveDataSourceSettings(DataSourceSettings dataSourceSettings)
        {
            Client.SaveSettings(RDMOConnectionDataSource.ToRDMODataSourceSettings(dataSourceSettings));
        }

        protected override LogSubDataSource CreateLogSubDataSource()
        {
            return new RDMSLogSubDataSource();
        }

        protected override SecuritySubDataSource CreateSecuritySubDataSource()
        {
            return new RDMSSecuritySubDataSource();
        }

        public override void ResetCredentialCache()
        {
            base.ResetCredentialCache();
            client = null;
            serverInfo = null;
        }

        public override void Assign(BaseConnectionDataSource dataSource)
        {
            base.Assign(dataSource);
            if (dataSource is RDMSConnectionDataSource server)
            {
                server.Url = Url;
                server.UserName = UserName;
                server.SafePassword = SafePassword;
            }
        }
    }

    /// <summary>
    /// The server keeps no activity log that this client reads.
    /// </summary>
    public class RDMSLogSubDataSource : LogSubDataSource
    {
        public override bool IsSupported => false;
    }

    /// <summary>
    /// The signed-in user is the server's user.
    /// </summary>
    public class RDMSSecuritySubDataSource : SecuritySubDataSource
    {
        public override string CurrentLoggedUserName => (Parent as RDMSConnectionDataSource)?.UserName ?? base.CurrentLoggedUserName;
    }

    /// <summary>
    /// The server's REST API (JSON, basic authentication).
    /// </summary>
    public class RDMSWebClient
    {
        private readonly string baseAddress;
        private readonly string authorization;

        public RDMSWebClient(string baseAddress, string userName, string password)
        {
            this.baseAddress = (baseAddress ?? string.Empty).TrimEnd('/') + "/api/rdm/";
            authorization = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(userName + ":" + password));
        }

        public ConnectionInfoEntity[] GetConnections() => Send<ConnectionInfoEntity[]>("GET", "connections", null);

        public BaseResultEntity SaveConnection(ConnectionInfoEntity connection) => Send<BaseResultEntity>("POST", "connection", connection);

        public BaseResultEntity DeleteConnection(Guid id) => Send<BaseResultEntity>("DELETE", "connection/" + id, null);

        public DataSourceSettingsEntity GetSettings() => Send<DataSourceSettingsEntity>("GET", "settings", null);

        public BaseResultEntity SaveSettings(DataSourceSettingsEntity settings) => Send<BaseResultEntity>("POST", "settings", settings);

        public ConnectionStateInformation[] GetAllConnectionStates() => Send<ConnectionStateInformation[]>("GET", "states", null);

        public ConnectionStateInformationDetail GetCheckOut(Guid id) => Send<ConnectionStateInformationDetail>("GET", "checkout/" + id, null);

        public ConnectionStateInformationDetail GetLockEdit(Guid id) => Send<ConnectionStateInformationDetail>("GET", "lockedit/" + id, null);

        public BaseResultEntity CheckOut(Guid id, string comment, DateTime? expirationDate) => Send<BaseResultEntity>("POST", "checkout/" + id, new { Comment = comment, ExpirationDate = expirationDate, MachineName = Environment.MachineName });

        public BaseResultEntity CheckIn(Guid id) => Send<BaseResultEntity>("POST", "checkin/" + id, null);

        public BaseResultEntity LockEdit(Guid id) => Send<BaseResultEntity>("POST", "lockedit/" + id, new { MachineName = Environment.MachineName });

        public BaseResultEntity ReleaseLockEdit(Guid id) => Send<BaseResultEntity>("POST", "releaselockedit/" + id, null);

        public BaseResultEntity MarkAsClosed(Guid id) => Send<BaseResultEntity>("POST", "markasclosed/" + id, null);

        public BaseResultEntity MarkAsClosedRunnings(Guid id) => Send<BaseResultEntity>("POST", "markasclosedrunnings/" + id, null);

        private T Send<T>(string method, string path, object body)
        {
            var request = (HttpWebRequest)WebRequest.Create(baseAddress + path);
            request.Method = method;
            request.Accept = "application/json";
            request.Headers[HttpRequestHeader.Authorization] = authorization;
            if (body != null || method == "POST")
            {
                var bytes = Encoding.UTF8.GetBytes(body == null ? string.Empty : JsonConvert.SerializeObject(body));
                request.ContentType = "application/json";
                request.ContentLength = bytes.Length;
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
            }

            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    var text = reader.ReadToEnd();
                    return string.IsNullOrWhiteSpace(text) ? default(T) : JsonConvert.DeserializeObject<T>(text);
                }
            }
            catch (WebException ex) when ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.Unauthorized)
            {
                // The server refuses the user's name or password.
                throw new UserSecurityConnectionException(Properties.MsgResources.InvalidUserNameOrPasswordPleaseVerifyYourCredentials);
            }
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Daldevel.IdentityModel;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Business.Results;
using Daldevel.RemoteDesktopManager.Business.WebAuthentication;
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// A result of the online vault with its data.
    /// </summary>
    public class InfoResult<T> : BaseResultEntity
    {
        public T Data { get; set; }
    }

    /// <summary>
    /// The entries of the online vault from a version on, and the version they bring it to.
    /// </summary>
    public class ConnectionsResultEntity
    {
        public ConnectionInfoEntity[] Connections { get; set; } = new ConnectionInfoEntity[0];

        public byte[] Version { get; set; }
    }

    public class CacheValues
    {
        public string ConnectionCacheID { get; set; }

        public string IntelligentCacheID { get; set; }

        public byte[] Version { get; set; }
    }

    public class RDMOLoginParameters
    {
        public string DataSourceID { get; set; }
    }

    public class RDMODataSourceInfo
    {
        public Guid ID { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public int SubscriptionType { get; set; }
    }

    /// <summary>
    /// An entry as the online vault hands it out with the settings.
    /// </summary>
    public class RDMOConnectionInfo : ConnectionInfoEntity
    {
        public ConnectionInfoEntity ToConnectionInfoEntity()
        {
            return this;
        }
    }

    /// <summary>
    /// The settings of an online vault, with its entries when the server includes them.
    /// </summary>
    public class RDMODataSourceSettings : DataSourceSettings
    {
        public string Settings { get; set; }

        public bool IncludeConnections { get; set; }

        public RDMOConnectionInfo[] Connections { get; set; } = new RDMOConnectionInfo[0];

        public string ConnectionCacheID { get; set; }

        public string IntelligentCacheID { get; set; }

        public byte[] Version { get; set; }
    }

    public interface ICloudDataSource
    {
        string Server { get; }

        string UserName { get; }
    }

    /// <summary>
    /// The REST client of the online vault: JSON over HTTP with the bearer token of the signed-in
    /// user. A refused token (401) is refreshed once through OnRefreshToken.
    /// </summary>
    public partial class CloudWebClient
    {
        private readonly string baseAddress;

        public CloudWebClient(string baseAddress, DaldevelAuthenticationContext authenticationContext)
        {
            this.baseAddress = baseAddress.TrimEnd('/') + "/";
            AuthenticationContext = authenticationContext;
        }

        public event Func<string> OnRefreshToken;

        public DaldevelAuthenticationContext AuthenticationContext { get; }

        public DaldevelLoginCredentials DaldevelLoginCredentials { get; set; } = new DaldevelLoginCredentials();

        public bool UserCanceled { get; set; }

        public InfoResult<RDMOLoginEntity> Login(RDMOLoginParameters parameters) => Send<RDMOLoginEntity>("POST", "login", parameters);

        public void Logout() => Send<object>("POST", "logout", null);

        public InfoResult<DataSourceInfoEntity> GetDataSourceInfo() => Send<DataSourceInfoEntity>("GET", "datasourceinfo", null);

        public InfoResult<RDMODataSourceInfo[]> GetDataSources(string userName, string filter) => Send<RDMODataSourceInfo[]>("GET", "datasources?user=" + Uri.EscapeDataString(userName ?? string.Empty), null);

        public InfoResult<RDMOApplyLicenseResult> ApplyLicense(string key) => Send<RDMOApplyLicenseResult>("POST", "license", new { Key = key });

        public InfoResult<RDMODataSourceSettings> GetDataSourceSettingsAndConnectionsEx(byte[] version) => Send<RDMODataSourceSettings>("GET", "settings?version=" + ToHex(version), null);

        public InfoResult<ConnectionsResultEntity> GetConnectionsEx(byte[] version) => Send<ConnectionsResultEntity>("GET", "connections?version=" + ToHex(version), null);

        public InfoResult<CacheValues> GetConnectionCacheIDAndVersion(string dataSourceID) => Send<CacheValues>("GET", "cache", null);

        public InfoResult<byte[]> GetMaxSessionVersion(string dataSourceID) => Send<byte[]>("GET", "maxsessionversion", null);

        public BaseResultEntity SaveConnection(ConnectionInfoEntity connection) => Send<object>("POST", "connection", connection);

        public BaseResultEntity SaveConnections(ConnectionInfoEntity[] connections) => Send<object>("POST", "connections", connections);

        public BaseResultEntity DeleteConnection(string id) => Send<object>("DELETE", "connection/" + id, null);

        public BaseResultEntity SaveConnectionOverride(ConnectionOverrideInfoEntity settings) => Send<object>("POST", "override", settings);

        public BaseResultEntity SaveDataSourceSettings(DataSourceSettingsEntity settings) => Send<object>("POST", "settings", settings);

        protected virtual void SetRequestHeaders(HttpWebRequest webRequest)
        {
            webRequest.Accept = "application/json";
            if (!string.IsNullOrEmpty(DaldevelLoginCredentials?.BearerToken))
            {
                webRequest.Headers[HttpRequestHeader.Authorization] = "Bearer " + DaldevelLoginCredentials.BearerToken;
            }
        }

        private InfoResult<T> Send<T>(string method, string path, object body)
        {
            try
            {
                return SendOnce<T>(method, path, body);
            }
            catch (WebException ex) when ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.Unauthorized && OnRefreshToken != null)
            {
                DaldevelLoginCredentials.BearerToken = OnRefreshToken();
                return SendOnce<T>(method, path, body);
            }
        }

        private InfoResult<T> SendOnce<T>(string method, string path, object body)
        {
            var request = (HttpWebRequest)WebRequest.Create(baseAddress + path);
            request.Method = method;
            SetRequestHeaders(request);
            if (body != null)
            {
                var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
                request.ContentType = "application/json";
                request.ContentLength = bytes.Length;
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
            }

            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                var text = reader.ReadToEnd();
                return string.IsNullOrEmpty(text) ? new InfoResult<T> { Result = SaveResult.Success } : JsonConvert.DeserializeObject<InfoResult<T>>(text);
            }
        }

        private static string ToHex(byte[] version)
        {
            return string.Concat((version ?? BaseConnectionDataSource.MinVersion).Select(b => b.ToString("x2")));
        }
    }

    /// <summary>
    /// The client of the online vault's web API as the cloud manager creates it for a data source.
    /// </summary>
    public class RDMOWebApiClient : CloudWebClient
    {
        public RDMOWebApiClient(ICloudDataSource dataSource)
            : base(dataSource.Server + "/api/", Managers.CloudManager.CreateAuthenticationContext())
        {
            DataSource = dataSource;
        }

        public ICloudDataSource DataSource { get; }

        public string InitialUserName { get; set; }
    }

    public class RDMOAttachmentSubDataSource : AttachmentSubDataSource
    {
        public bool DataSourceAllowAttachments { get; set; }

        public override bool IsSupported => DataSourceAllowAttachments;
    }

    public class RDMOLogSubDataSource : LogSubDataSource
    {
        public bool DataSourceAllowConnectionLogs { get; set; }

        public override bool IsSupported => DataSourceAllowConnectionLogs;

        public override bool IsVersionHistorySupported => false;
    }

    public class RDMOSecuritySubDataSource : SecuritySubDataSource
    {
        public bool DataSourceAllowSharing { get; set; }

        public override string CurrentLoggedUserName => (Parent as RDMOConnectionDataSource)?.LoginInfo?.UserName ?? (Parent as RDMOConnectionDataSource)?.UserName ?? base.CurrentLoggedUserName;
    }

    public class RDMOInformationSubDataSource : InformationSubDataSource
    {
    }
}

namespace Daldevel.RemoteDesktopManager.Business.WebAuthentication
{
    public class DaldevelLoginCredentials
    {
        public string BearerToken { get; set; }

        public string RefreshToken { get; set; }
    }
}

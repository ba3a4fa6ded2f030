using System;
using System.Collections.Generic;
using Daldevel.Hub.Interoperability.Entities.Authentication;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.DataSources.Hub;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.RDMOProxy;

namespace Daldevel.RemoteDesktopManager.RDMOProxy
{
    /// <summary>
    /// A signed-in cloud account: its tokens and its web client.
    /// </summary>
    public interface IRDMOClient
    {
        bool IsLogged { get; set; }

        bool UserCanceled { get; set; }

        string Email { get; }

        string BearerToken { get; }

        string RefreshToken { get; }

        CloudWebClient WebClient { get; }

        RDMOLoginEntity Login(string userName, string password, bool useApplicationPassword, string application, string twoFactorCode);

        void PersistHeader(RDMOLoginEntity loginResult);

        void UpdateTokens(LucidTokens tokens);
    }
}

namespace Daldevel.RemoteDesktopManager.Business.DataSources.Hub
{
    /// <summary>
    /// A password hub of the cloud account.
    /// </summary>
    public class PasswordHub
    {
        public string Url { get; set; }

        public string Name { get; set; }
    }
}

namespace Daldevel.RemoteDesktopManager.Business.DataSources.RDMO.Clients
{
    /// <summary>
    /// The cloud account of a hub credential entry, signed in with its user and application
    /// password at the sign-in service.
    /// </summary>
    public class RDMOAccountClient : IRDMOClient
    {
        private readonly string applicationPassword;

        public RDMOAccountClient(string server, string email, string applicationPassword)
        {
            Email = email;
            this.applicationPassword = applicationPassword;
            WebClient = new CloudWebClient(server.TrimEnd('/') + "/api/", CloudManager.CreateAuthenticationContext());
        }

        public bool IsLogged { get; set; }

        public bool UserCanceled { get; set; }

        public string Email { get; }

        public string BearerToken { get; private set; }

        public string RefreshToken { get; private set; }

        public CloudWebClient WebClient { get; }

        public RDMOLoginEntity Login(string userName, string password, bool useApplicationPassword, string application, string twoFactorCode)
        {
            var token = new WebAuthentication.WebAuthentication(WebClient.AuthenticationContext).ApplicationPasswordToken(userName ?? Email, password ?? applicationPassword);
            if (string.IsNullOrEmpty(token))
            {
                return new RDMOLoginEntity { Result = RDMOLoginResult.InvalidCredentials, Email = Email };
            }

            BearerToken = token;
            return new RDMOLoginEntity { Result = RDMOLoginResult.Granted, Email = Email, UserName = userName ?? Email };
        }

        public void PersistHeader(RDMOLoginEntity loginResult)
        {
            WebClient.DaldevelLoginCredentials.BearerToken = BearerToken;
            WebClient.DaldevelLoginCredentials.RefreshToken = RefreshToken;
        }

        public void UpdateTokens(LucidTokens tokens)
        {
            BearerToken = tokens.AccessToken;
            RefreshToken = tokens.RefreshToken;
            PersistHeader(null);
        }
    }

    /// <summary>
    /// The cloud account of each hub credential entry, made from the entry the first time.
    /// </summary>
    public static class RDMOWebApiClientRegistry
    {
        private static readonly Dictionary<Guid, IRDMOClient> Clients = new Dictionary<Guid, IRDMOClient>();

        public static IRDMOClient Get(Guid connectionID)
        {
            lock (Clients)
            {
                if (!Clients.TryGetValue(connectionID, out var client))
                {
                    var credentials = ConnectionManager.FindConnection(connectionID)?.Credentials ?? throw new InvalidOperationException("Unknown entry: " + connectionID);
                    client = new RDMOAccountClient(credentials.DaldevelHubCloudServer, credentials.DaldevelHubCloudUserName, credentials.DaldevelHubCloudApplicationPassword);
                    Clients[connectionID] = client;
                }

                return client;
            }
        }

        public static void Remove(Guid connectionID)
        {
            lock (Clients)
            {
                Clients.Remove(connectionID);
            }
        }
    }
}

namespace Daldevel.RemoteDesktopManager.Business
{
    public partial class CredentialsConnection
    {
        /// <summary>
        /// The password hub and its master key.
        /// </summary>
        public string DaldevelHubUrl { get; set; }

        public string DaldevelHubMasterKey { get; set; }

        public Guid DaldevelHubVaultID { get; set; }

        public Guid DaldevelHubEntryID { get; set; }

        /// <summary>
        /// The cloud account that signs in to the hub.
        /// </summary>
        public string DaldevelHubCloudServer { get; set; }

        public string DaldevelHubCloudUserName { get; set; }

        public string DaldevelHubCloudApplicationPassword { get; set; }
    }

}

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public partial class CloudWebClient
    {
        public InfoResult<PasswordHub[]> GetHubs() => Send<PasswordHub[]>("GET", "hubs", null);
    }
}

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The cloud account that lists the vaults of a hub for an import.
    /// </summary>
    public static class DaldevelHubImporterManager
    {
        public static IRDMOClient HubClientImporter { get; set; }

        public static bool IsLogged { get; set; }

        public static Daldevel.Hub.Interoperability.Entities.HubVault[] GetVaults(Daldevel.Hub.Interoperability.Entities.Instances.HubInstance instance)
        {
            return instance.GetVaults().Data;
        }
    }
}

namespace Daldevel.RemoteDesktopManager.Services
{
    using Daldevel.Hub.Interoperability.Entities;
    using Daldevel.Hub.Interoperability.Entities.Entries;
    using Daldevel.Hub.Interoperability.Entities.Instances;

    public interface IDaldevelHubService : IService
    {
        IRDMOClient HubClientImporter { get; }

        bool IsLoggedToImporter { get; set; }

        bool ConnectToHub(string host, string masterKey, Guid connectionID);

        HubEntry[] GetEntries(HubInstance instance, Guid vaultID);

        HubEntry GetEntry(HubInstance instance, Guid id);

        HubVault GetVault(HubInstance instance, Guid id);

        HubVault[] GetVaults(HubInstance instance);

        bool LoginToLucid(IRDMOClient hubClient, string username = null);
    }
}

namespace Daldevel.Cloud.ApiWrapper.Models
{
}

namespace Daldevel.Hub.Interoperability.Entities.Instances
{
    using System;
    using System.Net;
    using Daldevel.Hub.Interoperability.Api;
    using Daldevel.Hub.Interoperability.Common;
    using Daldevel.Hub.Interoperability.Entities.Entries;
    using Daldevel.Hub.Interoperability.Exceptions;

    /// <summary>
    /// One open connection to a Hub: its REST client and the master key that decrypts the
    /// sensitive data of its entries.
    /// </summary>
    public class HubInstance
    {
        private const string EntriesRoute = "/hub/v1/entries";

        private const string VaultsRoute = "/hub/v1/vaults";

        internal HubInstance(string host, string masterKey, RestClient restClient)
        {
            this.Host = host;
            this.MasterKey = masterKey;
            this.RestClient = restClient;
        }

        public string Host { get; }

        private string MasterKey { get; }

        private RestClient RestClient { get; }

        public InfoDataEntity<HubEntry> GetEntry(Guid id, bool includeSensitiveData)
        {
            var result = this.GetData<HubEntry>(EntriesRoute + "/" + id + "?includeSensitiveData=" + includeSensitiveData);

            if (includeSensitiveData && result.Data != null)
            {
                result.Data.Decrypt(this);
            }

            return result;
        }

        public InfoDataEntity<HubEntry[]> GetEntrySummaries(Guid vaultId)
        {
            return this.GetData<HubEntry[]>(VaultsRoute + "/" + vaultId + "/entries");
        }

        public InfoDataEntity<HubVault> GetVault(Guid id)
        {
            return this.GetData<HubVault>(VaultsRoute + "/" + id);
        }

        public InfoDataEntity<HubVault[]> GetVaults()
        {
            return this.GetData<HubVault[]>(VaultsRoute);
        }

        internal static SaveResult GetResult(WebException exception)
        {
            var response = exception.Response as HttpWebResponse;

            return response != null && response.StatusCode == HttpStatusCode.Forbidden ? SaveResult.Forbidden : SaveResult.Error;
        }

        internal string Decrypt(string value)
        {
            return EncryptionUtils.GibberishAesDecrypt(value, this.MasterKey);
        }

        internal string Encrypt(string value)
        {
            return EncryptionUtils.GibberishAesEncrypt(value, this.MasterKey);
        }

        /// <summary>
        /// Checks the master key with the server and takes the token that later requests carry.
        /// </summary>
        internal void Open()
        {
            InfoDataEntity<AssetToken> result;

            try
            {
                var login = new AssetLogin { MasterKeyHash = EncryptionUtils.CreateSHAHash(this.MasterKey) };

                result = this.Send(() => new TokensApi(this.RestClient).Create(login));
            }
            catch (WebException ex)
            {
                throw new HubException(GetResult(ex), ex.Message, null);
            }

            if (result.Result == SaveResult.Forbidden)
            {
                throw new InvalidMasterKeyHubException(result.ErrorMessage, result.DetailedErrorMessage);
            }

            if (result.Result != SaveResult.Success)
            {
                throw new HubException(result.Result, result.ErrorMessage, result.DetailedErrorMessage);
            }

            this.RestClient.TokenID = result.Data.TokenID;
        }

        private InfoDataEntity<T> GetData<T>(string apiUrl)
        {
            try
            {
                return this.Send(() => this.RestClient.GetData<T>(apiUrl));
            }
            catch (WebException ex)
            {
                return new InfoDataEntity<T> { Result = GetResult(ex), ErrorMessage = ex.Message, DetailedErrorMessage = ex.Message };
            }
        }

        /// <summary>
        /// A request refused for its access token is sent once more after the token is refreshed.
        /// </summary>
        private T Send<T>(Func<T> request)
        {
            try
            {
                return request();
            }
            catch (WebException ex)
            {
                var response = ex.Response as HttpWebResponse;

                if (response == null || response.StatusCode != HttpStatusCode.Unauthorized || !this.RestClient.RefreshAccessToken())
                {
                    throw;
                }
            }

            return request();
        }
    }
}

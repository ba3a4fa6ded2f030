namespace Daldevel.Hub.Interoperability.Manager
{
    using System.Net;
    using Daldevel.Hub.Interoperability.Api;
    using Daldevel.Hub.Interoperability.Common;
    using Daldevel.Hub.Interoperability.Entities.Authentication;
    using Daldevel.Hub.Interoperability.Entities.Instances;
    using Daldevel.Hub.Interoperability.Exceptions;

    public static class HubManager
    {
        private const string ApiRoute = "/api";

        /// <summary>
        /// Reads the server's version, then opens an instance with the master key; failures come
        /// back as HubException, a wrong master key as InvalidMasterKeyHubException.
        /// </summary>
        public static HubInstance Connect(string host, string masterKey, LucidContext lucidContext)
        {
            InfoDataEntity<AssetServerInformation> serverInformation;

            try
            {
                serverInformation = ServerInformationApi.GetServerInformation(host);
            }
            catch (WebException ex)
            {
                throw new HubException(HubInstance.GetResult(ex), ex.Message, null);
            }

            if (serverInformation.Result != SaveResult.Success || serverInformation.Data == null)
            {
                throw new HubException(serverInformation.Result, serverInformation.ErrorMessage, serverInformation.DetailedErrorMessage);
            }

            var instance = new HubInstance(host, masterKey, new RestClient(host.TrimEnd('/') + ApiRoute, lucidContext, serverInformation.Data));
            instance.Open();

            return instance;
        }
    }
}

/*
 * Issues tokens by posting an AssetLogin as JSON to the tokens route through a shared RestClient,
 * and returns the reply typed as InfoDataEntity<AssetToken>.
 */
namespace Daldevel.Hub.Interoperability.Api
{
    using System;
    using Daldevel.Hub.Interoperability.Common;

    public class TokensApi
    {
        private const string RoutePrefix = "/hub/v1/tokens";

        public TokensApi(RestClient restClient)
        {
            this.RestClient = restClient;
        }

        private RestClient RestClient { get; set; }

        public InfoDataEntity<AssetToken> Create(AssetLogin login)
        {
            // A null login is rejected before any request is sent.
            if (login == null)
            {
                throw new ArgumentNullException(nameof(login));
            }

            return this.RestClient.PostRequest<AssetLogin, InfoDataEntity<AssetToken>>(RoutePrefix, login);
        }
    }
}

/*
 * Holds the issuer, signing key set, and authorize and token endpoints copied from an OpenID
 * discovery response; JwtValidation reads the issuer and key set.
 */
using IdentityModel.Jwk;
using IdentityModel.Client;

namespace Daldevel.RemoteDesktopManager.Business.WebAuthentication
{
    public class Endpoints
    {
        /// <summary>
        /// Values are copied once, so a changed discovery document needs a new instance.
        /// </summary>
        public Endpoints(DiscoveryDocumentResponse discovery)
        {
            KeySet = discovery.KeySet;
            Issuer = discovery.Issuer;
            AuthorizeEndpoint = discovery.AuthorizeEndpoint;
            TokenEndpoint = discovery.TokenEndpoint;
        }

        public string Issuer
        {
            get;
        }

        public string TokenEndpoint
        {
            get;
        }

        public string AuthorizeEndpoint
        {
            get;
        }

        public JsonWebKeySet KeySet
        {
            get;
        }
    }
}

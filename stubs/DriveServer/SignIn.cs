// The OAuth 2 sign-in server of the drive-service stand-in (DriveServer.cs), for one registered
// client: /oauth/authorize signs the user in at once and sends the browser back to the redirect
// address with a code; /oauth/token trades a code (checking its redirect address and PKCE
// verifier), a refresh token or the client's own credentials for tokens, and refuses a wrong client
// secret. The route families take only the access tokens issued here, until they expire.
namespace DriveServer
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Security.Cryptography;
    using System.Text;

    public sealed class SignIn : IFamily
    {
        private readonly string clientId;
        private readonly string clientSecret;
        private readonly Dictionary<string, NameValueCollection> codes = new Dictionary<string, NameValueCollection>();
        private readonly Dictionary<string, DateTime> accessTokens = new Dictionary<string, DateTime>();
        private readonly HashSet<string> refreshTokens = new HashSet<string>();

        public SignIn(string clientId, string clientSecret)
        {
            this.clientId = clientId;
            this.clientSecret = clientSecret;
            this.TokenLifetime = 3600;
        }

        /// <summary>Seconds an access token lives.</summary>
        public int TokenLifetime { get; set; }

        /// <summary>Refresh-token grants served so far.</summary>
        public int Refreshed { get; private set; }

        public bool Claims(Request request)
        {
            return request.Path == "/oauth/authorize" || request.Path == "/oauth/token";
        }

        public Response Serve(Request request)
        {
            if (request.Path == "/oauth/authorize")
            {
                NameValueCollection query = request.Query;
                if (query["client_id"] != this.clientId || query["response_type"] != "code" || string.IsNullOrEmpty(query["redirect_uri"]))
                {
                    return Response.Text(400, "Unknown client or request.");
                }

                string code = NewToken();
                this.codes[code] = query;
                string back = query["redirect_uri"] + (query["redirect_uri"].Contains("?") ? "&" : "?") + "code=" + code + (query["state"] != null ? "&state=" + Uri.EscapeDataString(query["state"]) : "");
                return new Response(302).With("Location", back);
            }

            NameValueCollection form = request.Form;
            string id = form["client_id"], secret = form["client_secret"];
            string basic = request.Header("Authorization");
            if (basic.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                string pair = Encoding.UTF8.GetString(Convert.FromBase64String(basic.Substring(6).Trim()));
                id = Uri.UnescapeDataString(pair.Substring(0, pair.IndexOf(':')));
                secret = Uri.UnescapeDataString(pair.Substring(pair.IndexOf(':') + 1));
            }

            if (id != this.clientId || secret != this.clientSecret)
            {
                return Error(401, "invalid_client", "The client id or secret is wrong.");
            }

            switch (form["grant_type"])
            {
                case "authorization_code":
                    NameValueCollection asked;
                    if (form["code"] == null || !this.codes.TryGetValue(form["code"], out asked))
                    {
                        return Error(400, "invalid_grant", "Unknown or used code.");
                    }

                    this.codes.Remove(form["code"]);
                    if (asked["redirect_uri"] != form["redirect_uri"] || !Verifies(asked, form["code_verifier"]))
                    {
                        return Error(400, "invalid_grant", "The redirect address or the code verifier does not match the request.");
                    }

                    return this.Issue(true);
                case "refresh_token":
                    if (form["refresh_token"] == null || !this.refreshTokens.Contains(form["refresh_token"]))
                    {
                        return Error(400, "invalid_grant", "Unknown refresh token.");
                    }

                    this.Refreshed++;
                    return this.Issue(false, form["refresh_token"]);
                case "client_credentials":
                    return this.Issue(false);
                default:
                    return Error(400, "unsupported_grant_type", "Grant type not served.");
            }
        }

        /// <summary>Whether the request carries an access token issued here that has not expired.</summary>
        public bool Admits(Request request)
        {
            string header = request.Header("Authorization");
            DateTime expires;
            return header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase)
                && this.accessTokens.TryGetValue(Uri.UnescapeDataString(header.Substring(7).Trim()), out expires)
                && expires > DateTime.UtcNow;
        }

        private Response Issue(bool withRefresh, string refresh = null)
        {
            string access = NewToken();
            this.accessTokens[access] = DateTime.UtcNow.AddSeconds(this.TokenLifetime);
            var reply = new Dictionary<string, object> { { "access_token", access }, { "token_type", "bearer" }, { "expires_in", this.TokenLifetime } };
            if (withRefresh)
            {
                refresh = NewToken();
                this.refreshTokens.Add(refresh);
            }

            if (refresh != null)
            {
                reply["refresh_token"] = refresh;
            }

            return Response.Json(reply);
        }

        private static bool Verifies(NameValueCollection asked, string verifier)
        {
            string challenge = asked["code_challenge"];
            if (challenge == null)
            {
                return true;
            }

            if (verifier == null)
            {
                return false;
            }

            if (asked["code_challenge_method"] != "S256")
            {
                return challenge == verifier;
            }

            using (var sha = SHA256.Create())
            {
                string hashed = Convert.ToBase64String(sha.ComputeHash(Encoding.ASCII.GetBytes(verifier))).TrimEnd('=').Replace('+', '-').Replace('/', '_');
                return hashed == challenge;
            }
        }

        private static Response Error(int status, string error, string description)
        {
            return Response.Json(new Dictionary<string, object> { { "error", error }, { "error_description", description } }, status);
        }

        private static string NewToken()
        {
            var bytes = new byte[24];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }

            return Convert.ToBase64String(bytes).Replace('+', '-').Replace('/', '_').TrimEnd('=');
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Daldevel.IdentityModel;
using Newtonsoft.Json.Linq;

namespace Daldevel.RemoteDesktopManager.Business.WebAuthentication
{
    /// <summary>
    /// Sign-in to the online services with OpenID Connect: the authority's discovery document
    /// gives its token endpoint; an application password or a refresh token is exchanged there for
    /// a bearer token, and an interactive sign-in goes through the context's sign-in window.
    /// </summary>
    public class WebAuthentication
    {
        private readonly DaldevelAuthenticationContext context;
        private string tokenEndpoint;
        private string authorizeEndpoint;

        public WebAuthentication(DaldevelAuthenticationContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// The bearer token for the user's application password; null when the authority refuses
        /// it.
        /// </summary>
        public string ApplicationPasswordToken(string userName, string applicationPassword)
        {
            var answer = RequestToken(new Dictionary<string, string>
            {
                ["grant_type"] = "password",
                ["username"] = userName ?? string.Empty,
                ["password"] = applicationPassword ?? string.Empty,
            });
            return (string)answer?["access_token"];
        }

        /// <summary>
        /// A new refresh token and bearer token for a refresh token (both empty when refused).
        /// </summary>
        public (string, string) RefreshToken(string refreshToken)
        {
            var answer = RequestToken(new Dictionary<string, string>
            {
                ["grant_type"] = "refresh_token",
                ["refresh_token"] = refreshToken ?? string.Empty,
            });
            return answer == null ? (string.Empty, string.Empty) : ((string)answer["refresh_token"], (string)answer["access_token"]);
        }

        /// <summary>
        /// The interactive sign-in: the sign-in window opens the authority's page and reports the
        /// redirect with the authorization code, which is exchanged for tokens. Null when there is
        /// no window or the user closes it.
        /// </summary>
        public DaldevelLoginCredentials Authenticate(string userName, bool prompt)
        {
            var browser = context?.Browser;
            if (browser == null)
            {
                return null;
            }

            Discover();
            string code = null;
            var closed = false;
            browser.OnNavigating += (sender, uri) =>
            {
                if (uri != null && uri.ToString().StartsWith(context.RedirectUri, StringComparison.OrdinalIgnoreCase))
                {
                    code = ParseQuery(uri.Query).TryGetValue("code", out var value) ? value : null;
                    browser.Close();
                }
            };
            browser.OnClosing += (sender, isClosed) => closed = true;
            browser.Open(string.Format("{0}?client_id={1}&response_type=code&redirect_uri={2}&scope={3}&login_hint={4}{5}", authorizeEndpoint, Uri.EscapeDataString(context.ClientID ?? string.Empty), Uri.EscapeDataString(context.RedirectUri ?? string.Empty), Uri.EscapeDataString(string.Join(" ", context.Scope)), Uri.EscapeDataString(userName ?? string.Empty), prompt || context.ForcePrompt ? "&prompt=login" : string.Empty));
            if (code == null || (closed && code == null))
            {
                return null;
            }

            var answer = RequestToken(new Dictionary<string, string> { ["grant_type"] = "authorization_code", ["code"] = code, ["redirect_uri"] = context.RedirectUri });
            return answer == null ? null : new DaldevelLoginCredentials { BearerToken = (string)answer["access_token"], RefreshToken = (string)answer["refresh_token"] };
        }

        private JObject RequestToken(Dictionary<string, string> form)
        {
            Discover();
            form["client_id"] = context.ClientID ?? string.Empty;
            form["scope"] = string.Join(" ", context.Scope);
            var body = Encoding.UTF8.GetBytes(string.Join("&", form.Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value ?? string.Empty))));
            var request = (HttpWebRequest)WebRequest.Create(tokenEndpoint);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = body.Length;
            using (var stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }

            try
            {
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    return JObject.Parse(reader.ReadToEnd());
                }
            }
            catch (WebException ex) when ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.BadRequest)
            {
                return null;
            }
        }

        private void Discover()
        {
            if (tokenEndpoint != null)
            {
                return;
            }

            var request = WebRequest.Create(context.Authority.TrimEnd('/') + "/.well-known/openid-configuration");
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                var document = JObject.Parse(reader.ReadToEnd());
                tokenEndpoint = (string)document["token_endpoint"];
                authorizeEndpoint = (string)document["authorization_endpoint"];
            }
        }

        private static Dictionary<string, string> ParseQuery(string query)
        {
            return (query ?? string.Empty).TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Split(new[] { '=' }, 2))
                .ToDictionary(p => Uri.UnescapeDataString(p[0]), p => p.Length > 1 ? Uri.UnescapeDataString(p[1]) : string.Empty);
        }
    }
}

// Stand-in for the services the client's online data sources talk to, in one small HTTP server on
// 127.0.0.1:
// - the sign-in service (OpenID Connect discovery and token endpoint): an application password or
//   a refresh token is exchanged for a bearer token;
// - the online vault's API under /api/: login to a vault with the bearer token, the vault's
//   information, settings and entries (kept as the client sends them: encrypted data, readable
//   metadata), saving and deleting entries; a request without a valid bearer token gets 401,
//   except login, which answers InvalidCredentials;
// - the entry server's API under /api/rdm/: serverInfo (XML) without sign-in, then, with the
//   user's name and password (basic authentication), its entries, settings, check-outs and edit
//   locks.
// The sign-in service also signs an ID token (RS256, key published at /.well-known/jwks) for the
// scope openid: issuer, audience (the client id), subject, sign-in time, provider, method and the
// user's "claims" of the data.
// - the password manager's REST API under /PWMP/API/v20/ (its "pmpro" data): resources, their
//   accounts, an account's details and password, for a known AUTHTOKEN (query string); any other
//   token gets the status "Failed".
// - the password service of the password-manager library's stand-in (stubs/PasswordManagerAccess):
//   POST /lastpass/login with a user's name and master password gives the user's accounts of
//   its "lastpass" data; a wrong password gets 401. POST /onepassword/vaults with a user's name,
//   master password and account key gives the vaults of its "onepassword" data (401 otherwise).
// - GET /api/hubs with a bearer token: the password hubs of the user ("hubs" of the user's data:
//   url and name); IsAccessToken tells a hub stand-in which bearer tokens this service gave out.
// Nothing is written back to the data file: what the clients change lives as long as the server.
namespace VaultServer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;
    using System.Web;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public partial class VaultServer
    {
        // Values of the client's enumerations as they travel in JSON.
        private const int SaveSuccess = 1;
        private const int SaveSaved = 2;
        private const int SaveDeleted = 4;
        private const int SaveAccessDenied = 5;
        private const int SaveNotFound = 6;
        private const int LoginSuccess = 1;
        private const int LoginInvalidCredentials = 3;
        private const int LicenseInvalid = 3;
        private const int StateCheckOut = 4;
        private const int StateLockEdit = 5;
        private const int StateOpened = 1;
        private const int StateRunning = 2;

        private readonly JObject data;
        private readonly Dictionary<string, Session> accessTokens = new Dictionary<string, Session>();
        private readonly Dictionary<string, string> refreshTokens = new Dictionary<string, string>();
        private readonly RSA signingKey = new RSACryptoServiceProvider(2048);
        private HttpListener listener;
        private string baseAddress;

        /// <param name="data">
        /// { "users": [ { "name", "email", "applicationPassword", "password" } ],
        ///   "vaults": [ { "id", "name", "description", "subscriptionType", "users": [ name ],
        ///                 "allowAttachments", "allowConnectionLogs", "allowSharing", "settings",
        ///                 "entries": [ { "ID", "Data", "MetaData": { "Name", "Group", "ConnectionType", "Host", "UserName" }, "SecurityGroup" } ] } ],
        ///   "server": { "name", "version", "supportsMarkAsClosedRunnings", "settings", "entries": [ ... ] } }
        /// </param>
        public VaultServer(JObject data)
        {
            this.data = data;
        }

        public void Start(int port)
        {
            this.baseAddress = "http://127.0.0.1:" + port + "/";
            this.listener = new HttpListener();
            this.listener.Prefixes.Add(this.baseAddress);
            this.listener.Start();
            new Thread(this.Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            this.listener.Close();
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = this.listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                ThreadPool.QueueUserWorkItem(_ => this.Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var reply = new Reply();

            try
            {
                lock (this.data)
                {
                    this.Route(request, request.Url.AbsolutePath.TrimEnd('/'), reply);
                }
            }
            catch (Exception ex)
            {
                reply.Status = 500;
                reply.Json(new { error = ex.Message });
            }

            var body = reply.Bytes ?? Encoding.UTF8.GetBytes(reply.Body ?? string.Empty);
            if (reply.Authenticate != null)
            {
                context.Response.AddHeader("WWW-Authenticate", reply.Authenticate);
            }

            if (reply.LastModified != null)
            {
                context.Response.AddHeader("Last-Modified", reply.LastModified.Value.ToString("R"));
            }

            context.Response.StatusCode = reply.Status;
            context.Response.ContentType = reply.ContentType;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private void Route(HttpListenerRequest request, string path, Reply reply)
        {
            var method = request.HttpMethod;

            if (this.RouteMachine(request, path, reply))
            {
                return;
            }

            if (method == "GET" && path == "/.well-known/openid-configuration")
            {
                reply.Json(new
                {
                    issuer = this.baseAddress,
                    token_endpoint = this.baseAddress + "connect/token",
                    authorization_endpoint = this.baseAddress + "connect/authorize",
                    jwks_uri = this.baseAddress + ".well-known/jwks",
                });
                return;
            }

            if (method == "GET" && path == "/.well-known/jwks")
            {
                var key = this.signingKey.ExportParameters(false);
                reply.Json(new { keys = new[] { new { kty = "RSA", use = "sig", alg = "RS256", kid = "vault", e = Base64Url(key.Exponent), n = Base64Url(key.Modulus) } } });
                return;
            }

            if (method == "POST" && path == "/connect/token")
            {
                this.Token(HttpUtility.ParseQueryString(ReadBody(request)), reply);
                return;
            }

            if (method == "POST" && path == "/lastpass/login")
            {
                var form = HttpUtility.ParseQueryString(ReadBody(request));
                var user = this.data["lastpass"]?["users"].OfType<JObject>().FirstOrDefault(u => (string)u["username"] == form["username"] && (string)u["password"] == form["password"]);
                if (user == null)
                {
                    reply.Status = 401;
                    reply.Json(new { error = "invalid_credentials" });
                    return;
                }

                reply.Json(user["accounts"]);
                return;
            }

            if (method == "POST" && path == "/onepassword/vaults")
            {
                var form = HttpUtility.ParseQueryString(ReadBody(request));
                var user = this.data["onepassword"]?["users"].OfType<JObject>().FirstOrDefault(u => (string)u["username"] == form["username"] && (string)u["password"] == form["password"] && (string)u["accountKey"] == form["accountKey"]);
                if (user == null)
                {
                    reply.Status = 401;
                    reply.Json(new { error = "invalid_credentials" });
                    return;
                }

                reply.Json(user["vaults"]);
                return;
            }

            if (path.StartsWith("/PWMP/API/v20/", StringComparison.Ordinal))
            {
                this.PasswordManager(request.QueryString, path.Substring("/PWMP/API/v20/".Length), reply);
                return;
            }

            if (path.StartsWith("/api/rdm/", StringComparison.Ordinal))
            {
                this.RouteServer(request, path.Substring("/api/rdm/".Length), reply);
                return;
            }

            if (path.StartsWith("/api/", StringComparison.Ordinal))
            {
                this.RouteVault(request, path.Substring("/api/".Length), reply);
                return;
            }

            reply.NotFound();
        }

        #region Sign-in service

        private void Token(System.Collections.Specialized.NameValueCollection form, Reply reply)
        {
            string userName = null;
            switch (form["grant_type"])
            {
                case "password":
                    var user = this.User(form["username"]);
                    if (user != null && !string.IsNullOrEmpty((string)user["applicationPassword"]) && (string)user["applicationPassword"] == form["password"])
                    {
                        userName = (string)user["name"];
                    }

                    break;
                case "refresh_token":
                    var refreshToken = form["refresh_token"] ?? string.Empty;
                    if (this.refreshTokens.TryGetValue(refreshToken, out userName))
                    {
                        this.refreshTokens.Remove(refreshToken);
                    }

                    break;
            }

            if (userName == null)
            {
                reply.Status = 400;
                reply.Json(new { error = "invalid_grant" });
                return;
            }

            var accessToken = NewToken();
            var newRefreshToken = NewToken();
            this.accessTokens[accessToken] = new Session { UserName = userName };
            this.refreshTokens[newRefreshToken] = userName;
            var scopes = (form["scope"] ?? string.Empty).Split(' ');
            var idToken = scopes.Contains("openid") ? this.IdToken(userName, form["client_id"]) : null;
            reply.Json(new { access_token = accessToken, refresh_token = newRefreshToken, token_type = "Bearer", expires_in = 3600, id_token = idToken });
        }

        private string IdToken(string userName, string clientId)
        {
            var now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            var claims = new JObject
            {
                ["iss"] = this.baseAddress,
                ["aud"] = clientId,
                ["sub"] = userName,
                ["iat"] = now,
                ["nbf"] = now,
                ["exp"] = now + 3600,
                ["auth_time"] = now,
                ["idp"] = "local",
                ["amr"] = new JArray("pwd"),
            };
            if (this.User(userName)?["claims"] is JObject extra)
            {
                claims.Merge(extra);
            }

            var header = Base64Url(Encoding.UTF8.GetBytes(new JObject { ["alg"] = "RS256", ["typ"] = "JWT", ["kid"] = "vault" }.ToString(Formatting.None)));
            var payload = Base64Url(Encoding.UTF8.GetBytes(claims.ToString(Formatting.None)));
            var signature = this.signingKey.SignData(Encoding.ASCII.GetBytes(header + "." + payload), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            return header + "." + payload + "." + Base64Url(signature);
        }

        private static string Base64Url(byte[] bytes)
        {
            return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        #endregion

        #region Password manager

        private void PasswordManager(System.Collections.Specialized.NameValueCollection query, string operation, Reply reply)
        {
            var manager = (JObject)this.data["pmpro"];
            if (manager == null || !manager["tokens"].Values<string>().Contains(query["AUTHTOKEN"] ?? string.Empty))
            {
                reply.Json(new { operation = new { result = new { status = "Failed", message = "Invalid authentication token." } } });
                return;
            }

            var resources = manager["resources"].OfType<JObject>().ToArray();
            var resource = resources.FirstOrDefault(r => (string)r["ResourceID"] == query["RESOURCEID"]);
            var account = resource?["Accounts"].OfType<JObject>().FirstOrDefault(a => (string)a["AccountID"] == query["ACCOUNTID"]);
            object details;
            switch (operation)
            {
                case "GetResources":
                    details = resources.Select(r => new { ResourceID = r["ResourceID"], ResourceName = r["ResourceName"], ResourceDescription = r["ResourceDescription"] });
                    break;
                case "GetResourceAccountList" when resource != null:
                    details = new { Accounts = resource["Accounts"].OfType<JObject>().Select(a => new { AccountID = a["AccountID"], AccountName = a["AccountName"] }) };
                    break;
                case "GetResourceAccountDetails" when account != null:
                    details = new { ResourceName = resource["ResourceName"], AccountName = account["AccountName"], Description = account["Description"] };
                    break;
                case "GetPasswordValue" when account != null:
                    details = new { Password = account["Password"] };
                    break;
                default:
                    reply.Json(new { operation = new { result = new { status = "Failed", message = "No such resource or account." } } });
                    return;
            }

            reply.Json(new { operation = new { result = new { status = "Successful", message = string.Empty }, Details = details } });
        }

        #endregion

        #region Online vault

        /// <summary>
        /// Whether the token is a bearer token this service gave out (and did not take back).
        /// </summary>
        public bool IsAccessToken(string token)
        {
            lock (this.data)
            {
                return token != null && this.accessTokens.ContainsKey(token);
            }
        }

        private void RouteVault(HttpListenerRequest request, string route, Reply reply)
        {
            var method = request.HttpMethod;
            var authorization = request.Headers["Authorization"] ?? string.Empty;
            Session session = null;
            if (authorization.StartsWith("Bearer ", StringComparison.Ordinal))
            {
                this.accessTokens.TryGetValue(authorization.Substring("Bearer ".Length), out session);
            }

            if (method == "POST" && route == "login")
            {
                var vaultID = (string)JObject.Parse(ReadBody(request))["DataSourceID"];
                var vault = session == null ? null : this.Vault(vaultID);
                if (vault == null || !vault["users"].Values<string>().Contains(session.UserName, StringComparer.OrdinalIgnoreCase))
                {
                    reply.Json(new { Result = SaveSuccess, Data = new { Result = LoginInvalidCredentials } });
                    return;
                }

                session.VaultID = (string)vault["id"];
                var user = this.User(session.UserName);
                reply.Json(new { Result = SaveSuccess, Data = new { Result = LoginSuccess, UserName = (string)user["name"], Email = (string)user["email"] } });
                return;
            }

            if (session == null)
            {
                reply.Status = 401;
                reply.Json(new { error = "invalid_token" });
                return;
            }

            if (method == "GET" && route == "datasources")
            {
                var mine = this.data["vaults"].Where(v => v["users"].Values<string>().Contains(session.UserName, StringComparer.OrdinalIgnoreCase));
                reply.Json(new { Result = SaveSuccess, Data = mine.Select(v => new { ID = (string)v["id"], Name = (string)v["name"], Description = (string)v["description"], SubscriptionType = (int?)v["subscriptionType"] ?? 0 }) });
                return;
            }

            if (method == "GET" && route == "hubs")
            {
                reply.Json(new { Result = SaveSuccess, Data = this.User(session.UserName)?["hubs"] ?? new JArray() });
                return;
            }

            if (method == "POST" && route == "logout")
            {
                this.accessTokens.Remove(authorization.Substring("Bearer ".Length));
                reply.Json(new { Result = SaveSuccess });
                return;
            }

            if (method == "POST" && route == "license")
            {
                // The stand-in knows no licence key.
                reply.Json(new { Result = SaveSuccess, Data = LicenseInvalid });
                return;
            }

            var current = this.Vault(session.VaultID);
            if (current == null)
            {
                reply.Status = 401;
                reply.Json(new { error = "not signed in to a vault" });
                return;
            }

            var entries = (JArray)(current["entries"] ?? (current["entries"] = new JArray()));
            switch (method + " " + route.Split('/')[0])
            {
                case "GET datasourceinfo":
                    reply.Json(new
                    {
                        Result = SaveSuccess,
                        Data = new
                        {
                            AllowAttachments = (bool?)current["allowAttachments"] ?? false,
                            AllowConnectionLogs = (bool?)current["allowConnectionLogs"] ?? false,
                            AllowSharing = (bool?)current["allowSharing"] ?? false,
                            SubscriptionType = (int?)current["subscriptionType"] ?? 0,
                        },
                    });
                    return;
                case "GET settings":
                    reply.Json(new
                    {
                        Result = SaveSuccess,
                        Data = new
                        {
                            Settings = (string)current["settings"],
                            IncludeConnections = true,
                            Connections = entries,
                            ConnectionCacheID = CacheID(current),
                            IntelligentCacheID = CacheID(current),
                            Version = Version(current),
                        },
                    });
                    return;
                case "GET connections":
                    reply.Json(new { Result = SaveSuccess, Data = new { Connections = entries, Version = Version(current) } });
                    return;
                case "GET cache":
                    reply.Json(new { Result = SaveSuccess, Data = new { ConnectionCacheID = CacheID(current), IntelligentCacheID = CacheID(current), Version = Version(current) } });
                    return;
                case "GET maxsessionversion":
                    reply.Json(new { Result = SaveSuccess, Data = Version(current) });
                    return;
                case "POST connection":
                    Store(current, entries, JObject.Parse(ReadBody(request)));
                    reply.Json(new { Result = SaveSuccess, Exists = true });
                    return;
                case "POST connections":
                    foreach (var entry in JArray.Parse(ReadBody(request)).OfType<JObject>())
                    {
                        Store(current, entries, entry);
                    }

                    reply.Json(new { Result = SaveSuccess, Exists = true });
                    return;
                case "DELETE connection":
                    var removed = Remove(current, entries, route.Substring("connection/".Length));
                    reply.Json(new { Result = removed ? SaveSuccess : SaveNotFound });
                    return;
                case "POST settings":
                    current["settings"] = (string)JObject.Parse(ReadBody(request))["Settings"];
                    reply.Json(new { Result = SaveSuccess });
                    return;
                case "POST override":
                    current["override"] = JObject.Parse(ReadBody(request));
                    reply.Json(new { Result = SaveSuccess });
                    return;
            }

            reply.NotFound();
        }

        private JObject Vault(string id)
        {
            return this.data["vaults"].OfType<JObject>().FirstOrDefault(v => string.Equals((string)v["id"], id, StringComparison.OrdinalIgnoreCase));
        }

        private static string CacheID(JObject holder)
        {
            return (string)holder["id"] + "-" + ((long?)holder["entriesVersion"] ?? 0);
        }

        private static byte[] Version(JObject holder)
        {
            var bytes = BitConverter.GetBytes((long?)holder["entriesVersion"] ?? 0);
            Array.Reverse(bytes);
            return bytes;
        }

        #endregion

        #region Entry server

        private void RouteServer(HttpListenerRequest request, string route, Reply reply)
        {
            var server = (JObject)this.data["server"];
            var method = request.HttpMethod;

            if (method == "GET" && route == "serverInfo")
            {
                reply.ContentType = "text/xml";
                reply.Body = string.Format(
                    "<?xml version=\"1.0\" encoding=\"utf-8\"?><WebServerInfo><Name>{0}</Name><Version>{1}</Version><SupportsMarkAsClosedRunnings>{2}</SupportsMarkAsClosedRunnings></WebServerInfo>",
                    HttpUtility.HtmlEncode((string)server["name"]),
                    HttpUtility.HtmlEncode((string)server["version"]),
                    ((bool?)server["supportsMarkAsClosedRunnings"] ?? false) ? "true" : "false");
                return;
            }

            var userName = this.BasicUser(request.Headers["Authorization"]);
            if (userName == null)
            {
                reply.Status = 401;
                reply.Json(new { error = "invalid user name or password" });
                return;
            }

            var entries = (JArray)(server["entries"] ?? (server["entries"] = new JArray()));
            var states = (JArray)(server["states"] ?? (server["states"] = new JArray()));
            var parts = route.Split('/');
            var id = parts.Length > 1 ? parts[1] : null;
            switch (method + " " + parts[0])
            {
                case "GET connections":
                    reply.Json(entries);
                    return;
                case "POST connection":
                    Store(server, entries, JObject.Parse(ReadBody(request)));
                    reply.Json(new { Result = SaveSaved });
                    return;
                case "DELETE connection":
                    reply.Json(new { Result = Remove(server, entries, id) ? SaveDeleted : SaveNotFound });
                    return;
                case "GET settings":
                    reply.Json(new { Settings = (string)server["settings"] });
                    return;
                case "POST settings":
                    server["settings"] = (string)JObject.Parse(ReadBody(request))["Settings"];
                    reply.Json(new { Result = SaveSaved });
                    return;
                case "GET states":
                    reply.Json(states);
                    return;
                case "GET checkout":
                    reply.Json(State(states, id, StateCheckOut));
                    return;
                case "GET lockedit":
                    reply.Json(State(states, id, StateLockEdit));
                    return;
                case "POST checkout":
                case "POST lockedit":
                    var type = parts[0] == "checkout" ? StateCheckOut : StateLockEdit;
                    var held = State(states, id, type);
                    if (held != null && !string.Equals((string)held["CreationUsername"], userName, StringComparison.OrdinalIgnoreCase))
                    {
                        reply.Json(new { Result = SaveAccessDenied, ErrorMessage = "Held by " + (string)held["CreationUsername"] });
                        return;
                    }

                    held?.Remove();
                    var body = JObject.Parse(ReadBody(request));
                    states.Add(new JObject
                    {
                        ["ConnectionID"] = id,
                        ["State"] = type,
                        ["ExpirationDate"] = body["ExpirationDate"],
                        ["MachineName"] = body["MachineName"],
                        ["Comment"] = body["Comment"],
                        ["CreationDate"] = DateTime.UtcNow,
                        ["CreationUsername"] = userName,
                        ["CreationLoggedUserName"] = userName,
                    });
                    reply.Json(new { Result = SaveSaved });
                    return;
                case "POST checkin":
                case "POST releaselockedit":
                    var state = State(states, id, parts[0] == "checkin" ? StateCheckOut : StateLockEdit);
                    state?.Remove();
                    reply.Json(new { Result = state == null ? SaveNotFound : SaveSaved });
                    return;
                case "POST markasclosed":
                case "POST markasclosedrunnings":
                    foreach (var running in states.Where(s => (string)s["ConnectionID"] == id && ((int)s["State"] == StateOpened || (int)s["State"] == StateRunning)).ToList())
                    {
                        running.Remove();
                    }

                    reply.Json(new { Result = SaveSaved });
                    return;
            }

            reply.NotFound();
        }

        private string BasicUser(string authorization)
        {
            if (authorization == null || !authorization.StartsWith("Basic ", StringComparison.Ordinal))
            {
                return null;
            }

            string[] pair;
            try
            {
                pair = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring("Basic ".Length))).Split(new[] { ':' }, 2);
            }
            catch (FormatException)
            {
                return null;
            }

            var user = pair.Length == 2 ? this.User(pair[0]) : null;
            return user != null && !string.IsNullOrEmpty((string)user["password"]) && (string)user["password"] == pair[1] ? (string)user["name"] : null;
        }

        private static JObject State(JArray states, string id, int type)
        {
            return states.OfType<JObject>().FirstOrDefault(s => string.Equals((string)s["ConnectionID"], id, StringComparison.OrdinalIgnoreCase) && (int)s["State"] == type);
        }

        #endregion

        private JObject User(string name)
        {
            return this.data["users"].OfType<JObject>().FirstOrDefault(u => string.Equals((string)u["name"], name, StringComparison.OrdinalIgnoreCase));
        }

        private static void Store(JObject holder, JArray entries, JObject entry)
        {
            Remove(holder, entries, (string)entry["ID"]);
            entries.Add(entry);
            holder["entriesVersion"] = ((long?)holder["entriesVersion"] ?? 0) + 1;
        }

        private static bool Remove(JObject holder, JArray entries, string id)
        {
            var existing = entries.OfType<JObject>().FirstOrDefault(e => string.Equals((string)e["ID"], id, StringComparison.OrdinalIgnoreCase));
            if (existing == null)
            {
                return false;
            }

            existing.Remove();
            holder["entriesVersion"] = ((long?)holder["entriesVersion"] ?? 0) + 1;
            return true;
        }

        private static string NewToken()
        {
            var bytes = new byte[32];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }

            return Base64Url(bytes);
        }

        private static string ReadBody(HttpListenerRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private class Session
        {
            public string UserName { get; set; }

            public string VaultID { get; set; }
        }

        private class Reply
        {
            public int Status { get; set; } = 200;

            public string ContentType { get; set; } = "application/json";

            public string Body { get; set; }

            public byte[] Bytes { get; set; }

            public string Authenticate { get; set; }

            public DateTime? LastModified { get; set; }

            public void Json(object value)
            {
                this.Body = JsonConvert.SerializeObject(value);
            }

            public void NotFound()
            {
                this.Status = 404;
                this.Json(new { error = "not found" });
            }
        }
    }
}

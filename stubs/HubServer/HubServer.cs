// Stand-in for the Hub vault server and for the token endpoint of its sign-in service: a small
// HTTP server on 127.0.0.1 that holds vaults and entries, checks the bearer access token, the
// master key and (for versions below 2) the tokenId header, refreshes access tokens, and hands
// out each entry's password encrypted with the master key ("Salted__" AES-256-CBC text).
namespace HubServer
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

    public class HubServer
    {
        private readonly JObject data;
        private readonly string masterKey;
        private readonly string version;
        private readonly HashSet<string> tokenIds = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private HttpListener listener;

        /// <param name="data">{ "vaults": [ { "id", "name", "description", "entries": [ { "id", "name", "host", "username", "password" } ] } ] }</param>
        public HubServer(JObject data, string masterKey, string version, string accessToken, string refreshToken)
        {
            this.data = data;
            this.masterKey = masterKey;
            this.version = version;
            this.AccessToken = accessToken;
            this.RefreshToken = refreshToken;
        }

        public string AccessToken { get; private set; }

        /// <summary>
        /// Other bearer tokens to take (those of a sign-in service of its own, such as the vault
        /// stand-in's), besides AccessToken.
        /// </summary>
        public Func<string, bool> AcceptsToken { get; set; }

        public string RefreshToken { get; }

        public void Start(int port)
        {
            this.listener = new HttpListener();
            this.listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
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
            var path = request.Url.AbsolutePath.TrimEnd('/');
            int status = 200;
            object reply;

            try
            {
                lock (this.data)
                {
                    reply = this.Route(request, path, ref status);
                }
            }
            catch (Exception ex)
            {
                reply = new { result = "Error", errorMessage = "Unexpected exception.", detailedErrorMessage = ex.Message };
            }

            var body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private object Route(HttpListenerRequest request, string path, ref int status)
        {
            var segments = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);

            if (request.HttpMethod == "GET" && path == "/api/hub/v1/server-information")
            {
                return new { Result = "Success", Data = new { Version = this.version } };
            }

            if (request.HttpMethod == "POST" && path == "/connect/token")
            {
                return this.RefreshAccessToken(ReadBody(request), ref status);
            }

            if (segments.Length < 3 || segments[0] != "api" || segments[1] != "hub" || segments[2] != "v1")
            {
                status = 404;
                return new { error = "not found" };
            }

            var authorization = request.Headers["Authorization"] ?? string.Empty;
            if (authorization != "Bearer " + this.AccessToken && !(authorization.StartsWith("Bearer ", StringComparison.Ordinal) && (this.AcceptsToken?.Invoke(authorization.Substring(7)) ?? false)))
            {
                status = 401;
                return new { error = "invalid_token" };
            }

            var route = string.Join("/", segments.Skip(3));

            if (request.HttpMethod == "POST" && route == "tokens")
            {
                var login = JObject.Parse(ReadBody(request));

                if ((string)login["masterKeyHash"] != Sha512(this.masterKey))
                {
                    return new { result = "Forbidden", errorMessage = "Invalid master key" };
                }

                var tokenId = Guid.NewGuid().ToString();
                this.tokenIds.Add(tokenId);

                return new { result = "Success", data = new { tokenID = tokenId } };
            }

            if (new Version(this.version).Major < 2 && !this.tokenIds.Contains(request.Headers["tokenId"] ?? string.Empty))
            {
                status = 403;
                return new { result = "Forbidden", errorMessage = "Unknown token" };
            }

            if (request.HttpMethod != "GET")
            {
                status = 405;
                return new { error = "method not allowed" };
            }

            if (route == "vaults")
            {
                return this.Vaults().Select(Summary).ToArray();
            }

            if (segments.Length == 5 && segments[3] == "vaults")
            {
                return Summary(this.Vault(Guid.Parse(segments[4])));
            }

            if (segments.Length == 6 && segments[3] == "vaults" && segments[5] == "entries")
            {
                var vault = this.Vault(Guid.Parse(segments[4]));

                return ((JArray)vault["entries"]).Select(e => this.Entry(vault, e, false)).ToArray();
            }

            if (segments.Length == 5 && segments[3] == "entries")
            {
                var id = Guid.Parse(segments[4]);
                bool.TryParse(request.QueryString["includeSensitiveData"], out var includeSensitiveData);

                foreach (var vault in this.Vaults())
                {
                    var entry = ((JArray)vault["entries"]).FirstOrDefault(e => (Guid)e["id"] == id);

                    if (entry != null)
                    {
                        return this.Entry(vault, entry, includeSensitiveData);
                    }
                }

                throw new KeyNotFoundException("Entry " + id + " not found");
            }

            status = 404;
            return new { error = "not found" };
        }

        private object RefreshAccessToken(string body, ref int status)
        {
            var form = HttpUtility.ParseQueryString(body);

            if (form["grant_type"] != "refresh_token" || form["refresh_token"] != this.RefreshToken)
            {
                status = 400;
                return new { error = "invalid_grant" };
            }

            this.AccessToken = Guid.NewGuid().ToString("N");

            return new { access_token = this.AccessToken, refresh_token = this.RefreshToken, token_type = "Bearer", expires_in = 3600 };
        }

        private IEnumerable<JToken> Vaults()
        {
            return (JArray)this.data["vaults"];
        }

        private JToken Vault(Guid id)
        {
            var vault = this.Vaults().FirstOrDefault(v => (Guid)v["id"] == id);

            if (vault == null)
            {
                throw new KeyNotFoundException("Vault " + id + " not found");
            }

            return vault;
        }

        private static object Summary(JToken vault)
        {
            return new { id = vault["id"], name = vault["name"], description = vault["description"] };
        }

        private object Entry(JToken vault, JToken entry, bool includeSensitiveData)
        {
            return new
            {
                id = entry["id"],
                vaultId = vault["id"],
                name = entry["name"],
                host = entry["host"],
                username = entry["username"],
                password = includeSensitiveData ? this.EncryptWithMasterKey((string)entry["password"]) : null,
            };
        }

        /// <summary>
        /// "Salted__" + 8 byte salt + AES-256-CBC cipher text, in base 64; key and IV come from
        /// MD5 rounds over the master key and the salt.
        /// </summary>
        private string EncryptWithMasterKey(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            var salt = new byte[8];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(salt);
            }

            var secret = Encoding.UTF8.GetBytes(this.masterKey).Concat(salt).ToArray();
            var keyAndIv = new List<byte>();
            var block = new byte[0];

            using (var md5 = MD5.Create())
            {
                while (keyAndIv.Count < 48)
                {
                    block = md5.ComputeHash(block.Concat(secret).ToArray());
                    keyAndIv.AddRange(block);
                }
            }

            using (var aes = Aes.Create())
            using (var encryptor = aes.CreateEncryptor(keyAndIv.Take(32).ToArray(), keyAndIv.Skip(32).Take(16).ToArray()))
            {
                var plain = Encoding.UTF8.GetBytes(text);
                var cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);

                return Convert.ToBase64String(Encoding.ASCII.GetBytes("Salted__").Concat(salt).Concat(cipher).ToArray());
            }
        }

        private static string ReadBody(HttpListenerRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private static string Sha512(string text)
        {
            using (var sha = SHA512.Create())
            {
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
            }
        }
    }
}

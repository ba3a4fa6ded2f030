// Stand-in for the password-manager server that 021's client talks to: a small HTTP server on
// 127.0.0.1 with the OAuth password-grant token endpoint (/OAuth2/Token, two-factor by a time-based
// one-time code when the user has a secret) and the REST routes under /api/rest (folders, entries,
// passwords with usage comments, search, offline copy, own password change, server facts). It
// works on the users and the folder tree of its data file, held in memory; the JSON bodies are
// 021's own service models.
namespace PassManServer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;
    using System.Web;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using PassMan.Client;
    using PassMan.Client.ServiceModels;

    public class PassManServer
    {
        public const string TokenPath = "/OAuth2/Token";
        public const string ServicePath = "/api/rest";

        // the two-factor header names are the client's own
        private static readonly string TwoFactorHeader = ClientField("TwoFactorHeader");
        private static readonly string TwoFactorProviderHeader = ClientField("TwoFactorProviderHeader");

        private readonly JArray users;
        private readonly SCredentialGroup root;
        private readonly JObject settings;
        private readonly Dictionary<string, KeyValuePair<JToken, DateTime>> tokens = new Dictionary<string, KeyValuePair<JToken, DateTime>>();
        private HttpListener listener;

        /// <param name="data">{ "users": [ { "name", "password", "otpSecret", "favourites": [ ids ] } ], "root": folder tree
        /// (SCredentialGroup), "settings": { "version", "tokenSeconds", "offlineDays", "clientConfig" } }</param>
        public PassManServer(JObject data)
        {
            this.users = (JArray)data["users"];
            this.root = data["root"].ToObject<SCredentialGroup>();
            this.settings = (JObject)data["settings"] ?? new JObject();
        }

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

        /// <summary>The six-digit code of the time step (30 s) that holds the given time, for the base 32 secret.</summary>
        public static string OneTimeCode(string secret, DateTime utc)
        {
            var key = new List<byte>();
            int buffer = 0, bits = 0;
            foreach (var c in secret.ToUpperInvariant().TrimEnd('='))
            {
                buffer = (buffer << 5) | "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567".IndexOf(c);
                bits += 5;
                if (bits >= 8)
                {
                    key.Add((byte)(buffer >> (bits - 8)));
                    bits -= 8;
                }
            }

            var counter = BitConverter.GetBytes((long)(utc - new DateTime(1970, 1, 1)).TotalSeconds / 30);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(counter);
            }

            using (var hmac = new HMACSHA1(key.ToArray()))
            {
                var hash = hmac.ComputeHash(counter);
                var offset = hash[hash.Length - 1] & 0x0f;
                var value = ((hash[offset] & 0x7f) << 24) | (hash[offset + 1] << 16) | (hash[offset + 2] << 8) | hash[offset + 3];
                return (value % 1000000).ToString("D6");
            }
        }

        private static string ClientField(string name)
        {
            return (string)typeof(PassManClient).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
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
            var response = context.Response;
            object reply;

            try
            {
                lock (this.root)
                {
                    var path = request.Url.AbsolutePath.TrimEnd('/');
                    if (request.HttpMethod == "POST" && path.Equals(TokenPath, StringComparison.OrdinalIgnoreCase))
                    {
                        reply = this.Token(request, response);
                    }
                    else if (path.StartsWith(ServicePath + "/", StringComparison.OrdinalIgnoreCase))
                    {
                        reply = this.Route(request, path.Substring(ServicePath.Length + 1).ToLowerInvariant().Split('/'));
                    }
                    else
                    {
                        throw new KeyNotFoundException("No route " + path);
                    }
                }
            }
            catch (Exception ex)
            {
                response.StatusCode = ex is AuthenticationFailure ? 400
                    : ex is UnauthorizedAccessException ? 401
                    : ex is KeyNotFoundException ? 404
                    : ex is PermissionDenied ? 403
                    : 400;
                reply = new { error = ex.GetType().Name, error_description = ex.Message };
            }

            var body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply));
            response.ContentType = "application/json; charset=utf-8";
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }

        private object Token(HttpListenerRequest request, HttpListenerResponse response)
        {
            var form = HttpUtility.ParseQueryString(ReadBody(request));
            var user = this.users.FirstOrDefault(u => string.Equals((string)u["name"], form["username"], StringComparison.OrdinalIgnoreCase));

            if (form["grant_type"] != "password" || user == null || (string)user["password"] != form["password"])
            {
                throw new AuthenticationFailure("The user name or password is incorrect.");
            }

            var secret = (string)user["otpSecret"];
            if (!string.IsNullOrEmpty(secret))
            {
                var code = request.Headers[TwoFactorHeader];
                if (string.IsNullOrEmpty(code) || request.Headers[TwoFactorProviderHeader] != "totp")
                {
                    response.AddHeader(TwoFactorHeader, "required");
                    response.AddHeader(TwoFactorProviderHeader, "totp");
                    throw new AuthenticationFailure("A one-time code is required.");
                }

                var now = DateTime.UtcNow;
                if (!new[] { -30, 0, 30 }.Any(s => OneTimeCode(secret, now.AddSeconds(s)) == code))
                {
                    throw new AuthenticationFailure("The one-time code is incorrect.");
                }
            }

            var seconds = (int?)this.settings["tokenSeconds"] ?? 3600;
            var token = Guid.NewGuid().ToString("N");
            this.tokens[token] = new KeyValuePair<JToken, DateTime>(user, DateTime.UtcNow.AddSeconds(seconds));

            return new Dictionary<string, string> { { "access_token", token }, { "token_type", "bearer" }, { "expires_in", seconds.ToString() } };
        }

        private object Route(HttpListenerRequest request, string[] route)
        {
            var user = this.SignedInUser(request.Headers["Authorization"]);
            var method = request.HttpMethod;
            var body = method == "GET" ? null : ReadBody(request);
            var id = route.Length > 1 && Guid.TryParse(route[1], out var parsed) ? parsed : Guid.Empty;

            switch (route[0])
            {
                case "credential":
                    if (route.Length == 2 && route[1] == "sync" && method == "POST")
                    {
                        this.RequireOffline();
                        return this.AllCredentials(this.root).ToDictionary(c => c.Id, c => c.Password);
                    }
                    if (route.Length == 3 && route[2] == "password" && method == "POST")
                    {
                        var credential = this.Credential(id);
                        this.RequireComment(credential.CommentPrompts.AskForCommentOnViewPassword, body);
                        return credential.Password;
                    }
                    if (route.Length == 1 || route[1] == string.Empty)
                    {
                        var added = JsonConvert.DeserializeObject<SCredential>(body);
                        var group = this.Group(added.GroupId);
                        this.RequireModify(group);
                        added.Id = Guid.NewGuid();
                        added.Created = added.Modified = DateTimeOffset.Now;
                        added.HasModifyEntriesAccess = added.HasViewEntryContentsAccess = true;
                        group.Credentials.Add(added);
                        return added.Id;
                    }
                    if (method == "GET")
                    {
                        return WithoutPassword(this.Credential(id));
                    }
                    if (method == "PUT")
                    {
                        var updated = JsonConvert.DeserializeObject<SCredential>(body);
                        var existing = this.Credential(id);
                        var from = this.Group(existing.GroupId);
                        var to = this.Group(updated.GroupId);
                        this.RequireModify(from);
                        this.RequireModify(to);
                        updated.Id = id;
                        updated.Created = existing.Created;
                        updated.Modified = DateTimeOffset.Now;
                        updated.Password = updated.Password ?? existing.Password;
                        from.Credentials.Remove(existing);
                        to.Credentials.Add(updated);
                        return null;
                    }
                    if (method == "DELETE")
                    {
                        var existing = this.Credential(id);
                        var group = this.Group(existing.GroupId);
                        this.RequireModify(group);
                        group.Credentials.Remove(existing);
                        return null;
                    }
                    break;

                case "credentialgroup":
                    if (route.Length == 1 && method == "GET")
                    {
                        return this.Tree(this.root, false);
                    }
                    if (route.Length == 2 && route[1] == "root")
                    {
                        return this.root.Id;
                    }
                    if (route.Length == 1 || route[1] == string.Empty)
                    {
                        var added = JsonConvert.DeserializeObject<SCredentialGroup>(body);
                        var parent = this.Group(added.ParentId);
                        this.RequireModify(parent);
                        added.Id = Guid.NewGuid();
                        added.Created = added.Modified = DateTimeOffset.Now;
                        added.Children = new List<SCredentialGroup>();
                        added.Credentials = new List<SCredential>();
                        added.HasModifyEntriesAccess = added.HasViewEntryContentsAccess = true;
                        parent.Children.Add(added);
                        return added.Id;
                    }
                    if (method == "GET")
                    {
                        return this.Tree(this.Group(id), false);
                    }
                    if (method == "PUT")
                    {
                        var updated = JsonConvert.DeserializeObject<SCredentialGroup>(body);
                        var existing = this.Group(id);
                        this.RequireModify(existing);
                        if (updated.ParentId != existing.ParentId)
                        {
                            var to = this.Group(updated.ParentId);
                            if (to == existing || this.Descendants(existing).Contains(to))
                            {
                                throw new InvalidOperationException("A folder cannot move into itself.");
                            }
                            this.RequireModify(to);
                            this.Group(existing.ParentId).Children.Remove(existing);
                            to.Children.Add(existing);
                            existing.ParentId = to.Id;
                        }
                        existing.Name = updated.Name;
                        existing.Notes = updated.Notes;
                        existing.Expires = updated.Expires;
                        existing.Modified = DateTimeOffset.Now;
                        return null;
                    }
                    if (method == "DELETE")
                    {
                        var existing = this.Group(id);
                        if (existing == this.root)
                        {
                            throw new InvalidOperationException("The root folder cannot be deleted.");
                        }
                        this.RequireModify(existing);
                        this.Group(existing.ParentId).Children.Remove(existing);
                        return null;
                    }
                    break;

                case "credentialgroupoffline":
                    this.RequireOffline();
                    return this.Tree(this.root, true);

                case "currentuser":
                    if (route.Length == 2 && route[1] == "password" && method == "PUT")
                    {
                        var change = JsonConvert.DeserializeObject<ChangePasswordArguments>(body);
                        if ((string)user["password"] != change.OldPassword)
                        {
                            throw new AuthenticationFailure("The current password is incorrect.");
                        }
                        if (string.IsNullOrEmpty(change.NewPassword) || change.NewPassword.Length < 8)
                        {
                            throw new InvalidOperationException("The new password must have at least 8 characters.");
                        }
                        user["password"] = change.NewPassword;
                        return null;
                    }
                    break;

                case "configuration":
                    return new SClientConfig { Name = route.Length > 1 ? route[1] : null, ConfigXml = (string)this.settings["clientConfig"] };

                case "canuseraddentry":
                case "canuseraddgroup":
                    return this.Group(id).HasModifyEntriesAccess;

                case "about":
                    return new SAboutServer
                    {
                        ServerVersion = (string)this.settings["version"],
                        NetVersion = Environment.Version.ToString(),
                        OsVersion = Environment.OSVersion.ToString(),
                        PortSettings = request.Url.Port.ToString(),
                        DnsInformation = Dns.GetHostName(),
                        Ping = "OK",
                    };

                case "search":
                    return this.Search(JsonConvert.DeserializeObject<SearchArguments>(body).Search ?? string.Empty);

                case "iscommentrequired":
                    return CommentRequired(this.Prompts(id), JsonConvert.DeserializeObject<SCommentAction>(body).ActionName);

                case "isofflineavailable":
                    return this.OfflineDays() > 0;

                case "getdaystillofflineexpiry":
                    return this.OfflineDays();

                case "userfavourites":
                    return ((JArray)user["favourites"] ?? new JArray()).Select(f => WithoutPassword(this.Credential((Guid)f))).ToList();
            }

            throw new KeyNotFoundException("No route " + string.Join("/", route));
        }

        private JToken SignedInUser(string authorization)
        {
            var token = (authorization ?? string.Empty).Replace("Bearer ", string.Empty).Trim();
            if (!this.tokens.TryGetValue(token, out var entry) || entry.Value < DateTime.UtcNow)
            {
                throw new UnauthorizedAccessException("The access token is missing or has expired.");
            }

            return entry.Key;
        }

        private int OfflineDays()
        {
            return (int?)this.settings["offlineDays"] ?? 0;
        }

        private void RequireOffline()
        {
            if (this.OfflineDays() <= 0)
            {
                throw new PermissionDenied("Offline access is not enabled on this server.");
            }
        }

        private void RequireModify(SCredentialGroup group)
        {
            if (!group.HasModifyEntriesAccess)
            {
                throw new PermissionDenied("No right to change the folder " + group.Name + ".");
            }
        }

        private void RequireComment(bool required, string body)
        {
            var comment = string.IsNullOrEmpty(body) ? null : JsonConvert.DeserializeObject<SUsageComment>(body)?.Comment;
            if (required && string.IsNullOrWhiteSpace(comment))
            {
                throw new InvalidOperationException("A usage comment is required.");
            }
        }

        private static bool CommentRequired(SCommentPrompt prompts, string action)
        {
            switch ((action ?? string.Empty).ToLowerInvariant())
            {
                case "viewpassword": return prompts.AskForCommentOnViewPassword;
                case "viewoffline": return prompts.AskForCommentOnViewOffline;
                case "modifyentries": return prompts.AskForCommentOnModifyEntries;
                case "moveentries": return prompts.AskForCommentOnMoveEntries;
                case "movefolders": return prompts.AskForCommentOnMoveFolders;
                case "modifyfolders": return prompts.AskForCommentOnModifyFolders;
                default: throw new InvalidOperationException("Unknown action " + action);
            }
        }

        private SCommentPrompt Prompts(Guid id)
        {
            var group = this.Descendants(this.root).Prepend(this.root).FirstOrDefault(g => g.Id == id);
            return group != null ? group.CommentPrompts : this.Credential(id).CommentPrompts;
        }

        private IEnumerable<SCredentialGroup> Descendants(SCredentialGroup group)
        {
            foreach (var child in group.Children ?? new List<SCredentialGroup>())
            {
                yield return child;
                foreach (var below in this.Descendants(child))
                {
                    yield return below;
                }
            }
        }

        private IEnumerable<SCredential> AllCredentials(SCredentialGroup group)
        {
            return this.Descendants(group).Prepend(group).SelectMany(g => g.Credentials ?? new List<SCredential>());
        }

        private SCredentialGroup Group(Guid id)
        {
            var group = this.Descendants(this.root).Prepend(this.root).FirstOrDefault(g => g.Id == id);
            if (group == null)
            {
                throw new KeyNotFoundException("Folder " + id + " not found.");
            }

            return group;
        }

        private SCredential Credential(Guid id)
        {
            var credential = this.AllCredentials(this.root).FirstOrDefault(c => c.Id == id);
            if (credential == null)
            {
                throw new KeyNotFoundException("Entry " + id + " not found.");
            }

            return credential;
        }

        private string FullPath(SCredentialGroup group)
        {
            return group == this.root ? group.Name : this.FullPath(this.Group(group.ParentId)) + "/" + group.Name;
        }

        private SCredentialGroup Tree(SCredentialGroup group, bool withPasswords)
        {
            var copy = JObject.FromObject(group).ToObject<SCredentialGroup>();
            copy.Children = (group.Children ?? new List<SCredentialGroup>()).Select(c => this.Tree(c, withPasswords)).ToList();
            copy.Credentials = (group.Credentials ?? new List<SCredential>()).Select(c => withPasswords ? c : WithoutPassword(c)).ToList();
            return copy;
        }

        private static SCredential WithoutPassword(SCredential credential)
        {
            var copy = JObject.FromObject(credential).ToObject<SCredential>();
            copy.Password = null;
            return copy;
        }

        private SSearchResults Search(string text)
        {
            Func<string, bool> match = s => s != null && s.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
            var groups = this.Descendants(this.root).Prepend(this.root).ToList();

            return new SSearchResults
            {
                Credentials = groups.SelectMany(g => (g.Credentials ?? new List<SCredential>()).Select(c => new { g, c }))
                    .Where(x => match(x.c.Name) || match(x.c.Username) || match(x.c.Url) || match(x.c.Notes) || x.c.Tags.Any(t => match(t.Name)))
                    .Select(x => new SCredentialSearchResult
                    {
                        Id = x.c.Id, Name = x.c.Name, Username = x.c.Username, Url = x.c.Url, Notes = x.c.Notes,
                        Tags = string.Join(",", x.c.Tags.Select(t => t.Name)), GroupId = x.g.Id, Path = this.FullPath(x.g),
                    }).ToList(),
                Groups = groups.Where(g => match(g.Name))
                    .Select(g => new SCredentialGroupSearchResult { Id = g.Id, Name = g.Name, FullPath = this.FullPath(g) }).ToList(),
            };
        }

        private static string ReadBody(HttpListenerRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private class AuthenticationFailure : Exception
        {
            public AuthenticationFailure(string message) : base(message)
            {
            }
        }

        private class PermissionDenied : Exception
        {
            public PermissionDenied(string message) : base(message)
            {
            }
        }
    }
}

// Route family of the drive-service stand-in (DriveServer.cs) for the engines of the library's
// GoogleDrive component (both layers): files and folders by id under /drive/v3/files (a folder is a
// file of the folder MIME type; an item lists its parents), listing filtered by the "q" query
// ("'id' in parents", name, mimeType, trashed; and, or, not), metadata, copy, parent changes,
// trash, delete, export of an editor file (which is not downloaded as it is), permissions (type
// "anyone" shares the item's view link), revisions and their content, the account; uploads in
// resumable sessions under /upload/drive/v3/files.
// Errors are {"error":{"code","message"}}.
namespace DriveServer
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text.RegularExpressions;

    internal sealed class DriveFilesFamily : IFamily
    {
        private const string FolderType = "application/vnd.google-apps.folder";

        private readonly SignIn signIn;
        private readonly Items items = new Items("root", "f");
        private readonly Dictionary<Item, string> types = new Dictionary<Item, string>();
        private readonly Dictionary<Item, string> descriptions = new Dictionary<Item, string>();
        private readonly Dictionary<Item, List<Dictionary<string, object>>> permissions = new Dictionary<Item, List<Dictionary<string, object>>>();
        private readonly Dictionary<string, Dictionary<string, object>> sessions = new Dictionary<string, Dictionary<string, object>>();

        public DriveFilesFamily(SignIn signIn)
        {
            this.signIn = signIn;
        }

        private sealed class Failure : Exception
        {
            public readonly int Status;

            public Failure(int status, string message) : base(message)
            {
                this.Status = status;
            }
        }

        public bool Claims(Request request)
        {
            return request.Path.StartsWith("/drive/v3/", StringComparison.Ordinal) || request.Path.StartsWith("/upload/drive/v3/", StringComparison.Ordinal);
        }

        public Response Serve(Request request)
        {
            try
            {
                if (!this.signIn.Admits(request))
                {
                    throw new Failure(401, "Invalid Credentials");
                }

                string[] path = request.Segments;
                return path[0] == "upload" ? this.Upload(request, path.Skip(3).ToArray()) : this.Route(request, path.Skip(2).ToArray());
            }
            catch (Failure failure)
            {
                return Response.Json(new Dictionary<string, object> { { "error", new Dictionary<string, object> { { "code", failure.Status }, { "message", failure.Message } } } }, failure.Status);
            }
        }

        private Response Route(Request request, string[] path)
        {
            string method = request.Method;
            if (path[0] == "about")
            {
                return Response.Json(new Dictionary<string, object> { { "user", new Dictionary<string, object> { { "displayName", "Test User" }, { "emailAddress", "user@example.test" }, { "permissionId", "11" } } }, { "storageQuota", new Dictionary<string, object> { { "limit", (10L << 30).ToString(CultureInfo.InvariantCulture) }, { "usage", this.items.All.Sum(i => i.Size).ToString(CultureInfo.InvariantCulture) } } } });
            }

            if (path[0] != "files")
            {
                throw new Failure(404, "Not found: " + request.Path);
            }

            if (path.Length == 1 && method == "GET")
            {
                string query = request.Query["q"] ?? "";
                var found = this.items.All.Where(i => new Query(query, this, i).Matches()).OrderBy(i => i.Name, StringComparer.Ordinal);
                return Response.Json(new Dictionary<string, object> { { "files", found.Select(this.File).ToList() }, { "incompleteSearch", false } });
            }

            if (path.Length == 1 && method == "POST")
            {
                var body = Json.Read(request.Text);
                return Response.Json(this.File(this.Create(body, new byte[0])));
            }

            if (path.Length == 2 && path[1] == "trash" && method == "DELETE")
            {
                foreach (Item trashed in this.items.All.Where(i => i.Trashed).ToList())
                {
                    this.items.Delete(trashed);
                }

                return new Response(204);
            }

            Item item = this.Find(path[1]);
            string tail = string.Join("/", path.Skip(2));
            if (request.Query["alt"] == "media" && tail == "" && this.Type(item).StartsWith("application/vnd.google-apps.", StringComparison.Ordinal))
            {
                throw new Failure(403, "Only files with binary content can be downloaded. Use Export with Docs Editors files.");
            }

            if (tail == "export" && !string.IsNullOrEmpty(request.Query["mimeType"]))
            {
                return new Response(200) { ContentType = request.Query["mimeType"], Body = item.Data };
            }

            if (tail == "" && method == "GET")
            {
                return request.Query["alt"] == "media" ? Response.Data(item.Data) : Response.Json(this.File(item));
            }

            if (tail == "" && method == "PATCH")
            {
                this.Update(item, Json.Read(request.Text), request);
                return Response.Json(this.File(item));
            }

            if (tail == "" && method == "DELETE")
            {
                this.items.Delete(item);
                return new Response(204);
            }

            if (tail == "copy" && method == "POST")
            {
                var body = Json.Read(request.Text);
                Item copy = this.items.Copy(item, this.Parent(body) ?? item.Parent, Json.Text(body, "name") ?? item.Name);
                this.types[copy] = this.Type(item);
                return Response.Json(this.File(copy));
            }

            if (tail == "permissions" && method == "GET")
            {
                return Response.Json(new Dictionary<string, object> { { "permissions", this.Permissions(item) } });
            }

            if (tail == "permissions" && method == "POST")
            {
                var body = Json.Read(request.Text);
                body["id"] = this.items.NewId();
                this.Permissions(item).Add(body);
                if (Json.Text(body, "type") == "anyone")
                {
                    item.Link = "https://links.example.test/file/d/" + item.Id + "/view";
                }

                return Response.Json(body);
            }

            if (path.Length == 4 && path[2] == "permissions" && method == "DELETE")
            {
                this.Permissions(item).RemoveAll(p => Json.Text(p, "id") == path[3]);
                item.Link = this.Permissions(item).Any(p => Json.Text(p, "type") == "anyone") ? item.Link : null;
                return new Response(204);
            }

            if (tail == "revisions" && method == "GET")
            {
                return Response.Json(new Dictionary<string, object> { { "revisions", item.Versions.Select(v => Revision(item, v)).ToList() } });
            }

            if (path.Length == 4 && path[2] == "revisions")
            {
                Version version = item.Versions.FirstOrDefault(v => v.Id == path[3]);
                if (version == null)
                {
                    throw new Failure(404, "Revision not found: " + path[3]);
                }

                if (method == "DELETE")
                {
                    if (item.Versions.Count == 1)
                    {
                        throw new Failure(400, "The last revision of a file cannot be deleted.");
                    }

                    item.Versions.Remove(version);
                    return new Response(204);
                }

                return request.Query["alt"] == "media" ? Response.Data(version.Data) : Response.Json(Revision(item, version));
            }

            throw new Failure(405, method + " " + request.Path + " is not served.");
        }

        private Response Upload(Request request, string[] path)
        {
            string session = request.Query["upload_id"];
            if (session == null)
            {
                var metadata = Json.Read(request.Text);
                if (path.Length > 1)
                {
                    metadata["id"] = this.Find(path[1]).Id;
                }

                session = this.items.NewId();
                this.sessions[session] = metadata;
                return new Response(200).With("Location", "http://" + request.Host + "/upload/drive/v3/files?uploadType=resumable&upload_id=" + session);
            }

            Dictionary<string, object> asked;
            if (!this.sessions.TryGetValue(session, out asked))
            {
                throw new Failure(404, "No such upload session.");
            }

            this.sessions.Remove(session);
            Item item = asked.ContainsKey("id") ? this.Find(Json.Text(asked, "id")) : null;
            if (item == null)
            {
                item = this.Create(asked, request.Body);
            }
            else
            {
                this.items.Write(item.Parent, item.Name, request.Body);
                this.Update(item, asked, request);
            }

            return Response.Json(this.File(item));
        }

        private Item Create(Dictionary<string, object> body, byte[] data)
        {
            string type = Json.Text(body, "mimeType") ?? "application/octet-stream";
            string name = Json.Text(body, "name") ?? "Untitled";
            Item parent = this.Parent(body) ?? this.items.Root;
            Item item = type == FolderType ? this.items.Add(parent, name, true) : this.items.Add(parent, name, false);
            if (!item.Folder)
            {
                item.Versions.Add(new Version { Id = this.items.NewId(), Data = data });
            }

            this.types[item] = type;
            if (body.ContainsKey("description"))
            {
                this.descriptions[item] = Json.Text(body, "description");
            }

            return item;
        }

        private void Update(Item item, Dictionary<string, object> body, Request request)
        {
            if (request.Query["addParents"] != null)
            {
                this.items.Move(item, this.Find(request.Query["addParents"].Split(',')[0]), null);
            }

            if (body.ContainsKey("name"))
            {
                this.items.Move(item, null, Json.Text(body, "name"));
            }

            if (body.ContainsKey("description"))
            {
                this.descriptions[item] = Json.Text(body, "description");
            }

            if (body.ContainsKey("trashed"))
            {
                item.Trashed = true.Equals(body["trashed"]);
            }

            if (body.ContainsKey("copyRequiresWriterPermission"))
            {
                item.CopyRestricted = true.Equals(body["copyRequiresWriterPermission"]);
            }
        }

        private Item Parent(Dictionary<string, object> body)
        {
            var parents = Json.Get(body, "parents") as System.Collections.ArrayList;
            return parents == null || parents.Count == 0 ? null : this.Find(Convert.ToString(parents[0], CultureInfo.InvariantCulture));
        }

        private Item Find(string id)
        {
            Item item = this.items.Find(id);
            if (item == null)
            {
                throw new Failure(404, "File not found: " + id + ".");
            }

            return item;
        }

        private string Type(Item item)
        {
            string type;
            return this.types.TryGetValue(item, out type) ? type : (item.Folder ? FolderType : "application/octet-stream");
        }

        private List<Dictionary<string, object>> Permissions(Item item)
        {
            List<Dictionary<string, object>> list;
            if (!this.permissions.TryGetValue(item, out list))
            {
                list = new List<Dictionary<string, object>> { new Dictionary<string, object> { { "id", "11" }, { "type", "user" }, { "role", "owner" }, { "emailAddress", "user@example.test" } } };
                this.permissions[item] = list;
            }

            return list;
        }

        private Dictionary<string, object> File(Item item)
        {
            var json = new Dictionary<string, object>
            {
                { "kind", "drive#file" },
                { "id", item.Id },
                { "name", item.Name },
                { "mimeType", this.Type(item) },
                { "parents", new List<object> { item.Parent == null ? "" : item.Parent.Id } },
                { "createdTime", Time(item.Created) },
                { "modifiedTime", Time(item.Modified) },
                { "trashed", item.Trashed },
                { "copyRequiresWriterPermission", item.CopyRestricted },
                { "starred", false },
                { "owners", new List<object> { new Dictionary<string, object> { { "displayName", "Test User" }, { "emailAddress", "user@example.test" } } } },
            };
            string description;
            if (this.descriptions.TryGetValue(item, out description))
            {
                json["description"] = description;
            }

            if (item.Link != null)
            {
                json["webViewLink"] = item.Link;
            }

            if (!item.Folder)
            {
                json["size"] = item.Size.ToString(CultureInfo.InvariantCulture);
                json["md5Checksum"] = Md5(item.Data);
            }

            return json;
        }

        private static Dictionary<string, object> Revision(Item item, Version version)
        {
            return new Dictionary<string, object> { { "id", version.Id }, { "mimeType", "application/octet-stream" }, { "modifiedTime", Time(version.Modified) }, { "originalFilename", item.Name }, { "md5Checksum", Md5(version.Data) }, { "size", version.Data.Length.ToString(CultureInfo.InvariantCulture) } };
        }

        private static string Md5(byte[] data)
        {
            using (var md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(data)).Replace("-", "").ToLowerInvariant();
            }
        }

        private static string Time(DateTime time)
        {
            return time.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture);
        }

        /// <summary>The "q" filter over one item: terms joined by and/or, not, parentheses.</summary>
        private sealed class Query
        {
            private readonly List<string> tokens;
            private readonly DriveFilesFamily family;
            private readonly Item item;
            private int at;

            public Query(string text, DriveFilesFamily family, Item item)
            {
                this.tokens = Regex.Matches(text, @"'(?:[^'\\]|\\.)*'|!=|[()=<>]|[^\s()=<>!']+").Cast<Match>().Select(m => m.Value).ToList();
                this.family = family;
                this.item = item;
            }

            public bool Matches()
            {
                return this.tokens.Count == 0 ? !this.item.Trashed : this.Or();
            }

            private string Next()
            {
                return this.at < this.tokens.Count ? this.tokens[this.at++] : "";
            }

            private string Peek()
            {
                return this.at < this.tokens.Count ? this.tokens[this.at] : "";
            }

            private bool Or()
            {
                bool value = this.And();
                while (Peek().Equals("or", StringComparison.OrdinalIgnoreCase))
                {
                    this.at++;
                    value = this.And() | value;
                }

                return value;
            }

            private bool And()
            {
                bool value = this.Term();
                while (Peek().Equals("and", StringComparison.OrdinalIgnoreCase))
                {
                    this.at++;
                    value = this.Term() & value;
                }

                return value;
            }

            private bool Term()
            {
                string first = this.Next();
                if (first.Equals("not", StringComparison.OrdinalIgnoreCase))
                {
                    return !this.Term();
                }

                if (first == "(")
                {
                    bool inner = this.Or();
                    this.Next();
                    return inner;
                }

                string op = this.Next(), value = this.Next();
                if (op == "in")
                {
                    return this.item.Parent != null && this.item.Parent.Id == Unquote(first);
                }

                string actual;
                switch (first)
                {
                    case "name": actual = this.item.Name; break;
                    case "mimeType": actual = this.family.Type(this.item); break;
                    case "trashed": actual = this.item.Trashed ? "true" : "false"; break;
                    case "fullText": actual = this.item.Name; break;
                    default: throw new Failure(400, "Invalid Value: " + first);
                }

                switch (op)
                {
                    case "=": return actual == Unquote(value);
                    case "!=": return actual != Unquote(value);
                    case "contains": return actual.IndexOf(Unquote(value), StringComparison.OrdinalIgnoreCase) >= 0;
                    default: throw new Failure(400, "Invalid Value: " + op);
                }
            }

            private static string Unquote(string value)
            {
                return value.StartsWith("'", StringComparison.Ordinal) ? Regex.Unescape(value.Substring(1, value.Length - 2)) : value;
            }
        }
    }
}

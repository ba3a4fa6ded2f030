// Route family of the drive-service stand-in (DriveServer.cs) for the engines of the library's
// OneDrive and SharePoint components: drives under /v1.0 (the user's drive at me/drive, the
// document libraries of one site at sites/{site}/drives, any drive at drives/{id}); an item is
// named as root or items/{id}, optionally followed by a path in the ":/a/b:" form, then an action:
// children (list, new folder), content (download, small upload), createUploadSession (the upload
// then goes to the session URL without a token), copy (answered with a monitor URL), createLink,
// search(q='...'), or none (metadata, update, move, delete). Errors are {"error":{"code","message"}}.
namespace DriveServer
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    internal sealed class GraphFamily : IFamily
    {
        private readonly SignIn signIn;
        private readonly List<Drive> drives = new List<Drive>();
        private readonly Dictionary<string, KeyValuePair<Drive, Item>> uploads = new Dictionary<string, KeyValuePair<Drive, Item>>();
        private readonly Dictionary<string, string> uploadNames = new Dictionary<string, string>();
        private readonly Dictionary<string, string> copies = new Dictionary<string, string>();
        private int sessions;

        public GraphFamily(SignIn signIn)
        {
            this.signIn = signIn;
            this.drives.Add(new Drive("personal", "OneDrive", "personal", null, "p"));
            this.drives.Add(new Drive("library-documents", "Documents", "documentLibrary", "site-root", "d"));
            this.drives.Add(new Drive("library-reports", "Reports", "documentLibrary", "site-root", "r"));
        }

        private sealed class Drive
        {
            public readonly string Id;
            public readonly string Name;
            public readonly string Type;
            public readonly string Site;
            public readonly Items Items;
            public readonly Dictionary<Item, string> Descriptions = new Dictionary<Item, string>();

            public Drive(string id, string name, string type, string site, string prefix)
            {
                this.Id = id;
                this.Name = name;
                this.Type = type;
                this.Site = site;
                this.Items = new Items(prefix + "root", prefix);
            }
        }

        public bool Claims(Request request)
        {
            return request.Path.StartsWith("/v1.0/", StringComparison.Ordinal) || request.Path.StartsWith("/graph-sessions/", StringComparison.Ordinal);
        }

        public Response Serve(Request request)
        {
            try
            {
                string[] path = request.Segments;
                if (path[0] == "graph-sessions")
                {
                    return this.Session(request, path[1], path[2]);
                }

                if (!this.signIn.Admits(request))
                {
                    throw new Failure(401, "InvalidAuthenticationToken", "Unauthorized: the access token is missing, wrong or expired.");
                }

                return this.Route(request, path.Skip(1).ToArray());
            }
            catch (Failure failure)
            {
                return Response.Json(new Dictionary<string, object> { { "error", new Dictionary<string, object> { { "code", failure.Code }, { "message", failure.Message } } } }, failure.Status);
            }
        }

        private Response Route(Request request, string[] path)
        {
            if (path[0] == "sites" && path.Length == 1)
            {
                var sites = new List<object> { new Dictionary<string, object> { { "id", "site-root" }, { "name", "Team Site" }, { "webUrl", "https://sites.example.test/team" } } };
                return Response.Json(new Dictionary<string, object> { { "value", sites } });
            }

            int rest;
            Drive drive = null;
            if (path[0] == "me" || path[0] == "users")
            {
                rest = path[0] == "me" ? 1 : 2;
                if (path[rest] == "drives")
                {
                    return Drives(this.drives.Where(d => d.Site == null));
                }

                drive = this.drives[0];
            }
            else if (path[0] == "sites")
            {
                string site = path[1] == "root" ? "site-root" : path[1];
                rest = 2;
                if (path[rest] == "drives")
                {
                    return Drives(this.drives.Where(d => d.Site == site));
                }

                drive = this.drives.FirstOrDefault(d => d.Site == site);
            }
            else if (path[0] == "drives" && path.Length > 1)
            {
                rest = 1;
                drive = this.drives.FirstOrDefault(d => d.Id == path[1]);
            }
            else
            {
                throw new Failure(400, "invalidRequest", "Unknown path " + request.Path);
            }

            if (drive == null)
            {
                throw new Failure(404, "itemNotFound", "The drive could not be found.");
            }

            string target = string.Join("/", path.Skip(rest + 1));
            if (target == "")
            {
                return Response.Json(DriveJson(drive));
            }

            // root[...] or items/{id}[...], then ":/relative/path:" and the action.
            Item item;
            string tail;
            if (target.StartsWith("root", StringComparison.Ordinal))
            {
                item = drive.Items.Root;
                tail = target.Substring(4);
            }
            else if (target.StartsWith("items/", StringComparison.Ordinal))
            {
                int end = target.IndexOfAny(new[] { '/', ':' }, 6);
                end = end < 0 ? target.Length : end;
                item = drive.Items.Find(target.Substring(6, end - 6));
                tail = target.Substring(end);
                if (item == null)
                {
                    throw new Failure(404, "itemNotFound", "The resource could not be found.");
                }
            }
            else
            {
                throw new Failure(400, "invalidRequest", "Unknown item " + target);
            }

            string relative = "", action = tail.TrimStart('/');
            if (tail.StartsWith(":", StringComparison.Ordinal))
            {
                int close = tail.IndexOf(':', 1);
                relative = close < 0 ? tail.Substring(1) : tail.Substring(1, close - 1);
                action = close < 0 ? "" : tail.Substring(close + 1).TrimStart('/');
            }

            return this.Act(request, drive, item, relative.Trim('/'), action);
        }

        private Response Act(Request request, Drive drive, Item start, string relative, string action)
        {
            Items items = drive.Items;
            Item item = relative.Length == 0 ? start : items.ByPath(start.Path + "/" + relative);
            string method = request.Method;
            if ((action == "content" && method == "PUT") || action == "createUploadSession")
            {
                Item parent = relative.Length == 0 ? start.Parent : items.ByPath(start.Path + "/" + relative.Substring(0, Math.Max(0, relative.LastIndexOf('/'))));
                string name = relative.Length == 0 ? start.Name : relative.Substring(relative.LastIndexOf('/') + 1);
                if (parent == null)
                {
                    throw new Failure(404, "itemNotFound", "The parent folder could not be found.");
                }

                if (item != null && !this.MayReplace(request))
                {
                    throw new Failure(409, "nameAlreadyExists", "The specified item name already exists.");
                }

                if (action == "content")
                {
                    return Response.Json(this.ItemJson(drive, items.Write(parent, name, request.Body)), 201);
                }

                string token = (++this.sessions).ToString(CultureInfo.InvariantCulture);
                this.uploads[token] = new KeyValuePair<Drive, Item>(drive, parent);
                this.uploadNames[token] = name;
                string url = "http://" + request.Host + "/graph-sessions/upload/" + token;
                return Response.Json(new Dictionary<string, object> { { "uploadUrl", url }, { "expirationDateTime", DateTime.UtcNow.AddDays(1).ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture) } });
            }

            if (item == null)
            {
                throw new Failure(404, "itemNotFound", "The resource could not be found.");
            }

            if (action == "" && method == "GET")
            {
                return Response.Json(this.ItemJson(drive, item));
            }

            if (action == "" && method == "PATCH")
            {
                CheckEtag(request, item);
                var body = Json.Read(request.Text);
                Item parent = Json.Get(body, "parentReference", "id") != null ? items.Find(Json.Text(body, "parentReference", "id")) : item.Parent;
                if (parent == null || !parent.Folder)
                {
                    throw new Failure(404, "itemNotFound", "The parent folder could not be found.");
                }

                items.Move(item, parent, Json.Text(body, "name"));
                if (body.ContainsKey("description"))
                {
                    drive.Descriptions[item] = Json.Text(body, "description");
                }

                return Response.Json(this.ItemJson(drive, item));
            }

            if (action == "" && method == "DELETE")
            {
                CheckEtag(request, item);
                items.Delete(item);
                return new Response(204);
            }

            if (action == "children" && method == "GET")
            {
                return Response.Json(new Dictionary<string, object> { { "value", items.Children(item).Select(i => this.ItemJson(drive, i)).ToList() } });
            }

            if (action == "children" && method == "POST")
            {
                var body = Json.Read(request.Text);
                string name = Json.Text(body, "name");
                if (items.Child(item, name) != null)
                {
                    throw new Failure(409, "nameAlreadyExists", "The specified item name already exists.");
                }

                return Response.Json(this.ItemJson(drive, items.Add(item, name, true)), 201);
            }

            if (action == "content" && method == "GET")
            {
                return Response.Data(item.Data);
            }

            if (action == "copy" && method == "POST")
            {
                var body = Json.Read(request.Text);
                Item parent = Json.Get(body, "parentReference", "id") != null ? items.Find(Json.Text(body, "parentReference", "id")) : item.Parent;
                if (parent == null)
                {
                    throw new Failure(404, "itemNotFound", "The parent folder could not be found.");
                }

                Item copy = items.Copy(item, parent, Json.Text(body, "name") ?? item.Name);
                string token = (++this.sessions).ToString(CultureInfo.InvariantCulture);
                this.copies[token] = copy.Id;
                return new Response(202).With("Location", "http://" + request.Host + "/graph-sessions/monitor/" + token);
            }

            if (action == "createLink" && method == "POST")
            {
                item.Link = "https://links.example.test/" + drive.Id + "/" + item.Id;
                var link = new Dictionary<string, object> { { "type", Json.Text(Json.Read(request.Text), "type") ?? "view" }, { "webUrl", item.Link } };
                return Response.Json(new Dictionary<string, object> { { "id", "link-" + item.Id }, { "link", link } }, 201);
            }

            if (action.StartsWith("search(q='", StringComparison.Ordinal) && method == "GET")
            {
                string query = action.Substring(10, action.Length - 12);
                var found = items.All.Where(i => i.Path.StartsWith(item.Path + "/", StringComparison.Ordinal) && i.Name.IndexOf(query, StringComparison.OrdinalIgnoreCase) >= 0);
                return Response.Json(new Dictionary<string, object> { { "value", found.OrderBy(i => i.Name, StringComparer.Ordinal).Select(i => this.ItemJson(drive, i)).ToList() } });
            }

            throw new Failure(400, "invalidRequest", method + " " + action + " is not served.");
        }

        /// <summary>The upload session's PUT (the whole file in one range) and the copy monitor; neither takes a token.</summary>
        private Response Session(Request request, string kind, string token)
        {
            if (kind == "monitor")
            {
                string id;
                if (!this.copies.TryGetValue(token, out id))
                {
                    throw new Failure(404, "itemNotFound", "No such copy.");
                }

                return Response.Json(new Dictionary<string, object> { { "status", "completed" }, { "percentageComplete", 100.0 }, { "resourceId", id } });
            }

            KeyValuePair<Drive, Item> place;
            if (!this.uploads.TryGetValue(token, out place))
            {
                throw new Failure(404, "itemNotFound", "No such upload session.");
            }

            string range = request.Header("Content-Range");
            if (!range.EndsWith("/" + request.Body.Length, StringComparison.Ordinal) || !range.StartsWith("bytes 0-", StringComparison.Ordinal))
            {
                throw new Failure(400, "invalidRange", "Only whole files are taken in one range: " + range);
            }

            this.uploads.Remove(token);
            Item item = place.Key.Items.Write(place.Value, this.uploadNames[token], request.Body);
            return Response.Json(this.ItemJson(place.Key, item), 201);
        }

        private bool MayReplace(Request request)
        {
            var body = Json.Read(request.Header("Content-Type").StartsWith("application/json", StringComparison.Ordinal) ? request.Text : "");
            string behavior = Json.Text(body, "item", "@microsoft.graph.conflictBehavior") ?? request.Query["@microsoft.graph.conflictBehavior"];
            return behavior == "replace";
        }

        private static void CheckEtag(Request request, Item item)
        {
            string match = request.Header("If-Match");
            if (match.Length > 0 && match != Etag(item))
            {
                throw new Failure(412, "resourceModified", "The resource has changed since the caller last read it.");
            }
        }

        private static string Etag(Item item)
        {
            return "\"{" + item.Id + "}," + (item.Modified.Ticks % 1000000007).ToString(CultureInfo.InvariantCulture) + "\"";
        }

        private static Response Drives(IEnumerable<Drive> list)
        {
            return Response.Json(new Dictionary<string, object> { { "value", list.Select(DriveJson).ToList() } });
        }

        private static Dictionary<string, object> DriveJson(Drive drive)
        {
            long used = drive.Items.All.Sum(i => i.Size);
            return new Dictionary<string, object>
            {
                { "id", drive.Id },
                { "name", drive.Name },
                { "description", drive.Name + " of the test account" },
                { "driveType", drive.Type == "personal" ? "personal" : "business" },
                { "owner", new Dictionary<string, object> { { "user", new Dictionary<string, object> { { "id", "11" }, { "displayName", "Test User" } } } } },
                { "quota", new Dictionary<string, object> { { "total", 10L << 30 }, { "used", used }, { "remaining", (10L << 30) - used }, { "deleted", 0 }, { "state", "normal" } } },
            };
        }

        private Dictionary<string, object> ItemJson(Drive drive, Item item)
        {
            string time = item.Modified.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture);
            var json = new Dictionary<string, object>
            {
                { "id", item.Id },
                { "name", item.Parent == null ? "root" : item.Name },
                { "eTag", Etag(item) },
                { "createdDateTime", item.Created.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture) },
                { "lastModifiedDateTime", time },
                { "size", item.Folder ? drive.Items.All.Where(i => i.Path.StartsWith(item.Path + "/", StringComparison.Ordinal)).Sum(i => i.Size) : item.Size },
                { "webUrl", item.Link ?? "https://files.example.test/" + drive.Id + item.Path },
            };
            if (item.Parent != null)
            {
                json["parentReference"] = new Dictionary<string, object> { { "driveId", drive.Id }, { "id", item.Parent.Id }, { "path", "/drive/root:" + item.Parent.Path } };
            }

            string description;
            if (drive.Descriptions.TryGetValue(item, out description))
            {
                json["description"] = description;
            }

            if (item.Folder)
            {
                json["folder"] = new Dictionary<string, object> { { "childCount", drive.Items.Children(item).Count() } };
            }
            else
            {
                json["file"] = new Dictionary<string, object> { { "mimeType", "application/octet-stream" }, { "hashes", new Dictionary<string, object> { { "sha1Hash", item.Current.Sha1.ToUpperInvariant() } } } };
            }

            return json;
        }
    }
}

// Route family of the drive-service stand-in (DriveServer.cs) for the engine of the library's
// Dropbox component: JSON remote calls under /2/ that name items by path ("/a/b.txt", case
// ignored) or by id ("id:..."): folders, listing, search, metadata, copy, move, delete, shared
// links, revisions and restore, the account; uploads and downloads carry their JSON argument in the
// "arg" query parameter and the data in the body. Errors are {"error_summary","error":{".tag"}}.
namespace DriveServer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal sealed class PathFamily : IFamily
    {
        private readonly SignIn signIn;
        private readonly Items items = new Items("root", "id:");

        public PathFamily(SignIn signIn)
        {
            this.signIn = signIn;
        }

        private sealed class Failure : Exception
        {
            public readonly int Status;
            public readonly string Tag;

            public Failure(int status, string tag, string summary) : base(summary)
            {
                this.Status = status;
                this.Tag = tag;
            }
        }

        public bool Claims(Request request)
        {
            return request.Path.StartsWith("/2/", StringComparison.Ordinal);
        }

        public Response Serve(Request request)
        {
            try
            {
                if (!this.signIn.Admits(request))
                {
                    throw new Failure(401, "invalid_access_token", "invalid_access_token/");
                }

                return this.Route(request, request.Path.Substring(3));
            }
            catch (Failure failure)
            {
                return Response.Json(new Dictionary<string, object> { { "error_summary", failure.Message }, { "error", new Dictionary<string, object> { { ".tag", failure.Tag } } } }, failure.Status);
            }
        }

        private Response Route(Request request, string call)
        {
            var arg = Json.Read(request.Query["arg"] ?? (request.Header("Content-Type").StartsWith("application/json", StringComparison.Ordinal) ? request.Text : ""));
            switch (call)
            {
                case "users/get_current_account":
                    return Response.Json(new Dictionary<string, object> { { "account_id", "dbid:test" }, { "email", "user@example.test" }, { "country", "US" }, { "name", new Dictionary<string, object> { { "given_name", "Test" }, { "display_name", "Test User" } } }, { "account_type", new Dictionary<string, object> { { ".tag", "basic" } } } });
                case "users/get_space_usage":
                    return Response.Json(new Dictionary<string, object> { { "used", this.items.All.Sum(i => i.Size) }, { "allocation", new Dictionary<string, object> { { ".tag", "individual" }, { "allocated", 10L << 30 } } } });
                case "files/create_folder_v2":
                {
                    Item parent;
                    string name = this.NewPlace(Json.Text(arg, "path"), out parent);
                    return Response.Json(new Dictionary<string, object> { { "metadata", Metadata(this.items.Add(parent, name, true), false) } });
                }

                case "files/upload":
                {
                    string path = Json.Text(arg, "path");
                    Item existing = this.Find(path, false);
                    if (existing != null && (Json.Text(arg, "mode") ?? "add") == "add")
                    {
                        throw new Failure(409, "path", "path/conflict/file/");
                    }

                    Item parent = existing != null ? existing.Parent : null;
                    string name = existing != null ? existing.Name : this.NewPlace(path, out parent);
                    return Response.Json(Metadata(this.items.Write(parent, name, request.Body), false));
                }

                case "files/download":
                {
                    Item item = this.Find(Json.Text(arg, "path"), true);
                    if (item.Folder)
                    {
                        throw new Failure(409, "path", "path/not_file/");
                    }

                    return Response.Data(item.Data).With("Dropbox-API-Result", Json.Write(Metadata(item, false)));
                }

                case "files/get_metadata":
                    return Response.Json(Metadata(this.Find(Json.Text(arg, "path"), true), true));
                case "files/list_folder":
                {
                    Item folder = this.Find(Json.Text(arg, "path"), true);
                    IEnumerable<Item> found = true.Equals(Json.Get(arg, "recursive")) ? this.items.All.Where(i => i.Path.StartsWith(folder.Path + "/", StringComparison.Ordinal)) : this.items.Children(folder);
                    return Response.Json(new Dictionary<string, object> { { "entries", found.Select(i => Metadata(i, true)).ToList() }, { "cursor", "cursor-" + folder.Id }, { "has_more", false } });
                }

                case "files/search_v2":
                {
                    string query = Json.Text(arg, "query") ?? "";
                    string under = Json.Text(arg, "options", "path") ?? "";
                    Item folder = this.Find(under, true);
                    var found = this.items.All.Where(i => i.Name.IndexOf(query, StringComparison.OrdinalIgnoreCase) >= 0 && i.Path.StartsWith(folder.Path + "/", StringComparison.Ordinal)).OrderBy(i => i.Path, StringComparer.Ordinal);
                    return Response.Json(new Dictionary<string, object> { { "matches", found.Select(i => new Dictionary<string, object> { { "metadata", new Dictionary<string, object> { { ".tag", "metadata" }, { "metadata", Metadata(i, true) } } } }).ToList() }, { "has_more", false } });
                }

                case "files/copy_v2":
                case "files/move_v2":
                {
                    Item item = this.Find(Json.Text(arg, "from_path"), true);
                    Item parent;
                    string name = this.NewPlace(Json.Text(arg, "to_path"), out parent);
                    if (call == "files/copy_v2")
                    {
                        item = this.items.Copy(item, parent, name);
                    }
                    else
                    {
                        this.items.Move(item, parent, name);
                    }

                    return Response.Json(new Dictionary<string, object> { { "metadata", Metadata(item, true) } });
                }

                case "files/delete_v2":
                case "files/permanently_delete":
                {
                    Item item = this.Find(Json.Text(arg, "path"), true);
                    var metadata = Metadata(item, true);
                    this.items.Delete(item);
                    return Response.Json(new Dictionary<string, object> { { "metadata", metadata } });
                }

                case "files/list_revisions":
                {
                    Item item = this.Find(Json.Text(arg, "path"), true);
                    var entries = Enumerable.Range(0, item.Versions.Count).Reverse().Select(v => Metadata(item, false, item.Versions[v])).ToList();
                    return Response.Json(new Dictionary<string, object> { { "is_deleted", false }, { "entries", entries } });
                }

                case "files/restore":
                {
                    Item item = this.Find(Json.Text(arg, "path"), true);
                    Version version = item.Versions.FirstOrDefault(v => v.Id == Json.Text(arg, "rev"));
                    if (version == null)
                    {
                        throw new Failure(409, "invalid_revision", "invalid_revision/");
                    }

                    return Response.Json(Metadata(this.items.Write(item.Parent, item.Name, version.Data), false));
                }

                case "sharing/create_shared_link_with_settings":
                {
                    Item item = this.Find(Json.Text(arg, "path"), true);
                    if (item.Link != null)
                    {
                        throw new Failure(409, "shared_link_already_exists", "shared_link_already_exists/");
                    }

                    item.Link = "https://links.example.test/s/" + item.Id.Substring(3) + "/" + Uri.EscapeDataString(item.Name);
                    return Response.Json(Link(item));
                }

                case "sharing/list_shared_links":
                {
                    string path = Json.Text(arg, "path");
                    var linked = path == null ? this.items.All.Where(i => i.Link != null) : new[] { this.Find(path, true) }.Where(i => i.Link != null);
                    return Response.Json(new Dictionary<string, object> { { "links", linked.Select(Link).ToList() }, { "has_more", false } });
                }

                case "sharing/revoke_shared_link":
                {
                    Item item = this.items.All.FirstOrDefault(i => i.Link != null && i.Link == Json.Text(arg, "url"));
                    if (item == null)
                    {
                        throw new Failure(409, "shared_link_not_found", "shared_link_not_found/");
                    }

                    item.Link = null;
                    return Response.Json(null);
                }
            }

            throw new Failure(400, "unknown_call", "Unknown call " + call);
        }

        /// <summary>The item at a path or id; with must, a missing one is a path/not_found error.</summary>
        private Item Find(string path, bool must)
        {
            path = path ?? "";
            Item item;
            if (path.StartsWith("id:", StringComparison.Ordinal))
            {
                int slash = path.IndexOf('/');
                item = this.items.Find(slash < 0 ? path : path.Substring(0, slash));
                if (item != null && slash >= 0)
                {
                    item = this.items.ByPath(item.Path + path.Substring(slash));
                }
            }
            else
            {
                item = this.items.ByPath(path);
            }

            if (item == null && must)
            {
                throw new Failure(409, "path", "path/not_found/");
            }

            return item;
        }

        private Item Parent(string path)
        {
            int slash = path.LastIndexOf('/');
            Item parent = this.Find(slash <= 0 ? "" : path.Substring(0, slash), false);
            if (parent == null || !parent.Folder)
            {
                throw new Failure(409, "path", "path/not_found/");
            }

            return parent;
        }

        /// <summary>The name of a path that must not exist yet, with the folder it goes in.</summary>
        private string NewPlace(string path, out Item parent)
        {
            if (this.Find(path, false) != null)
            {
                throw new Failure(409, "path", "path/conflict/");
            }

            parent = this.Parent(path);
            return path.Substring(path.LastIndexOf('/') + 1);
        }

        private static Dictionary<string, object> Metadata(Item item, bool tagged, Version version = null)
        {
            var json = new Dictionary<string, object> { { "name", item.Name }, { "path_lower", item.Path.ToLowerInvariant() }, { "path_display", item.Path }, { "id", item.Id } };
            if (tagged)
            {
                json[".tag"] = item.Folder ? "folder" : "file";
            }

            if (!item.Folder)
            {
                version = version ?? item.Current;
                string time = version.Modified.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'");
                json["rev"] = version.Id;
                json["size"] = version.Data.Length;
                json["content_hash"] = version.Sha1;
                json["client_modified"] = time;
                json["server_modified"] = time;
            }

            return json;
        }

        private static Dictionary<string, object> Link(Item item)
        {
            return new Dictionary<string, object>
            {
                { ".tag", item.Folder ? "folder" : "file" },
                { "url", item.Link },
                { "name", item.Name },
                { "id", item.Id },
                { "path_lower", item.Path.ToLowerInvariant() },
                { "link_permissions", new Dictionary<string, object> { { "can_revoke", true }, { "resolved_visibility", new Dictionary<string, object> { { ".tag", "public" } } } } },
            };
        }
    }
}

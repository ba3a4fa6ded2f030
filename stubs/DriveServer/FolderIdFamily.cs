// Route family of the drive-service stand-in (DriveServer.cs) for the engine of the library's Box
// component: items named by number under /2.0/files/{id} and /2.0/folders/{id} (listing, search,
// folders, copy, move by update, delete with If-Match, shared links, metadata instances and JSON
// patches, versions and their promotion, the signed-in user), and uploads as multipart forms under
// /api/2.0/files/content. Errors are {"type":"error","status","code","message"}.
namespace DriveServer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    internal sealed class FolderIdFamily : IFamily
    {
        private readonly SignIn signIn;
        private readonly Items items = new Items("0", "");

        public FolderIdFamily(SignIn signIn)
        {
            this.signIn = signIn;
        }

        public bool Claims(Request request)
        {
            return request.Path.StartsWith("/2.0/", StringComparison.Ordinal) || request.Path.StartsWith("/api/2.0/", StringComparison.Ordinal);
        }

        public Response Serve(Request request)
        {
            try
            {
                if (!this.signIn.Admits(request))
                {
                    throw new Failure(401, "unauthorized", "The access token is missing, wrong or expired.");
                }

                string[] path = request.Segments;
                return path[0] == "api" ? this.Upload(request, path.Skip(1).ToArray()) : this.Route(request, path);
            }
            catch (Failure failure)
            {
                return Response.Json(new Dictionary<string, object> { { "type", "error" }, { "status", failure.Status }, { "code", failure.Code }, { "message", failure.Message } }, failure.Status);
            }
        }

        private Response Route(Request request, string[] path)
        {
            string method = request.Method;
            if (path[1] == "users" && path.Length == 3 && path[2] == "me")
            {
                long used = this.items.All.Sum(i => i.Size);
                return Response.Json(new Dictionary<string, object> { { "type", "user" }, { "id", "11" }, { "name", "Test User" }, { "login", "user@example.test" }, { "space_amount", 10L << 30 }, { "space_used", used }, { "max_upload_size", 1L << 30 }, { "status", "active" }, { "role", "user" } });
            }

            if (path[1] == "search")
            {
                string query = request.Query["query"] ?? "";
                var found = this.items.All.Where(i => !i.Trashed && i.Name.IndexOf(query, StringComparison.OrdinalIgnoreCase) >= 0).OrderBy(i => i.Name, StringComparer.Ordinal).ToList();
                return Page(found.Select(Entry), request);
            }

            if (path[1] == "folders" && path.Length == 2 && method == "POST")
            {
                var body = Json.Read(request.Text);
                Item parent = this.Folder(Json.Text(body, "parent", "id"));
                string name = Json.Text(body, "name");
                if (this.items.Child(parent, name) != null)
                {
                    throw new Failure(409, "item_name_in_use", "Item with the same name already exists");
                }

                return Response.Json(Entry(this.items.Add(parent, name, true)), 201);
            }

            bool folder = path[1] == "folders";
            Item item = folder ? this.Folder(path[2]) : this.File(path[2]);
            string tail = string.Join("/", path.Skip(3));
            if (tail == "" && method == "GET")
            {
                return Response.Json(Entry(item));
            }

            if (tail == "trash" && method == "GET")
            {
                return Response.Json(Entry(item));
            }

            if (tail == "" && method == "PUT")
            {
                CheckEtag(request, item);
                var body = Json.Read(request.Text);
                if (body.ContainsKey("shared_link"))
                {
                    item.Link = body["shared_link"] == null ? null : "https://links.example.test/s/" + item.Id;
                }

                if (Json.Get(body, "parent", "id") != null || body.ContainsKey("name"))
                {
                    Item parent = Json.Get(body, "parent", "id") != null ? this.Folder(Json.Text(body, "parent", "id")) : item.Parent;
                    string name = Json.Text(body, "name");
                    Item clash = this.items.Child(parent, name ?? item.Name);
                    if (clash != null && clash != item)
                    {
                        throw new Failure(409, "item_name_in_use", "Item with the same name already exists");
                    }

                    this.items.Move(item, parent, name);
                }

                return Response.Json(Entry(item));
            }

            if ((tail == "" || tail == "trash") && method == "DELETE")
            {
                CheckEtag(request, item);
                if (folder && this.items.Children(item).Any() && request.Query["recursive"] != "true")
                {
                    throw new Failure(400, "folder_not_empty", "Cannot delete - folder not empty");
                }

                this.items.Delete(item);
                return new Response(204);
            }

            if (tail == "items" && method == "GET")
            {
                return Page(this.items.Children(item).Select(Entry), request);
            }

            if (tail == "copy" && method == "POST")
            {
                var body = Json.Read(request.Text);
                Item parent = this.Folder(Json.Text(body, "parent", "id"));
                string name = Json.Text(body, "name") ?? item.Name;
                if (this.items.Child(parent, name) != null)
                {
                    throw new Failure(409, "item_name_in_use", "Item with the same name already exists");
                }

                return Response.Json(Entry(this.items.Copy(item, parent, name)), 201);
            }

            if (tail == "content" && method == "GET")
            {
                Version version = request.Query["version"] != null ? item.Versions.FirstOrDefault(v => v.Id == request.Query["version"]) : item.Current;
                if (version == null)
                {
                    throw new Failure(404, "not_found", "No such version.");
                }

                return Response.Data(version.Data);
            }

            if (tail == "versions" && method == "GET")
            {
                return Page(item.Versions.Take(item.Versions.Count - 1).Reverse().Select(v => VersionEntry(item, v)), request);
            }

            if (tail == "versions/current" && method == "POST")
            {
                string id = Json.Text(Json.Read(request.Text), "id");
                Version version = item.Versions.FirstOrDefault(v => v.Id == id);
                if (version == null)
                {
                    throw new Failure(404, "not_found", "No such version.");
                }

                item.Versions.Add(new Version { Id = this.items.NewId(), Data = version.Data });
                item.Modified = DateTime.UtcNow;
                return Response.Json(VersionEntry(item, item.Current), 201);
            }

            if (path.Length > 3 && path[3] == "metadata")
            {
                return this.Metadata(request, item, folder, path);
            }

            throw new Failure(405, "method_not_allowed", method + " " + request.Path);
        }

        private Response Metadata(Request request, Item item, bool folder, string[] path)
        {
            string owner = (folder ? "folder_" : "file_") + item.Id;
            if (path.Length == 4)
            {
                return Response.Json(new Dictionary<string, object> { { "entries", item.Metadata.Select(m => Instance(owner, m.Key, m.Value)).ToList() }, { "limit", 100 } });
            }

            string key = path[4] + "/" + path[5];
            Dictionary<string, object> values;
            item.Metadata.TryGetValue(key, out values);
            switch (request.Method)
            {
                case "POST":
                    if (values != null)
                    {
                        throw new Failure(409, "tuple_already_exists", "Metadata instance already exists");
                    }

                    values = Json.Read(request.Text);
                    item.Metadata[key] = values;
                    return Response.Json(Instance(owner, key, values), 201);
                case "DELETE":
                    if (values == null || !item.Metadata.Remove(key))
                    {
                        throw new Failure(404, "instance_not_found", "Metadata instance not found");
                    }

                    return new Response(204);
            }

            if (values == null)
            {
                throw new Failure(404, "instance_not_found", "Metadata instance not found");
            }

            if (request.Method == "PUT")
            {
                foreach (var operation in new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<List<Dictionary<string, object>>>(request.Text))
                {
                    string name = Json.Text(operation, "path").TrimStart('/').Replace("~1", "/").Replace("~0", "~");
                    switch (Json.Text(operation, "op"))
                    {
                        case "add":
                        case "replace":
                            values[name] = operation["value"];
                            break;
                        case "remove":
                            values.Remove(name);
                            break;
                        case "test":
                            if (!Equals(Convert.ToString(values.ContainsKey(name) ? values[name] : null), Convert.ToString(operation["value"])))
                            {
                                throw new Failure(409, "test_failed", "The test operation failed.");
                            }

                            break;
                        default:
                            throw new Failure(400, "bad_request", "Operation not served.");
                    }
                }
            }

            return Response.Json(Instance(owner, key, values));
        }

        private Response Upload(Request request, string[] path)
        {
            // files/content (a new file) or files/{id}/content (a new version).
            var parts = request.Parts();
            byte[] data = parts.Where(p => p.Key.Contains("name=\"file\"")).Select(p => p.Value).FirstOrDefault();
            string attributes = parts.Where(p => p.Key.Contains("name=\"attributes\"")).Select(p => Encoding.UTF8.GetString(p.Value)).FirstOrDefault();
            if (data == null)
            {
                throw new Failure(400, "bad_request", "The file part is missing.");
            }

            var body = Json.Read(attributes);
            Item item;
            if (path.Length == 4)
            {
                item = this.File(path[2]);
                CheckEtag(request, item);
                this.items.Write(item.Parent, item.Name, data);
            }
            else
            {
                Item parent = this.Folder(Json.Text(body, "parent", "id"));
                string name = Json.Text(body, "name");
                if (string.IsNullOrEmpty(name) || this.items.Child(parent, name) != null)
                {
                    throw new Failure(409, "item_name_in_use", "Item with the same name already exists");
                }

                item = this.items.Write(parent, name, data);
            }

            return Response.Json(new Dictionary<string, object> { { "total_count", 1 }, { "entries", new List<object> { Entry(item) } } }, 201);
        }

        private Item Folder(string id)
        {
            Item item = this.items.Find(id ?? "0");
            if (item == null || !item.Folder)
            {
                throw new Failure(404, "not_found", "Not Found: folder " + id);
            }

            return item;
        }

        private Item File(string id)
        {
            Item item = this.items.Find(id);
            if (item == null || item.Folder)
            {
                throw new Failure(404, "not_found", "Not Found: file " + id);
            }

            return item;
        }

        private static void CheckEtag(Request request, Item item)
        {
            string match = request.Header("If-Match");
            if (match.Length > 0 && match != Etag(item))
            {
                throw new Failure(412, "precondition_failed", "The resource has been modified. Please retrieve the resource again and retry");
            }
        }

        private static string Etag(Item item)
        {
            return (item.Modified.Ticks % 1000000007).ToString();
        }

        private static string Time(DateTime time)
        {
            return time.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'");
        }

        private static Response Page(IEnumerable<Dictionary<string, object>> entries, Request request)
        {
            var list = entries.ToList();
            int offset = int.Parse(request.Query["offset"] ?? "0"), limit = int.Parse(request.Query["limit"] ?? "100");
            return Response.Json(new Dictionary<string, object> { { "total_count", list.Count }, { "entries", list.Skip(offset).Take(limit).ToList() }, { "offset", offset }, { "limit", limit } });
        }

        private static Dictionary<string, object> Instance(string owner, string key, Dictionary<string, object> values)
        {
            var json = new Dictionary<string, object>(values);
            json["$parent"] = owner;
            json["$scope"] = key.Split('/')[0];
            json["$template"] = key.Split('/')[1];
            return json;
        }

        private static Dictionary<string, object> VersionEntry(Item item, Version version)
        {
            return new Dictionary<string, object> { { "type", "file_version" }, { "id", version.Id }, { "sha1", version.Sha1 }, { "name", item.Name }, { "size", version.Data.Length }, { "created_at", Time(version.Modified) }, { "modified_at", Time(version.Modified) } };
        }

        private static Dictionary<string, object> Entry(Item item)
        {
            var json = new Dictionary<string, object>
            {
                { "type", item.Folder ? "folder" : "file" },
                { "id", item.Id },
                { "etag", Etag(item) },
                { "name", item.Name },
                { "created_at", Time(item.Created) },
                { "modified_at", Time(item.Modified) },
                { "size", item.Size },
                { "item_status", "active" },
            };
            if (item.Parent != null)
            {
                json["parent"] = new Dictionary<string, object> { { "type", "folder" }, { "id", item.Parent.Id } };
            }

            if (item.Link != null)
            {
                json["shared_link"] = new Dictionary<string, object> { { "url", item.Link }, { "effective_access", "open" }, { "permissions", new Dictionary<string, object> { { "can_download", true } } } };
            }

            if (!item.Folder)
            {
                json["sha1"] = item.Current.Sha1;
                json["file_version"] = new Dictionary<string, object> { { "type", "file_version" }, { "id", item.Current.Id } };
            }

            return json;
        }
    }
}

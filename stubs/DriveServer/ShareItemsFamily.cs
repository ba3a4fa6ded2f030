// Route family of the drive-service stand-in (DriveServer.cs) for the engines of the library's
// ShareFile component (both layers): items under /sf/v3/Items(id) (the root is "home", "top" or
// an empty id): children, a new folder, an upload that hands out a chunk URI which then takes the
// file's bytes, download, copy, update and move (PATCH, also as a POST or PUT with
// X-HTTP-Method-Override), delete, search; shares (links) of items under /sf/v3/Shares.
// Errors are {"code","message"}.
namespace DriveServer
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    internal sealed class ShareItemsFamily : IFamily
    {
        private readonly SignIn signIn;
        private readonly Items items = new Items("home", "fi");
        private readonly Dictionary<Item, string> descriptions = new Dictionary<Item, string>();
        private readonly Dictionary<string, KeyValuePair<Item, string>> uploads = new Dictionary<string, KeyValuePair<Item, string>>();
        private readonly Dictionary<string, List<Item>> shares = new Dictionary<string, List<Item>>();
        private int next;

        public ShareItemsFamily(SignIn signIn)
        {
            this.signIn = signIn;
        }

        public bool Claims(Request request)
        {
            return request.Path.StartsWith("/sf/v3/", StringComparison.Ordinal);
        }

        public Response Serve(Request request)
        {
            try
            {
                if (!this.signIn.Admits(request))
                {
                    throw new Failure(401, "Unauthorized", "The access token is missing, wrong or expired.");
                }

                string method = request.Header("X-HTTP-Method-Override").Length > 0 ? request.Header("X-HTTP-Method-Override").ToUpperInvariant() : request.Method;
                return this.Route(request, method == "PUT" ? "PATCH" : method, request.Segments.Skip(2).ToArray());
            }
            catch (Failure failure)
            {
                return Response.Json(new Dictionary<string, object> { { "code", failure.Code }, { "message", failure.Message } }, failure.Status);
            }
        }

        private Response Route(Request request, string method, string[] path)
        {
            string head = path[0];
            string argument = head.Contains("(") ? head.Substring(head.IndexOf('(') + 1).TrimEnd(')') : null;
            string action = path.Length > 1 ? path[1] : "";
            if (head.StartsWith("Shares", StringComparison.Ordinal))
            {
                return this.Shares(request, method, argument, action);
            }

            if (head == "upload-chunk")
            {
                KeyValuePair<Item, string> place;
                if (!this.uploads.TryGetValue(action, out place))
                {
                    throw new Failure(404, "NotFound", "No such upload.");
                }

                this.uploads.Remove(action);
                Item written = this.items.Write(place.Key, place.Value, request.Body);
                return Response.Json(new Dictionary<string, object> { { "error", false }, { "value", new List<object> { this.ItemJson(written) } } });
            }

            if (head == "Items" && action == "Search")
            {
                string query = request.Query["query"] ?? "";
                var found = this.items.All.Where(i => i.Name.IndexOf(query, StringComparison.OrdinalIgnoreCase) >= 0).OrderBy(i => i.Name, StringComparer.Ordinal);
                var results = found.Select(i => (object)new Dictionary<string, object> { { "ItemID", i.Id }, { "DisplayName", i.Name }, { "Path", i.Path }, { "ItemType", i.Folder ? "folder" : "file" }, { "Size", i.Size }, { "ParentID", i.Parent.Id } }).ToList();
                return Response.Json(new Dictionary<string, object> { { "PartialResults", false }, { "Results", results } });
            }

            if (head == "Items" && action == "ByPath")
            {
                return Response.Json(this.ItemJson(this.Found(this.items.ByPath(request.Query["path"]))));
            }

            Item item = this.Found(argument == "" || argument == "home" || argument == "top" ? this.items.Root : this.items.Find(argument));
            switch (action + " " + method)
            {
                case " GET":
                    return Response.Json(this.ItemJson(item));
                case " PATCH":
                {
                    var body = Json.Read(request.Text);
                    string parent = Json.Text(body, "Parent", "Id");
                    this.items.Move(item, string.IsNullOrEmpty(parent) ? null : this.Found(this.items.Find(parent)), Json.Text(body, "Name"));
                    if (body.ContainsKey("Description"))
                    {
                        this.descriptions[item] = Json.Text(body, "Description");
                    }

                    return Response.Json(this.ItemJson(item));
                }

                case " DELETE":
                    this.items.Delete(item);
                    return new Response(204);
                case "Children GET":
                {
                    var children = this.items.Children(item).Select(i => (object)this.ItemJson(i)).ToList();
                    return Response.Json(new Dictionary<string, object> { { "odata.count", children.Count }, { "value", children } });
                }

                case "Folder POST":
                {
                    string name = Json.Text(Json.Read(request.Text), "name");
                    if (this.items.Child(item, name) != null)
                    {
                        throw new Failure(409, "Conflict", "An item with this name already exists.");
                    }

                    return Response.Json(this.ItemJson(this.items.Add(item, name, true)));
                }

                case "Upload POST":
                {
                    string name = request.Query["fileName"];
                    if (this.items.Child(item, name) != null && request.Query["overwrite"] != "true")
                    {
                        throw new Failure(409, "Conflict", "A file with this name already exists.");
                    }

                    string token = (++this.next).ToString(CultureInfo.InvariantCulture);
                    this.uploads[token] = new KeyValuePair<Item, string>(item, name);
                    string chunk = (request.Proxied ? "https://" : "http://") + request.Host + "/sf/v3/upload-chunk/" + token;
                    return Response.Json(new Dictionary<string, object> { { "Method", request.Query["method"] }, { "ChunkUri", chunk } });
                }

                case "Download GET":
                    return Response.Data(item.Data);
                case "Copy POST":
                {
                    Item target = this.Found(this.items.Find(request.Query["targetid"]));
                    return Response.Json(this.ItemJson(this.items.Copy(item, target, null)));
                }
            }

            throw new Failure(400, "BadRequest", method + " " + request.Path + " is not served.");
        }

        private Response Shares(Request request, string method, string id, string action)
        {
            if (id == null && method == "POST")
            {
                var body = Json.Read(request.Text);
                var listed = ((System.Collections.ArrayList)Json.Get(body, "Items") ?? new System.Collections.ArrayList()).Cast<object>();
                var shared = listed.Select(i => this.Found(this.items.Find(i is IDictionary<string, object> ? Json.Text((IDictionary<string, object>)i, "Id") : Convert.ToString(i, CultureInfo.InvariantCulture)))).ToList();
                string share = "s" + (++this.next).ToString(CultureInfo.InvariantCulture);
                this.shares[share] = shared;
                return Response.Json(this.ShareJson(share));
            }

            if (id == null)
            {
                var all = this.shares.Keys.Select(s => (object)this.ShareJson(s)).ToList();
                return Response.Json(new Dictionary<string, object> { { "odata.count", all.Count }, { "value", all } });
            }

            if (!this.shares.ContainsKey(id))
            {
                throw new Failure(404, "NotFound", "No such share.");
            }

            if (method == "DELETE")
            {
                this.shares.Remove(id);
                return new Response(204);
            }

            if (action.Equals("items", StringComparison.OrdinalIgnoreCase))
            {
                var listed = this.shares[id].Select(i => (object)this.ItemJson(i)).ToList();
                return Response.Json(new Dictionary<string, object> { { "odata.count", listed.Count }, { "value", listed } });
            }

            return Response.Json(this.ShareJson(id));
        }

        private Item Found(Item item)
        {
            if (item == null)
            {
                throw new Failure(404, "NotFound", "The item does not exist.");
            }

            return item;
        }

        private Dictionary<string, object> ShareJson(string id)
        {
            return new Dictionary<string, object> { { "Id", id }, { "Uri", "https://links.example.test/d-" + id }, { "Title", "Shared items" }, { "ShareType", "Send" }, { "ShareAccessLevel", "Anonymous" }, { "IsViewOnly", false }, { "CreationDate", DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture) } };
        }

        private Dictionary<string, object> ItemJson(Item item)
        {
            var json = new Dictionary<string, object>
            {
                { "odata.type", item.Folder ? "ShareFile.Api.Models.Folder" : "ShareFile.Api.Models.File" },
                { "id", item.Id },
                { "Name", item.Parent == null ? "Home" : item.Name },
                { "FileSizeBytes", item.Size },
                { "CreationDate", item.Created.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture) },
                { "CreatorFirstName", "Test" },
                { "CreatorLastName", "User" },
                { "path", item.Path },
            };
            string description;
            if (this.descriptions.TryGetValue(item, out description))
            {
                json["Description"] = description;
            }

            if (item.Parent != null)
            {
                json["Parent"] = new Dictionary<string, object> { { "Id", item.Parent.Id } };
            }

            return json;
        }
    }
}

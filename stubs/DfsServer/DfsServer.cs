// Stand-in for the name node and data node of a distributed file system's REST interface
// (/webhdfs/v1, simple authentication by user.name): an HTTP server on 127.0.0.1 that keeps
// folders and files with owner and permission in memory. Writes (CREATE, APPEND) go in two steps
// through the data-node address it hands out, reads (OPEN) are redirected there; a user may
// change a folder only as its owner, the superuser, or when the folder is writable by others.
namespace DfsServer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Web.Script.Serialization;

    public class DfsServer
    {
        private const string Root = "/webhdfs/v1";
        private readonly string superuser;
        private readonly object sync = new object();
        private readonly SortedDictionary<string, Node> nodes = new SortedDictionary<string, Node>(StringComparer.Ordinal);
        private readonly JavaScriptSerializer json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
        private HttpListener listener;
        private string baseUrl;
        private long nextId = 16385;

        public DfsServer(string superuser)
        {
            this.superuser = superuser;
            this.nodes["/"] = new Node { Owner = superuser, Permission = "777" };
        }

        private sealed class Node
        {
            public byte[] Data;
            public string Owner, Permission;
            public long Id, Modified = Now();
        }

        private sealed class Failure : Exception
        {
            public readonly int Status;
            public readonly string Exception;

            public Failure(int status, string exception, string message) : base(message)
            {
                this.Status = status;
                this.Exception = exception;
            }
        }

        public void Start(int port)
        {
            this.baseUrl = "http://127.0.0.1:" + port;
            this.listener = RequestLoop.Start(port, this.Handle);
        }

        public void Stop()
        {
            this.listener.Close();
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            byte[] body;
            using (var input = new MemoryStream())
            {
                request.InputStream.CopyTo(input);
                body = input.ToArray();
            }

            byte[] reply;
            try
            {
                lock (this.sync)
                {
                    object result = this.Serve(request, response, body);
                    reply = result as byte[] ?? (result == null ? new byte[0] : Encoding.UTF8.GetBytes(this.json.Serialize(result)));
                    if (result != null && !(result is byte[])) response.ContentType = "application/json";
                }
            }
            catch (Failure failure)
            {
                response.StatusCode = failure.Status;
                response.ContentType = "application/json";
                reply = Encoding.UTF8.GetBytes(this.json.Serialize(new Dictionary<string, object>
                {
                    { "RemoteException", new Dictionary<string, object> { { "exception", failure.Exception }, { "message", failure.Message } } },
                }));
            }

            response.ContentLength64 = reply.Length;
            response.OutputStream.Write(reply, 0, reply.Length);
            response.Close();
        }

        private object Serve(HttpListenerRequest request, HttpListenerResponse response, byte[] body)
        {
            string path = Uri.UnescapeDataString(request.Url.AbsolutePath);
            if (!path.StartsWith(Root, StringComparison.Ordinal)) throw new Failure(404, "FileNotFoundException", "Not a file-system address: " + path);
            path = "/" + path.Substring(Root.Length).Trim('/');
            var query = request.QueryString;
            string op = (query["op"] ?? "").ToUpperInvariant();
            string user = query["user.name"] ?? "";
            bool dataNode = query["datanode"] == "true";
            switch (request.HttpMethod + " " + op)
            {
                case "GET GETFILESTATUS":
                    return new Dictionary<string, object> { { "FileStatus", this.Status(path, "") } };
                case "GET LISTSTATUS":
                    if (this.Get(path).Data != null) return new Dictionary<string, object> { { "FileStatuses", new Dictionary<string, object> { { "FileStatus", new[] { this.Status(path, "") } } } } };
                    return new Dictionary<string, object> { { "FileStatuses", new Dictionary<string, object> { { "FileStatus", this.Children(path).Select(c => this.Status(c, c.Substring(c.LastIndexOf('/') + 1))).ToArray() } } } };
                case "GET OPEN":
                    var file = this.File(path);
                    if (!dataNode)
                    {
                        response.StatusCode = 307;
                        response.RedirectLocation = this.baseUrl + request.RawUrl + "&datanode=true";
                        return null;
                    }

                    long offset = long.Parse(query["offset"] ?? "0");
                    long length = query["length"] == null ? file.Data.Length - offset : long.Parse(query["length"]);
                    response.ContentType = "application/octet-stream";
                    return file.Data.Skip((int)offset).Take((int)length).ToArray();
                case "PUT MKDIRS":
                    string made = "";
                    foreach (string part in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string parent = made.Length == 0 ? "/" : made;
                        made += "/" + part;
                        Node existing;
                        if (this.nodes.TryGetValue(made, out existing))
                        {
                            if (existing.Data != null) throw new Failure(400, "FileAlreadyExistsException", "Parent path is not a directory: " + made);
                            continue;
                        }

                        this.CheckWrite(parent, user);
                        this.nodes[made] = new Node { Owner = user, Permission = query["permission"] ?? "755", Id = ++this.nextId };
                    }

                    return Boolean(true);
                case "PUT CREATE":
                case "POST APPEND":
                    if (!dataNode)
                    {
                        if (op == "CREATE")
                        {
                            this.CheckWrite(Parent(path), user);
                            if (this.nodes.ContainsKey(path) && query["overwrite"] != "true") throw new Failure(403, "FileAlreadyExistsException", path + " for client 127.0.0.1 already exists");
                        }
                        else
                        {
                            this.File(path);
                            this.CheckWrite(Parent(path), user);
                        }

                        var location = new Dictionary<string, object> { { "Location", this.baseUrl + request.RawUrl.Replace("&noredirect=true", "") + "&datanode=true" } };
                        if (query["noredirect"] == "true") return location;
                        response.StatusCode = 307;
                        response.RedirectLocation = (string)location["Location"];
                        return null;
                    }

                    if (op == "CREATE")
                    {
                        this.nodes[path] = new Node { Data = body, Owner = user, Permission = query["permission"] ?? "644", Id = ++this.nextId };
                        response.StatusCode = 201;
                        response.Headers["Location"] = "hdfs://127.0.0.1" + path;
                    }
                    else
                    {
                        var appended = this.File(path);
                        appended.Data = appended.Data.Concat(body).ToArray();
                        appended.Modified = Now();
                    }

                    return null;
                case "PUT RENAME":
                    string destination = "/" + (query["destination"] ?? "").Trim('/');
                    if (!this.nodes.ContainsKey(path) || this.nodes.ContainsKey(destination) || !this.nodes.ContainsKey(Parent(destination))) return Boolean(false);
                    this.CheckWrite(Parent(path), user);
                    this.CheckWrite(Parent(destination), user);
                    foreach (string moved in this.nodes.Keys.Where(k => k == path || k.StartsWith(path + "/", StringComparison.Ordinal)).ToList())
                    {
                        this.nodes[destination + moved.Substring(path.Length)] = this.nodes[moved];
                        this.nodes.Remove(moved);
                    }

                    return Boolean(true);
                case "DELETE DELETE":
                    if (!this.nodes.ContainsKey(path) || path == "/") return Boolean(false);
                    this.CheckWrite(Parent(path), user);
                    if (query["recursive"] != "true" && this.Children(path).Any()) throw new Failure(403, "PathIsNotEmptyDirectoryException", path + " is non empty': Directory is not empty");
                    foreach (string removed in this.nodes.Keys.Where(k => k == path || k.StartsWith(path + "/", StringComparison.Ordinal)).ToList()) this.nodes.Remove(removed);
                    return Boolean(true);
                case "PUT SETPERMISSION":
                    var changed = this.Get(path);
                    if (user != changed.Owner && user != this.superuser) throw new Failure(403, "AccessControlException", "Permission denied. user=" + user + " is not the owner of inode=" + path);
                    changed.Permission = query["permission"] ?? changed.Permission;
                    return null;
                default:
                    throw new Failure(400, "IllegalArgumentException", "Invalid value for webhdfs parameter \"op\": " + request.HttpMethod + " " + op);
            }
        }

        private void CheckWrite(string folder, string user)
        {
            var node = this.Get(folder);
            if (node.Data != null) throw new Failure(400, "ParentNotDirectoryException", "Parent path is not a directory: " + folder);
            if (user.Length == 0 || (user != node.Owner && user != this.superuser && (node.Permission[node.Permission.Length - 1] - '0' & 2) == 0))
            {
                throw new Failure(403, "AccessControlException", "Permission denied: user=" + user + ", access=WRITE, inode=\"" + folder + "\":" + node.Owner + ":supergroup:d" + node.Permission);
            }
        }

        private Node Get(string path)
        {
            Node node;
            if (!this.nodes.TryGetValue(path, out node)) throw new Failure(404, "FileNotFoundException", "File does not exist: " + path);
            return node;
        }

        private Node File(string path)
        {
            var node = this.Get(path);
            if (node.Data == null) throw new Failure(404, "FileNotFoundException", "Path is not a file: " + path);
            return node;
        }

        private IEnumerable<string> Children(string path)
        {
            string prefix = path == "/" ? "/" : path + "/";
            return this.nodes.Keys.Where(k => k != "/" && k.StartsWith(prefix, StringComparison.Ordinal) && k.IndexOf('/', prefix.Length) < 0).ToList();
        }

        private Dictionary<string, object> Status(string path, string suffix)
        {
            var node = this.Get(path);
            return new Dictionary<string, object>
            {
                { "accessTime", node.Data == null ? 0 : node.Modified }, { "blockSize", node.Data == null ? 0 : 134217728 }, { "childrenNum", node.Data == null ? this.Children(path).Count() : 0 },
                { "fileId", node.Id }, { "group", "supergroup" }, { "length", node.Data == null ? 0 : node.Data.Length }, { "modificationTime", node.Modified },
                { "owner", node.Owner }, { "pathSuffix", suffix }, { "permission", node.Permission }, { "replication", node.Data == null ? 0 : 1 }, { "type", node.Data == null ? "DIRECTORY" : "FILE" },
            };
        }

        private static string Parent(string path)
        {
            int slash = path.LastIndexOf('/');
            return slash <= 0 ? "/" : path.Substring(0, slash);
        }

        private static Dictionary<string, object> Boolean(bool value)
        {
            return new Dictionary<string, object> { { "boolean", value } };
        }

        private static long Now()
        {
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
        }
    }
}

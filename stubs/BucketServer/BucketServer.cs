// Stand-in for the bucket service of the BackblazeB2 component (its JSON interface, version 2):
// an HTTP server on 127.0.0.1 that signs in an application key, hands out tokens and upload
// addresses, and keeps buckets, file versions and unfinished large files in memory. Every call
// but the sign-in needs the token; uploads and parts are checked against their SHA-1.
namespace BucketServer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Security.Cryptography;
    using System.Text;
    using System.Web;
    using System.Web.Script.Serialization;

    public class BucketServer
    {
        private const string AccountId = "a1b2c3d4e5f6";
        private readonly string keyId;
        private readonly string key;
        private readonly object sync = new object();
        private readonly HashSet<string> tokens = new HashSet<string>();
        private readonly List<Bucket> buckets = new List<Bucket>();
        private readonly Dictionary<string, Version> largeFiles = new Dictionary<string, Version>();
        private readonly JavaScriptSerializer json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
        private HttpListener listener;
        private string baseUrl;
        private int nextId;

        public BucketServer(string keyId, string key)
        {
            this.keyId = keyId;
            this.key = key;
        }

        private sealed class Bucket
        {
            public string Id, Name, Type;
            public readonly List<Version> Files = new List<Version>();
        }

        private sealed class Version
        {
            public string Id, BucketId, Name, ContentType, Action;
            public byte[] Data = new byte[0];
            public Dictionary<string, object> Info = new Dictionary<string, object>();
            public long Uploaded;
            public readonly SortedDictionary<int, byte[]> Parts = new SortedDictionary<int, byte[]>();
        }

        private sealed class Failure : Exception
        {
            public readonly int Status;
            public readonly string Code;

            public Failure(int status, string code, string message) : base(message)
            {
                this.Status = status;
                this.Code = code;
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
                    reply = result as byte[] ?? Encoding.UTF8.GetBytes(this.json.Serialize(result));
                    if (!(result is byte[])) response.ContentType = "application/json";
                }
            }
            catch (Failure failure)
            {
                response.StatusCode = failure.Status;
                response.ContentType = "application/json";
                reply = Encoding.UTF8.GetBytes(this.json.Serialize(new Dictionary<string, object> { { "status", failure.Status }, { "code", failure.Code }, { "message", failure.Message } }));
            }

            response.ContentLength64 = reply.Length;
            response.OutputStream.Write(reply, 0, reply.Length);
            response.Close();
        }

        private object Serve(HttpListenerRequest request, HttpListenerResponse response, byte[] body)
        {
            string path = request.Url.AbsolutePath;
            string authorization = request.Headers["Authorization"] ?? "";
            if (path == "/b2api/v2/b2_authorize_account")
            {
                if (authorization != "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(this.keyId + ":" + this.key))) throw new Failure(401, "unauthorized", "The applicationKeyId and/or the applicationKey are wrong.");
                string token = this.NewId("token");
                this.tokens.Add(token);
                return new Dictionary<string, object>
                {
                    { "accountId", AccountId }, { "authorizationToken", token }, { "apiUrl", this.baseUrl }, { "downloadUrl", this.baseUrl },
                    { "recommendedPartSize", 100000000 }, { "absoluteMinimumPartSize", 5000000 },
                    { "allowed", new Dictionary<string, object> { { "bucketId", null }, { "bucketName", null }, { "capabilities", new[] { "listBuckets", "writeBuckets", "listFiles", "readFiles", "writeFiles", "deleteFiles" } }, { "namePrefix", null } } },
                };
            }

            if (!this.tokens.Contains(authorization)) throw new Failure(401, "bad_auth_token", "Invalid authorization token.");
            var query = request.QueryString;
            var args = body.Length > 0 && path.StartsWith("/b2api/", StringComparison.Ordinal) ? this.json.Deserialize<Dictionary<string, object>>(Encoding.UTF8.GetString(body)) : new Dictionary<string, object>();
            foreach (string name in query.AllKeys.Where(k => k != null)) args[name] = query[name];
            Func<string, string> arg = name => args.ContainsKey(name) && args[name] != null ? Convert.ToString(args[name]) : "";

            if (path.StartsWith("/file/", StringComparison.Ordinal))
            {
                string[] parts = path.Substring(6).Split(new[] { '/' }, 2);
                var bucket = this.buckets.FirstOrDefault(b => b.Name == HttpUtility.UrlDecode(parts[0])) ?? throw new Failure(404, "not_found", "Bucket not found.");
                var file = bucket.Files.LastOrDefault(f => f.Name == HttpUtility.UrlDecode(parts[1]) && f.Action == "upload") ?? throw new Failure(404, "not_found", "File not present.");
                return Download(file, response);
            }

            if (path.StartsWith("/upload/", StringComparison.Ordinal) || path.StartsWith("/upload_part/", StringComparison.Ordinal))
            {
                string sha1 = request.Headers["X-Bz-Content-Sha1"] ?? "";
                if (!string.Equals(sha1, Sha1(body), StringComparison.OrdinalIgnoreCase)) throw new Failure(400, "bad_request", "Sha1 did not match data received.");
                string id = path.Substring(path.LastIndexOf('/') + 1);
                if (path.StartsWith("/upload_part/", StringComparison.Ordinal))
                {
                    var large = this.Large(id);
                    int number = int.Parse(request.Headers["X-Bz-Part-Number"]);
                    large.Parts[number] = body;
                    return Part(id, number, body, large.Uploaded);
                }

                var version = new Version
                {
                    Id = this.NewId("file"), BucketId = this.BucketById(id).Id, Name = HttpUtility.UrlDecode(request.Headers["X-Bz-File-Name"] ?? ""),
                    ContentType = request.ContentType ?? "b2/x-auto", Action = "upload", Data = body, Uploaded = Now(),
                };
                foreach (string name in request.Headers.AllKeys.Where(k => k.StartsWith("X-Bz-Info-", StringComparison.OrdinalIgnoreCase))) version.Info[name.Substring(10)] = HttpUtility.UrlDecode(request.Headers[name]);
                this.BucketById(id).Files.Add(version);
                return FileJson(version);
            }

            switch (path.Substring(path.LastIndexOf('/') + 1))
            {
                case "b2_create_bucket":
                    if (this.buckets.Any(b => b.Name == arg("bucketName"))) throw new Failure(400, "duplicate_bucket_name", "Bucket name is already in use.");
                    var created = new Bucket { Id = this.NewId("bucket"), Name = arg("bucketName"), Type = arg("bucketType") };
                    this.buckets.Add(created);
                    return BucketJson(created);
                case "b2_list_buckets":
                    return new Dictionary<string, object> { { "buckets", this.buckets.Where(b => arg("bucketId") == "" || b.Id == arg("bucketId")).Select(BucketJson).ToArray() } };
                case "b2_delete_bucket":
                    var deleted = this.BucketById(arg("bucketId"));
                    if (deleted.Files.Count > 0) throw new Failure(400, "cannot_delete_non_empty_bucket", "Cannot delete non-empty bucket.");
                    this.buckets.Remove(deleted);
                    return BucketJson(deleted);
                case "b2_get_upload_url":
                    return new Dictionary<string, object> { { "bucketId", this.BucketById(arg("bucketId")).Id }, { "uploadUrl", this.baseUrl + "/upload/" + arg("bucketId") }, { "authorizationToken", authorization } };
                case "b2_get_upload_part_url":
                    return new Dictionary<string, object> { { "fileId", this.Large(arg("fileId")).Id }, { "uploadUrl", this.baseUrl + "/upload_part/" + arg("fileId") }, { "authorizationToken", authorization } };
                case "b2_list_file_names":
                case "b2_list_file_versions":
                    var listed = this.BucketById(arg("bucketId")).Files.Where(f => f.Name.StartsWith(arg("prefix"), StringComparison.Ordinal) && string.CompareOrdinal(f.Name, arg("startFileName")) >= 0);
                    if (path.EndsWith("b2_list_file_names", StringComparison.Ordinal)) listed = listed.GroupBy(f => f.Name).Select(g => g.Last()).Where(f => f.Action == "upload");
                    return new Dictionary<string, object> { { "files", listed.OrderBy(f => f.Name, StringComparer.Ordinal).Select(FileJson).ToArray() }, { "nextFileName", null }, { "nextFileId", null } };
                case "b2_list_unfinished_large_files":
                    return new Dictionary<string, object> { { "files", this.largeFiles.Values.Where(f => f.BucketId == arg("bucketId")).Select(FileJson).ToArray() }, { "nextFileId", null } };
                case "b2_get_file_info":
                    return FileJson(this.FileById(arg("fileId")));
                case "b2_download_file_by_id":
                    return Download(this.FileById(arg("fileId")), response);
                case "b2_copy_file":
                    var source = this.FileById(arg("sourceFileId"));
                    var copy = new Version
                    {
                        Id = this.NewId("file"), BucketId = arg("destinationBucketId") != "" ? this.BucketById(arg("destinationBucketId")).Id : source.BucketId,
                        Name = arg("fileName"), ContentType = source.ContentType, Action = "upload", Data = source.Data, Info = source.Info, Uploaded = Now(),
                    };
                    this.BucketById(copy.BucketId).Files.Add(copy);
                    return FileJson(copy);
                case "b2_delete_file_version":
                    var version = this.FileById(arg("fileId"));
                    if (version.Name != arg("fileName")) throw new Failure(400, "bad_request", "File name does not match the file id.");
                    this.BucketById(version.BucketId).Files.Remove(version);
                    return new Dictionary<string, object> { { "fileId", version.Id }, { "fileName", version.Name } };
                case "b2_hide_file":
                    var hidden = new Version { Id = this.NewId("file"), BucketId = this.BucketById(arg("bucketId")).Id, Name = arg("fileName"), ContentType = "application/x-bz-hide-marker", Action = "hide", Uploaded = Now() };
                    this.BucketById(hidden.BucketId).Files.Add(hidden);
                    return FileJson(hidden);
                case "b2_start_large_file":
                    var large = new Version { Id = this.NewId("large"), BucketId = this.BucketById(arg("bucketId")).Id, Name = arg("fileName"), ContentType = arg("contentType"), Action = "start", Uploaded = Now() };
                    if (args.ContainsKey("fileInfo") && args["fileInfo"] is Dictionary<string, object>) large.Info = (Dictionary<string, object>)args["fileInfo"];
                    this.largeFiles[large.Id] = large;
                    return FileJson(large);
                case "b2_list_parts":
                    var owner = this.Large(arg("fileId"));
                    return new Dictionary<string, object> { { "parts", owner.Parts.Select(p => Part(owner.Id, p.Key, p.Value, owner.Uploaded)).ToArray() }, { "nextPartNumber", null } };
                case "b2_finish_large_file":
                    var finished = this.Large(arg("fileId"));
                    var hashes = ((System.Collections.ArrayList)args["partSha1Array"]).Cast<object>().Select(Convert.ToString).ToArray();
                    if (!hashes.SequenceEqual(finished.Parts.Values.Select(Sha1), StringComparer.OrdinalIgnoreCase)) throw new Failure(400, "bad_request", "Part checksums do not match the parts uploaded.");
                    finished.Data = finished.Parts.Values.SelectMany(p => p).ToArray();
                    finished.Action = "upload";
                    this.largeFiles.Remove(finished.Id);
                    this.BucketById(finished.BucketId).Files.Add(finished);
                    return FileJson(finished);
                case "b2_cancel_large_file":
                    var cancelled = this.Large(arg("fileId"));
                    this.largeFiles.Remove(cancelled.Id);
                    return new Dictionary<string, object> { { "fileId", cancelled.Id }, { "fileName", cancelled.Name }, { "bucketId", cancelled.BucketId }, { "accountId", AccountId } };
                default:
                    throw new Failure(400, "bad_request", "Unknown operation " + path + ".");
            }
        }

        private string NewId(string kind)
        {
            return kind + "_" + (++this.nextId).ToString("x8");
        }

        private static long Now()
        {
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
        }

        private Bucket BucketById(string id)
        {
            return this.buckets.FirstOrDefault(b => b.Id == id) ?? throw new Failure(400, "bad_request", "Invalid bucketId: " + id);
        }

        private Version FileById(string id)
        {
            return this.buckets.SelectMany(b => b.Files).FirstOrDefault(f => f.Id == id) ?? throw new Failure(404, "not_found", "File not present: " + id);
        }

        private Version Large(string id)
        {
            Version large;
            if (!this.largeFiles.TryGetValue(id, out large)) throw new Failure(400, "bad_request", "No active upload for: " + id);
            return large;
        }

        private static byte[] Download(Version file, HttpListenerResponse response)
        {
            response.ContentType = file.ContentType;
            response.Headers["x-bz-file-id"] = file.Id;
            response.Headers["x-bz-file-name"] = HttpUtility.UrlPathEncode(file.Name);
            response.Headers["x-bz-content-sha1"] = Sha1(file.Data);
            return file.Data;
        }

        private static Dictionary<string, object> BucketJson(Bucket bucket)
        {
            return new Dictionary<string, object> { { "accountId", AccountId }, { "bucketId", bucket.Id }, { "bucketName", bucket.Name }, { "bucketType", bucket.Type }, { "bucketInfo", new Dictionary<string, object>() }, { "revision", 1 } };
        }

        private static Dictionary<string, object> FileJson(Version file)
        {
            return new Dictionary<string, object>
            {
                { "accountId", AccountId }, { "action", file.Action }, { "bucketId", file.BucketId }, { "contentLength", file.Data.Length },
                { "contentSha1", file.Action == "upload" && file.Parts.Count == 0 ? Sha1(file.Data) : "none" }, { "contentType", file.ContentType },
                { "fileId", file.Id }, { "fileInfo", file.Info }, { "fileName", file.Name }, { "uploadTimestamp", file.Uploaded },
            };
        }

        private static Dictionary<string, object> Part(string fileId, int number, byte[] data, long uploaded)
        {
            return new Dictionary<string, object> { { "fileId", fileId }, { "partNumber", number }, { "contentLength", data.Length }, { "contentSha1", Sha1(data) }, { "uploadTimestamp", uploaded } };
        }

        private static string Sha1(byte[] data)
        {
            using (var sha1 = SHA1.Create())
            {
                return string.Concat(sha1.ComputeHash(data).Select(b => b.ToString("x2")));
            }
        }
    }
}

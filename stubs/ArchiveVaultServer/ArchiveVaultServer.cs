// Stand-in for the archive-vault service of the AmazonGlacier component: an HTTP server on
// 127.0.0.1 that keeps vaults, archives, retrieval and inventory jobs and multipart uploads in
// memory. Each request must carry a valid Signature Version 4 of the configured key pair, and
// uploads are checked against their SHA-256 tree hash. Jobs complete at once.
namespace ArchiveVaultServer
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Security.Cryptography;
    using System.Text;
    using System.Web.Script.Serialization;

    public class ArchiveVaultServer
    {
        private const string Arn = "arn:aws:glacier:us-east-1:000000000000:vaults/";
        private readonly string accessKey;
        private readonly string secretKey;
        private readonly object sync = new object();
        private readonly SortedDictionary<string, Vault> vaults = new SortedDictionary<string, Vault>(StringComparer.Ordinal);
        private readonly JavaScriptSerializer json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
        private HttpListener listener;
        private int nextId;

        public ArchiveVaultServer(string accessKey, string secretKey)
        {
            this.accessKey = accessKey;
            this.secretKey = secretKey;
        }

        private sealed class Vault
        {
            public string Created = Now();
            public readonly Dictionary<string, Archive> Archives = new Dictionary<string, Archive>();
            public readonly Dictionary<string, Dictionary<string, object>> Jobs = new Dictionary<string, Dictionary<string, object>>();
            public readonly Dictionary<string, Upload> Uploads = new Dictionary<string, Upload>();
        }

        private sealed class Archive
        {
            public string Description, Created = Now();
            public byte[] Data;
        }

        private sealed class Upload
        {
            public string Description, Created = Now();
            public long PartSize;
            public readonly SortedDictionary<long, byte[]> Parts = new SortedDictionary<long, byte[]>();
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
                this.CheckSignature(request, body);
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
                reply = Encoding.UTF8.GetBytes(this.json.Serialize(new Dictionary<string, object> { { "code", failure.Code }, { "message", failure.Message }, { "type", "Client" } }));
            }

            response.Headers["x-amzn-RequestId"] = Guid.NewGuid().ToString("N");
            response.ContentLength64 = reply.Length;
            response.OutputStream.Write(reply, 0, reply.Length);
            response.Close();
        }

        private object Serve(HttpListenerRequest request, HttpListenerResponse response, byte[] body)
        {
            string[] parts = request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            if (parts.Length < 2 || parts[0] != "-" || parts[1] != "vaults") throw new Failure(404, "ResourceNotFoundException", "Unknown resource " + request.Url.AbsolutePath);
            string method = request.HttpMethod;
            if (parts.Length == 2)
            {
                return new Dictionary<string, object> { { "Marker", null }, { "VaultList", this.vaults.Select(v => VaultJson(v.Key, v.Value)).ToArray() } };
            }

            string name = parts[2];
            if (parts.Length == 3 && method == "PUT")
            {
                if (!this.vaults.ContainsKey(name)) this.vaults[name] = new Vault();
                response.StatusCode = 201;
                response.Headers["Location"] = "/-/vaults/" + name;
                return null;
            }

            Vault vault;
            if (!this.vaults.TryGetValue(name, out vault)) throw new Failure(404, "ResourceNotFoundException", "Vault not found for ARN: " + Arn + name);
            string kind = parts.Length > 3 ? parts[3] : "";
            string id = parts.Length > 4 ? parts[4] : "";
            switch (method + " " + kind + (id.Length > 0 ? " id" : "") + (parts.Length > 5 ? " " + parts[5] : ""))
            {
                case "GET ":
                    return VaultJson(name, vault);
                case "DELETE ":
                    if (vault.Archives.Count > 0) throw new Failure(400, "InvalidParameterValueException", "Vault not empty or recently written to: " + Arn + name);
                    this.vaults.Remove(name);
                    response.StatusCode = 204;
                    return null;
                case "POST archives":
                    CheckTreeHash(request, body);
                    string archiveId = this.NewId();
                    vault.Archives[archiveId] = new Archive { Description = request.Headers["x-amz-archive-description"] ?? "", Data = body };
                    return Created(response, name, "archives", archiveId, "x-amz-archive-id");
                case "DELETE archives id":
                    if (!vault.Archives.Remove(id)) throw new Failure(404, "ResourceNotFoundException", "Archive not found: " + id);
                    response.StatusCode = 204;
                    return null;
                case "POST jobs":
                    var parameters = this.json.Deserialize<Dictionary<string, object>>(Encoding.UTF8.GetString(body));
                    string type = Convert.ToString(parameters["Type"]);
                    var job = new Dictionary<string, object>
                    {
                        { "JobId", this.NewId() }, { "Action", type == "archive-retrieval" ? "ArchiveRetrieval" : "InventoryRetrieval" }, { "Completed", true },
                        { "CreationDate", Now() }, { "CompletionDate", Now() }, { "StatusCode", "Succeeded" }, { "StatusMessage", "Succeeded" }, { "VaultARN", Arn + name },
                        { "JobDescription", parameters.ContainsKey("Description") ? parameters["Description"] : null },
                    };
                    if (type == "archive-retrieval")
                    {
                        string wanted = Convert.ToString(parameters["ArchiveId"]);
                        if (!vault.Archives.ContainsKey(wanted)) throw new Failure(404, "ResourceNotFoundException", "Archive not found: " + wanted);
                        job["ArchiveId"] = wanted;
                        job["ArchiveSizeInBytes"] = vault.Archives[wanted].Data.Length;
                        job["ArchiveSHA256TreeHash"] = TreeHash(vault.Archives[wanted].Data);
                    }

                    vault.Jobs[(string)job["JobId"]] = job;
                    response.StatusCode = 202;
                    return Created(response, name, "jobs", (string)job["JobId"], "x-amz-job-id");
                case "GET jobs":
                    return new Dictionary<string, object> { { "JobList", vault.Jobs.Values.ToArray() }, { "Marker", null } };
                case "GET jobs id":
                    return this.Job(vault, id);
                case "GET jobs id output":
                    var done = this.Job(vault, id);
                    if ((string)done["Action"] == "InventoryRetrieval")
                    {
                        return new Dictionary<string, object>
                        {
                            { "VaultARN", Arn + name }, { "InventoryDate", Now() },
                            { "ArchiveList", vault.Archives.Select(a => new Dictionary<string, object> { { "ArchiveId", a.Key }, { "ArchiveDescription", a.Value.Description }, { "CreationDate", a.Value.Created }, { "Size", a.Value.Data.Length }, { "SHA256TreeHash", TreeHash(a.Value.Data) } }).ToArray() },
                        };
                    }

                    Archive archive;
                    if (!vault.Archives.TryGetValue((string)done["ArchiveId"], out archive)) throw new Failure(404, "ResourceNotFoundException", "Archive not found.");
                    response.ContentType = "application/octet-stream";
                    response.Headers["x-amz-sha256-tree-hash"] = TreeHash(archive.Data);
                    return archive.Data;
                case "POST multipart-uploads":
                    string uploadId = this.NewId();
                    vault.Uploads[uploadId] = new Upload { Description = request.Headers["x-amz-archive-description"] ?? "", PartSize = long.Parse(request.Headers["x-amz-part-size"], CultureInfo.InvariantCulture) };
                    return Created(response, name, "multipart-uploads", uploadId, "x-amz-multipart-upload-id");
                case "GET multipart-uploads":
                    return new Dictionary<string, object> { { "Marker", null }, { "UploadsList", vault.Uploads.Select(u => UploadJson(name, u.Key, u.Value)).ToArray() } };
                case "PUT multipart-uploads id":
                    var upload = this.UploadOf(vault, id);
                    CheckTreeHash(request, body);
                    string[] range = request.Headers["Content-Range"].Substring(6).Split('-', '/');
                    long first = long.Parse(range[0], CultureInfo.InvariantCulture), last = long.Parse(range[1], CultureInfo.InvariantCulture);
                    if (first % upload.PartSize != 0 || last - first + 1 != body.Length || body.Length > upload.PartSize) throw new Failure(400, "InvalidParameterValueException", "Content-Range " + request.Headers["Content-Range"] + " does not fit the part size " + upload.PartSize + " or the body of " + body.Length + " bytes.");
                    upload.Parts[first] = body;
                    response.StatusCode = 204;
                    response.Headers["x-amz-sha256-tree-hash"] = TreeHash(body);
                    return null;
                case "GET multipart-uploads id":
                    var listed = UploadJson(name, id, this.UploadOf(vault, id));
                    listed["Parts"] = this.UploadOf(vault, id).Parts.Select(p => new Dictionary<string, object> { { "RangeInBytes", p.Key + "-" + (p.Key + p.Value.Length - 1) }, { "SHA256TreeHash", TreeHash(p.Value) } }).ToArray();
                    return listed;
                case "POST multipart-uploads id":
                    var finished = this.UploadOf(vault, id);
                    byte[] whole = finished.Parts.Values.SelectMany(p => p).ToArray();
                    if (request.Headers["x-amz-archive-size"] != whole.Length.ToString(CultureInfo.InvariantCulture)) throw new Failure(400, "InvalidParameterValueException", "Archive size does not match the parts uploaded.");
                    if (request.Headers["x-amz-sha256-tree-hash"] != TreeHash(whole)) throw new Failure(400, "InvalidParameterValueException", "Tree hash does not match the parts uploaded.");
                    vault.Uploads.Remove(id);
                    string newId = this.NewId();
                    vault.Archives[newId] = new Archive { Description = finished.Description, Data = whole };
                    return Created(response, name, "archives", newId, "x-amz-archive-id");
                case "DELETE multipart-uploads id":
                    this.UploadOf(vault, id);
                    vault.Uploads.Remove(id);
                    response.StatusCode = 204;
                    return null;
                default:
                    throw new Failure(400, "InvalidParameterValueException", "Unsupported request " + method + " " + request.Url.AbsolutePath);
            }
        }

        // Signature Version 4 of the request as received: the headers it names as signed, the payload's SHA-256.
        private void CheckSignature(HttpListenerRequest request, byte[] body)
        {
            string authorization = request.Headers["Authorization"] ?? "";
            var fields = authorization.Replace("AWS4-HMAC-SHA256 ", "").Split(',').Select(f => f.Trim().Split(new[] { '=' }, 2)).Where(f => f.Length == 2).ToDictionary(f => f[0], f => f[1]);
            if (!fields.ContainsKey("Credential") || !fields.ContainsKey("SignedHeaders") || !fields.ContainsKey("Signature")) throw new Failure(403, "MissingAuthenticationTokenException", "Missing Authentication Token");
            string[] scope = fields["Credential"].Split('/');
            if (scope[0] != this.accessKey) throw new Failure(403, "UnrecognizedClientException", "The security token included in the request is invalid.");
            string raw = request.RawUrl;
            int mark = raw.IndexOf('?');
            string query = mark < 0 ? "" : string.Join("&", raw.Substring(mark + 1).Split('&').Where(p => p.Length > 0).Select(p => p.Contains("=") ? p : p + "=").OrderBy(p => p, StringComparer.Ordinal));
            string[] signed = fields["SignedHeaders"].Split(';');
            var canonical = new StringBuilder(request.HttpMethod).Append('\n').Append(mark < 0 ? raw : raw.Substring(0, mark)).Append('\n').Append(query).Append('\n');
            foreach (string name in signed) canonical.Append(name).Append(':').Append((request.Headers[name] ?? "").Trim()).Append('\n');
            canonical.Append('\n').Append(fields["SignedHeaders"]).Append('\n').Append(Hex(SHA256.Create().ComputeHash(body)));
            string date = request.Headers["x-amz-date"] ?? "";
            string toSign = "AWS4-HMAC-SHA256\n" + date + "\n" + string.Join("/", scope.Skip(1)) + "\n" + Hex(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(canonical.ToString())));
            byte[] key = Encoding.UTF8.GetBytes("AWS4" + this.secretKey);
            foreach (string part in scope.Skip(1)) key = Hmac(key, part);
            if (Hex(Hmac(key, toSign)) != fields["Signature"]) throw new Failure(403, "InvalidSignatureException", "The request signature we calculated does not match the signature you provided.");
        }

        private static void CheckTreeHash(HttpListenerRequest request, byte[] body)
        {
            if (request.Headers["x-amz-sha256-tree-hash"] != TreeHash(body)) throw new Failure(400, "InvalidParameterValueException", "Checksum mismatch.");
        }

        // SHA-256 of each 1 MiB, then of each pair of hashes, level by level, an odd one carried up.
        private static string TreeHash(byte[] data)
        {
            var level = new List<byte[]>();
            using (var sha = SHA256.Create())
            {
                for (int offset = 0; offset < data.Length; offset += 1048576) level.Add(sha.ComputeHash(data, offset, Math.Min(1048576, data.Length - offset)));
                if (level.Count == 0) level.Add(sha.ComputeHash(new byte[0]));
                while (level.Count > 1)
                {
                    var next = new List<byte[]>();
                    for (int i = 0; i < level.Count; i += 2) next.Add(i + 1 < level.Count ? sha.ComputeHash(level[i].Concat(level[i + 1]).ToArray()) : level[i]);
                    level = next;
                }
            }

            return Hex(level[0]);
        }

        private static byte[] Hmac(byte[] key, string text)
        {
            using (var hmac = new HMACSHA256(key))
            {
                return hmac.ComputeHash(Encoding.UTF8.GetBytes(text));
            }
        }

        private static string Hex(byte[] data)
        {
            return string.Concat(data.Select(b => b.ToString("x2")));
        }

        private static string Now()
        {
            return DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture);
        }

        private string NewId()
        {
            return "id" + (++this.nextId).ToString("x8") + Guid.NewGuid().ToString("N");
        }

        private static object Created(HttpListenerResponse response, string vault, string kind, string id, string header)
        {
            if (response.StatusCode == 200) response.StatusCode = 201;
            response.Headers["Location"] = "/-/vaults/" + vault + "/" + kind + "/" + id;
            response.Headers[header] = id;
            return null;
        }

        private Dictionary<string, object> Job(Vault vault, string id)
        {
            Dictionary<string, object> job;
            if (!vault.Jobs.TryGetValue(id, out job)) throw new Failure(404, "ResourceNotFoundException", "Job not found: " + id);
            return job;
        }

        private Upload UploadOf(Vault vault, string id)
        {
            Upload upload;
            if (!vault.Uploads.TryGetValue(id, out upload)) throw new Failure(404, "ResourceNotFoundException", "Multipart upload not found: " + id);
            return upload;
        }

        private static Dictionary<string, object> VaultJson(string name, Vault vault)
        {
            return new Dictionary<string, object>
            {
                { "CreationDate", vault.Created }, { "LastInventoryDate", null }, { "NumberOfArchives", vault.Archives.Count },
                { "SizeInBytes", vault.Archives.Values.Sum(a => (long)a.Data.Length) }, { "VaultARN", Arn + name }, { "VaultName", name },
            };
        }

        private static Dictionary<string, object> UploadJson(string vault, string id, Upload upload)
        {
            return new Dictionary<string, object>
            {
                { "ArchiveDescription", upload.Description }, { "CreationDate", upload.Created }, { "MultipartUploadId", id },
                { "PartSizeInBytes", upload.PartSize }, { "VaultARN", Arn + vault }, { "Marker", null },
            };
        }
    }
}

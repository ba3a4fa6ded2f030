// Stand-in for the file-share service of the cloud storage account (the AzureFile component's
// server): an HTTP server on 127.0.0.1 that keeps shares, folders and files in memory and answers
// the REST requests the component sends (shares, directory listings, file creation, ranges, copy,
// rename, metadata), each checked against the account's shared key.
namespace FileShareServer
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Security.Cryptography;
    using System.Text;
    using System.Web;

    public class FileShareServer
    {
        private readonly string account;
        private readonly byte[] key;
        private readonly object sync = new object();
        // share -> path ("dir/file") -> entry; a folder's entry has no data.
        private readonly SortedDictionary<string, SortedDictionary<string, Entry>> shares = new SortedDictionary<string, SortedDictionary<string, Entry>>(StringComparer.Ordinal);
        private HttpListener listener;

        public FileShareServer(string account, string accessKey)
        {
            this.account = account;
            this.key = Convert.FromBase64String(accessKey);
        }

        private sealed class Entry
        {
            public byte[] Data;
            public Dictionary<string, string> Metadata = new Dictionary<string, string>();
            public DateTime Modified = DateTime.UtcNow;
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

            string raw = request.RawUrl;
            int mark = raw.IndexOf('?');
            string path = mark < 0 ? raw : raw.Substring(0, mark);
            var query = HttpUtility.ParseQueryString(mark < 0 ? "" : raw.Substring(mark + 1));
            byte[] reply = new byte[0];
            try
            {
                this.CheckSignature(request, path, query, body.Length);
                string[] parts = path.Trim('/').Split(new[] { '/' }, 2);
                string share = HttpUtility.UrlDecode(parts[0]);
                string item = parts.Length > 1 ? HttpUtility.UrlDecode(parts[1]) : "";
                lock (this.sync)
                {
                    reply = this.Serve(request, response, share, item, query, body);
                }
            }
            catch (Failure failure)
            {
                response.StatusCode = failure.Status;
                response.Headers["x-ms-error-code"] = failure.Code;
                reply = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><Error><Code>" + failure.Code + "</Code><Message>" + SecurityElementEscape(failure.Message) + "</Message></Error>");
            }

            if (request.HttpMethod == "HEAD")
            {
                response.Close();
                return;
            }

            response.ContentLength64 = reply.Length;
            response.OutputStream.Write(reply, 0, reply.Length);
            response.Close();
        }

        private byte[] Serve(HttpListenerRequest request, HttpListenerResponse response, string share, string item, System.Collections.Specialized.NameValueCollection query, byte[] body)
        {
            string method = request.HttpMethod;
            string restype = query["restype"] ?? "", comp = query["comp"] ?? "";
            if (share.Length == 0 && comp == "list")
            {
                return Xml("<EnumerationResults><Shares>" + string.Concat(this.shares.Keys.Where(n => n.StartsWith(query["prefix"] ?? "", StringComparison.Ordinal)).Select(n => "<Share><Name>" + n + "</Name><Properties><Last-Modified>" + DateTime.UtcNow.ToString("R") + "</Last-Modified><Quota>5120</Quota></Properties></Share>")) + "</Shares><NextMarker /></EnumerationResults>");
            }

            if (restype == "share")
            {
                if (method == "PUT" && comp == "")
                {
                    if (this.shares.ContainsKey(share)) throw new Failure(409, "ShareAlreadyExists", "The specified share already exists.");
                    this.shares[share] = new SortedDictionary<string, Entry>(StringComparer.Ordinal);
                    response.StatusCode = 201;
                    return new byte[0];
                }

                this.Share(share);
                if (method == "DELETE") this.shares.Remove(share);
                response.StatusCode = method == "DELETE" ? 202 : 200;
                return new byte[0];
            }

            var files = this.Share(share);
            if (restype == "directory")
            {
                if (method == "GET" && comp == "list")
                {
                    this.Folder(files, item);
                    string prefix = item.Length > 0 ? item + "/" : "";
                    var entries = new StringBuilder();
                    foreach (var pair in files.Where(p => p.Key.StartsWith(prefix, StringComparison.Ordinal) && p.Key.IndexOf('/', prefix.Length) < 0))
                    {
                        string name = pair.Key.Substring(prefix.Length);
                        entries.Append(pair.Value.Data == null
                            ? "<Directory><Name>" + name + "</Name><Properties /></Directory>"
                            : "<File><Name>" + name + "</Name><Properties><Content-Length>" + pair.Value.Data.Length + "</Content-Length></Properties></File>");
                    }

                    return Xml("<EnumerationResults><Entries>" + entries + "</Entries><NextMarker /></EnumerationResults>");
                }

                if (method == "PUT" && comp == "")
                {
                    this.Parent(files, item);
                    if (files.ContainsKey(item)) throw new Failure(409, "ResourceAlreadyExists", "The specified resource already exists.");
                    files[item] = new Entry();
                    response.StatusCode = 201;
                    return new byte[0];
                }

                this.Folder(files, item);
                if (method == "DELETE")
                {
                    if (files.Keys.Any(k => k.StartsWith(item + "/", StringComparison.Ordinal))) throw new Failure(409, "DirectoryNotEmpty", "The specified directory is not empty.");
                    files.Remove(item);
                    response.StatusCode = 202;
                }

                return new byte[0];
            }

            if (method == "PUT" && comp == "" && request.Headers["x-ms-copy-source"] == null)
            {
                this.Parent(files, item);
                files[item] = new Entry { Data = new byte[long.Parse(request.Headers["x-ms-content-length"], CultureInfo.InvariantCulture)] };
                response.StatusCode = 201;
                return new byte[0];
            }

            if (method == "PUT" && comp == "")
            {
                var source = this.File(this.Share(SourceShare(request.Headers["x-ms-copy-source"])), SourcePath(request.Headers["x-ms-copy-source"]));
                this.Parent(files, item);
                files[item] = new Entry { Data = (byte[])source.Data.Clone(), Metadata = new Dictionary<string, string>(source.Metadata) };
                response.StatusCode = 202;
                response.Headers["x-ms-copy-id"] = Guid.NewGuid().ToString();
                response.Headers["x-ms-copy-status"] = "success";
                return new byte[0];
            }

            var file = this.File(files, item);
            switch (method + " " + comp)
            {
                case "PUT range":
                    string[] range = request.Headers["x-ms-range"].Substring(6).Split('-');
                    long first = long.Parse(range[0], CultureInfo.InvariantCulture), last = long.Parse(range[1], CultureInfo.InvariantCulture);
                    if (last >= file.Data.Length) throw new Failure(416, "InvalidRange", "The range specified is invalid for the current size of the resource.");
                    bool clear = request.Headers["x-ms-write"] == "clear";
                    if (!clear && body.Length != last - first + 1) throw new Failure(400, "InvalidHeaderValue", "The range does not match the body's length.");
                    for (long i = first; i <= last; i++) file.Data[i] = clear ? (byte)0 : body[i - first];
                    file.Modified = DateTime.UtcNow;
                    response.StatusCode = 201;
                    return new byte[0];
                case "PUT metadata":
                    file.Metadata = ReadMetadata(request);
                    return new byte[0];
                case "PUT rename":
                    string from = SourcePath(request.Headers["x-ms-file-rename-source"]);
                    this.File(files, from);
                    files[item] = files[from];
                    files.Remove(from);
                    return new byte[0];
                case "DELETE ":
                    files.Remove(item);
                    response.StatusCode = 202;
                    return new byte[0];
                case "HEAD ":
                case "GET ":
                    foreach (var pair in file.Metadata) response.Headers["x-ms-meta-" + pair.Key] = pair.Value;
                    response.Headers["Last-Modified"] = file.Modified.ToString("R");
                    string start = request.Headers["x-ms-range"];
                    long offset = start == null ? 0 : long.Parse(start.Substring(6).TrimEnd('-').Split('-')[0], CultureInfo.InvariantCulture);
                    if (method == "HEAD")
                    {
                        response.ContentLength64 = file.Data.Length;
                        return new byte[0];
                    }

                    if (start != null) response.StatusCode = 206;
                    return file.Data.Skip((int)offset).ToArray();
                default:
                    throw new Failure(400, "UnsupportedHttpVerb", "The resource doesn't support " + method + " " + comp + ".");
            }
        }

        // The shared-key check: the string to sign built from the request as received, signed with the account key.
        private void CheckSignature(HttpListenerRequest request, string path, System.Collections.Specialized.NameValueCollection query, int length)
        {
            string expected = "SharedKey " + this.account + ":";
            string given = request.Headers["Authorization"] ?? "";
            var sign = new StringBuilder(request.HttpMethod).Append('\n');
            foreach (var name in new[] { "Content-Encoding", "Content-Language" }) sign.Append(request.Headers[name]).Append('\n');
            sign.Append(length > 0 ? length.ToString(CultureInfo.InvariantCulture) : "").Append('\n');
            foreach (var name in new[] { "Content-MD5", "Content-Type", "Date", "If-Modified-Since", "If-Match", "If-None-Match", "If-Unmodified-Since", "Range" }) sign.Append(request.Headers[name]).Append('\n');
            foreach (var name in request.Headers.AllKeys.Select(k => k.ToLowerInvariant()).Where(k => k.StartsWith("x-ms-", StringComparison.Ordinal)).OrderBy(k => k, StringComparer.Ordinal))
            {
                sign.Append(name).Append(':').Append(request.Headers[name]).Append('\n');
            }

            sign.Append('/').Append(this.account).Append(path);
            foreach (var name in query.AllKeys.Where(k => k != null).OrderBy(k => k.ToLowerInvariant(), StringComparer.Ordinal))
            {
                sign.Append('\n').Append(name.ToLowerInvariant()).Append(':').Append(query[name]);
            }

            using (var hmac = new HMACSHA256(this.key))
            {
                expected += Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(sign.ToString())));
            }

            if (given != expected) throw new Failure(403, "AuthenticationFailed", "Server failed to authenticate the request.");
        }

        private SortedDictionary<string, Entry> Share(string share)
        {
            SortedDictionary<string, Entry> files;
            if (!this.shares.TryGetValue(share, out files)) throw new Failure(404, "ShareNotFound", "The specified share does not exist.");
            return files;
        }

        private void Folder(SortedDictionary<string, Entry> files, string path)
        {
            Entry entry;
            if (path.Length > 0 && (!files.TryGetValue(path, out entry) || entry.Data != null)) throw new Failure(404, "ResourceNotFound", "The specified resource does not exist.");
        }

        private void Parent(SortedDictionary<string, Entry> files, string path)
        {
            int slash = path.LastIndexOf('/');
            if (slash > 0 && !files.ContainsKey(path.Substring(0, slash))) throw new Failure(404, "ParentNotFound", "The specified parent path does not exist.");
        }

        private Entry File(SortedDictionary<string, Entry> files, string path)
        {
            Entry entry;
            if (!files.TryGetValue(path, out entry) || entry.Data == null) throw new Failure(404, "ResourceNotFound", "The specified resource does not exist.");
            return entry;
        }

        private static Dictionary<string, string> ReadMetadata(HttpListenerRequest request)
        {
            return request.Headers.AllKeys.Where(k => k.StartsWith("x-ms-meta-", StringComparison.OrdinalIgnoreCase)).ToDictionary(k => k.Substring(10), k => request.Headers[k]);
        }

        // "http://host/share/dir/file" -> share, "dir/file".
        private static string SourceShare(string url)
        {
            return HttpUtility.UrlDecode(new Uri(url).AbsolutePath.Trim('/').Split('/')[0]);
        }

        private static string SourcePath(string url)
        {
            string[] parts = new Uri(url).AbsolutePath.Trim('/').Split(new[] { '/' }, 2);
            return parts.Length > 1 ? HttpUtility.UrlDecode(parts[1]) : "";
        }

        private static byte[] Xml(string text)
        {
            return Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + text);
        }

        private static string SecurityElementEscape(string text)
        {
            return System.Security.SecurityElement.Escape(text);
        }
    }
}

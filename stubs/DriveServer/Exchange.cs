// The requests and responses of the drive-service stand-in (DriveServer.cs): an HTTP/1.1 request
// read from a connection (origin form, absolute form for a proxy, CONNECT), a response, a refused
// request, JSON.
namespace DriveServer
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Web;
    using System.Web.Script.Serialization;

    /// <summary>A route family: the requests of one service.</summary>
    internal interface IFamily
    {
        bool Claims(Request request);

        Response Serve(Request request);
    }

    /// <summary>A request that a route family refuses: the status, and the error code its error body names.</summary>
    internal sealed class Failure : Exception
    {
        public readonly int Status;
        public readonly string Code;

        public Failure(int status, string code, string message) : base(message)
        {
            this.Status = status;
            this.Code = code;
        }
    }

    public sealed class Request
    {
        private readonly Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public string Method { get; private set; }

        /// <summary>The path, still URL-encoded.</summary>
        public string Path { get; private set; }

        public NameValueCollection Query { get; private set; }

        public string Host { get; private set; }

        /// <summary>Sent to the server as a proxy: an absolute URL or CONNECT.</summary>
        public bool Proxied { get; private set; }

        public bool KeepAlive { get; private set; }

        public byte[] Body { get; private set; }

        public string Text
        {
            get { return Encoding.UTF8.GetString(this.Body); }
        }

        public string Header(string name)
        {
            string value;
            return this.headers.TryGetValue(name, out value) ? value : "";
        }

        /// <summary>The path's segments, each URL-decoded.</summary>
        public string[] Segments
        {
            get
            {
                string[] parts = this.Path.Trim('/').Split('/');
                for (int i = 0; i < parts.Length; i++)
                {
                    parts[i] = Uri.UnescapeDataString(parts[i]);
                }

                return parts;
            }
        }

        /// <summary>Reads one request; null when the connection ends first.</summary>
        public static Request Read(Stream stream)
        {
            string line = ReadLine(stream);
            while (line != null && line.Length == 0)
            {
                line = ReadLine(stream);
            }

            if (line == null)
            {
                return null;
            }

            string[] parts = line.Split(' ');
            var request = new Request { Method = parts[0] };
            string target = parts[1];
            string version = parts.Length > 2 ? parts[2] : "HTTP/1.0";
            for (string header = ReadLine(stream); !string.IsNullOrEmpty(header); header = ReadLine(stream))
            {
                int colon = header.IndexOf(':');
                request.headers[header.Substring(0, colon).Trim()] = header.Substring(colon + 1).Trim();
            }

            request.Host = request.Header("Host");
            if (request.Method == "CONNECT")
            {
                request.Proxied = true;
                request.Host = target;
                target = "/";
            }
            else if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || target.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                var url = new Uri(target);
                request.Proxied = true;
                request.Host = url.Authority;
                target = url.PathAndQuery;
            }

            int mark = target.IndexOf('?');
            request.Path = mark < 0 ? target : target.Substring(0, mark);
            request.Query = HttpUtility.ParseQueryString(mark < 0 ? "" : target.Substring(mark + 1));
            string connection = request.Header("Connection") + " " + request.Header("Proxy-Connection");
            request.KeepAlive = version == "HTTP/1.1"
                ? connection.IndexOf("close", StringComparison.OrdinalIgnoreCase) < 0
                : connection.IndexOf("keep-alive", StringComparison.OrdinalIgnoreCase) >= 0;
            if (request.Header("Expect").Equals("100-continue", StringComparison.OrdinalIgnoreCase))
            {
                byte[] proceed = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                stream.Write(proceed, 0, proceed.Length);
            }

            var body = new MemoryStream();
            if (request.Header("Transfer-Encoding").Equals("chunked", StringComparison.OrdinalIgnoreCase))
            {
                for (int size = ChunkSize(stream); size > 0; size = ChunkSize(stream))
                {
                    Copy(stream, body, size);
                    ReadLine(stream);
                }

                while (!string.IsNullOrEmpty(ReadLine(stream)))
                {
                }
            }
            else if (request.Header("Content-Length").Length > 0)
            {
                Copy(stream, body, long.Parse(request.Header("Content-Length"), CultureInfo.InvariantCulture));
            }

            request.Body = body.ToArray();
            return request;
        }

        /// <summary>The fields of a form body (application/x-www-form-urlencoded).</summary>
        public NameValueCollection Form
        {
            get { return HttpUtility.ParseQueryString(this.Text); }
        }

        /// <summary>The parts of a multipart body: each part's header text and its data.</summary>
        public List<KeyValuePair<string, byte[]>> Parts()
        {
            var parts = new List<KeyValuePair<string, byte[]>>();
            string type = this.Header("Content-Type");
            int at = type.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
            if (at < 0)
            {
                return parts;
            }

            byte[] boundary = Encoding.ASCII.GetBytes("--" + type.Substring(at + 9).Split(';')[0].Trim().Trim('"'));
            int start = Find(this.Body, boundary, 0);
            while (start >= 0)
            {
                int headerStart = start + boundary.Length + 2;
                int end = Find(this.Body, boundary, headerStart);
                if (end < 0 || headerStart > this.Body.Length)
                {
                    break;
                }

                int split = Find(this.Body, Encoding.ASCII.GetBytes("\r\n\r\n"), headerStart);
                string headerText = Encoding.UTF8.GetString(this.Body, headerStart, split - headerStart);
                var data = new byte[end - 2 - (split + 4)];
                Array.Copy(this.Body, split + 4, data, 0, data.Length);
                parts.Add(new KeyValuePair<string, byte[]>(headerText, data));
                start = end;
            }

            return parts;
        }

        private static int Find(byte[] data, byte[] pattern, int from)
        {
            for (int i = from; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                {
                    j++;
                }

                if (j == pattern.Length)
                {
                    return i;
                }
            }

            return -1;
        }

        private static int ChunkSize(Stream stream)
        {
            string line = ReadLine(stream) ?? "0";
            int end = line.IndexOf(';');
            return int.Parse(end < 0 ? line : line.Substring(0, end), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        }

        private static void Copy(Stream from, Stream to, long count)
        {
            var buffer = new byte[65536];
            while (count > 0)
            {
                int read = from.Read(buffer, 0, (int)Math.Min(buffer.Length, count));
                if (read <= 0)
                {
                    throw new IOException("The connection ended inside a body.");
                }

                to.Write(buffer, 0, read);
                count -= read;
            }
        }

        private static string ReadLine(Stream stream)
        {
            var line = new MemoryStream();
            while (true)
            {
                int next = stream.ReadByte();
                if (next < 0)
                {
                    return line.Length == 0 ? null : Encoding.UTF8.GetString(line.ToArray());
                }

                if (next == '\n')
                {
                    byte[] bytes = line.ToArray();
                    int length = bytes.Length > 0 && bytes[bytes.Length - 1] == '\r' ? bytes.Length - 1 : bytes.Length;
                    return Encoding.UTF8.GetString(bytes, 0, length);
                }

                line.WriteByte((byte)next);
            }
        }
    }

    public sealed class Response
    {
        public readonly Dictionary<string, string> Headers = new Dictionary<string, string>();

        public Response(int status)
        {
            this.Status = status;
            this.Body = new byte[0];
            this.ContentType = "application/octet-stream";
        }

        public int Status { get; set; }

        public string ContentType { get; set; }

        public byte[] Body { get; set; }

        public Response With(string header, string value)
        {
            this.Headers[header] = value;
            return this;
        }

        public static Response Json(object value, int status = 200)
        {
            return new Response(status) { ContentType = "application/json", Body = Encoding.UTF8.GetBytes(global::DriveServer.Json.Write(value)) };
        }

        public static Response Text(int status, string text)
        {
            return new Response(status) { ContentType = "text/plain", Body = Encoding.UTF8.GetBytes(text) };
        }

        public static Response Data(byte[] data)
        {
            return new Response(200) { Body = data };
        }
    }

    internal static class Json
    {
        private static readonly JavaScriptSerializer Serializer = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };

        public static string Write(object value)
        {
            return Serializer.Serialize(value);
        }

        /// <summary>A JSON object (an empty one for an empty text).</summary>
        public static Dictionary<string, object> Read(string text)
        {
            return string.IsNullOrWhiteSpace(text) ? new Dictionary<string, object>() : Serializer.Deserialize<Dictionary<string, object>>(text);
        }

        /// <summary>The value at a path of names ("parent", "id"), or null.</summary>
        public static object Get(IDictionary<string, object> json, params string[] names)
        {
            object value = json;
            foreach (string name in names)
            {
                var map = value as IDictionary<string, object>;
                if (map == null || !map.TryGetValue(name, out value))
                {
                    return null;
                }
            }

            return value;
        }

        public static string Text(IDictionary<string, object> json, params string[] names)
        {
            object value = Get(json, names);
            return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}

// Route families of the vault stand-in (VaultServer.cs) for the services other than the vaults
// that the client reaches:
// - GET /avatar/{md5 of an e-mail}?s=SIZE: the avatar of a user of the "avatars" data (e-mail to
//   colour), a PNG of SIZE x SIZE in that colour; 404 for an unknown e-mail;
// - POST /ips/setAdminACLEntryEx.xml: the management engine of a machine (its WS-Man endpoint)
//   with HTTP digest authentication against the "amt" data's user and password; the power state
//   and boot settings sent are kept (MachineRequests) and answered with an envelope;
// - GET /update/appcast.xml: the update feed (RSS with sparkle:version) of the "updates" data;
// - /web/login: a login page (a form of user, password and a hidden token); posting the "web"
//   data's user and password signs in, anything else shows the form again with an error;
// - /files/NAME: files posted (POST/PUT) are kept with their time and read back (GET/HEAD, with
//   Last-Modified; If-Modified-Since gives 304 when unchanged).
namespace VaultServer
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Security.Cryptography;
    using System.Text;
    using System.Text.RegularExpressions;
    using Newtonsoft.Json.Linq;

    public partial class VaultServer
    {
        private readonly string nonce = Guid.NewGuid().ToString("N");

        /// <summary>
        /// The bodies the management engine took, in order.
        /// </summary>
        public List<string> MachineRequests { get; } = new List<string>();

        private bool RouteMachine(HttpListenerRequest request, string path, Reply reply)
        {
            if (request.HttpMethod == "GET" && path.StartsWith("/avatar/", StringComparison.Ordinal))
            {
                var hash = path.Substring("/avatar/".Length);
                var avatar = (this.data["avatars"] as JObject)?.Properties().FirstOrDefault(p => Md5(p.Name.ToLowerInvariant()) == hash);
                if (avatar == null)
                {
                    reply.NotFound();
                    return true;
                }

                var size = int.TryParse(request.QueryString["s"], out var s) && s > 0 ? s : 80;
                using (var bitmap = new Bitmap(size, size))
                using (var graphics = Graphics.FromImage(bitmap))
                using (var png = new MemoryStream())
                {
                    graphics.Clear(ColorTranslator.FromHtml((string)avatar.Value));
                    bitmap.Save(png, ImageFormat.Png);
                    reply.ContentType = "image/png";
                    reply.Bytes = png.ToArray();
                }

                return true;
            }

            if (path == "/web/login")
            {
                var web = this.data["web"];
                var form = request.HttpMethod == "POST" ? System.Web.HttpUtility.ParseQueryString(ReadBody(request)) : null;
                reply.ContentType = "text/html";
                if (form != null && form["username"] == (string)web["username"] && form["password"] == (string)web["password"])
                {
                    reply.Body = "<html><head><title>Welcome</title></head><body><p>Signed in as " + WebUtility.HtmlEncode(form["username"]) + "</p></body></html>";
                    return true;
                }

                reply.Body = "<html><head><title>Sign in</title></head><body>" + (form == null ? string.Empty : "<p class=\"error\">Invalid user name or password</p>")
                    + "<div><form id=\"login\" action=\"/web/login\" method=\"post\"><input type=\"text\" id=\"user\" name=\"username\"><input type=\"password\" id=\"pass\" name=\"password\">"
                    + "<input type=\"hidden\" name=\"token\" value=\"t1\"><button type=\"submit\" id=\"signin\">Sign in</button></form></div></body></html>";
                return true;
            }

            if (path.StartsWith("/files/", StringComparison.Ordinal))
            {
                var files = (JObject)(this.data["files"] ?? (this.data["files"] = new JObject()));
                var name = path.Substring("/files/".Length);
                if (request.HttpMethod == "POST" || request.HttpMethod == "PUT")
                {
                    files[name] = new JObject { ["content"] = ReadBody(request), ["modified"] = DateTime.UtcNow.ToString("R") };
                    reply.Body = string.Empty;
                    return true;
                }

                var file = files[name];
                if (file == null)
                {
                    reply.NotFound();
                    return true;
                }

                var modified = DateTime.Parse((string)file["modified"]).ToUniversalTime();
                reply.LastModified = modified;
                if (DateTime.TryParse(request.Headers["If-Modified-Since"], out var since) && since.ToUniversalTime() >= modified.AddSeconds(-1))
                {
                    reply.Status = 304;
                    reply.Body = string.Empty;
                    return true;
                }

                reply.ContentType = "text/plain";
                reply.Body = (string)file["content"];
                return true;
            }

            if (request.HttpMethod == "GET" && path == "/update/appcast.xml")
            {
                var items = string.Concat((this.data["updates"] ?? new JArray()).Select(u => string.Format("<item><title>{0}</title><enclosure url=\"{1}\" sparkle:version=\"{2}\" /></item>", WebUtility.HtmlEncode((string)u["title"]), WebUtility.HtmlEncode((string)u["url"]), WebUtility.HtmlEncode((string)u["version"]))));
                reply.ContentType = "application/rss+xml";
                reply.Body = "<?xml version=\"1.0\" encoding=\"utf-8\"?><rss version=\"2.0\" xmlns:sparkle=\"http://www.andymatuschak.org/xml-namespaces/sparkle\"><channel><title>Updates</title>" + items + "</channel></rss>";
                return true;
            }

            if (request.HttpMethod == "POST" && path == "/ips/setAdminACLEntryEx.xml")
            {
                var body = ReadBody(request);
                var amt = this.data["amt"];
                if (amt == null || !this.DigestAuthorized(request, (string)amt["username"], (string)amt["password"]))
                {
                    reply.Status = 401;
                    reply.Authenticate = string.Format("Digest realm=\"Management\", nonce=\"{0}\", qop=\"auth\"", this.nonce);
                    reply.Body = string.Empty;
                    return true;
                }

                this.MachineRequests.Add(body);
                reply.ContentType = "application/soap+xml";
                reply.Body = "<Envelope><Body><ReturnValue>0</ReturnValue></Body></Envelope>";
                return true;
            }

            return false;
        }

        /// <summary>
        /// The request's digest answer (qop auth) is the one of the user's password.
        /// </summary>
        private bool DigestAuthorized(HttpListenerRequest request, string user, string password)
        {
            var header = request.Headers["Authorization"] ?? string.Empty;
            if (!header.StartsWith("Digest ", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            var fields = Regex.Matches(header.Substring(7), "(\\w+)=(?:\"([^\"]*)\"|([^,\\s]*))").Cast<Match>().ToDictionary(m => m.Groups[1].Value.ToLowerInvariant(), m => m.Groups[2].Success && m.Groups[2].Length > 0 ? m.Groups[2].Value : m.Groups[3].Value);
            string Field(string name) => fields.TryGetValue(name, out var value) ? value : string.Empty;
            var ha1 = Md5(user + ":" + Field("realm") + ":" + password);
            var ha2 = Md5(request.HttpMethod + ":" + Field("uri"));
            var expected = Field("qop").Length > 0
                ? Md5(string.Join(":", ha1, Field("nonce"), Field("nc"), Field("cnonce"), Field("qop"), ha2))
                : Md5(ha1 + ":" + Field("nonce") + ":" + ha2);
            return Field("username") == user && Field("nonce") == this.nonce && Field("response") == expected;
        }

        private static string Md5(string text)
        {
            using (var md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
            }
        }
    }
}

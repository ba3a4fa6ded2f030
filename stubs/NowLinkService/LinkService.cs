// Stand-in for the link web service that the viewer (096) asks for a session's relay: HTTP on
// 127.0.0.1, GET /key/<unique id> answers { "denUrl", "targetId" } from its links file (lines
// "<unique id> <relay URL> <target id>"), 404 for an id it does not hold.
namespace NowLinkService
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Threading;
    using Newtonsoft.Json;

    public class LinkService
    {
        private readonly Dictionary<string, string[]> links = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
        private HttpListener listener;

        public LinkService(string linksFile)
        {
            foreach (var line in File.ReadAllLines(linksFile))
            {
                var fields = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length == 3 && !line.StartsWith("#"))
                {
                    this.links[fields[0]] = fields;
                }
            }
        }

        public void Start(int port)
        {
            this.listener = new HttpListener();
            this.listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            this.listener.Start();
            new Thread(this.Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            this.listener.Close();
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = this.listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                var path = context.Request.Url.AbsolutePath.Trim('/').Split('/');
                object reply;
                if (context.Request.HttpMethod == "GET" && path.Length == 2 && path[0] == "key" && this.links.TryGetValue(Uri.UnescapeDataString(path[1]), out var link))
                {
                    reply = new { denUrl = link[1], targetId = link[2] };
                }
                else
                {
                    context.Response.StatusCode = 404;
                    reply = new { error = "unknown key" };
                }

                var body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply));
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }

    public static class Program
    {
        // Starts the link service on the Port setting with the Links file; stops on Enter, or,
        // started without input (in the background), runs until it is killed.
        public static void Main()
        {
            var settings = System.Configuration.ConfigurationManager.AppSettings;
            var port = int.Parse(settings["Port"]);
            var service = new LinkService(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, settings["Links"]));
            service.Start(port);
            Console.WriteLine("Link service stand-in listening on http://127.0.0.1:" + port + "/");

            if (Console.In.ReadLine() == null)
            {
                Thread.Sleep(Timeout.Infinite);
            }

            service.Stop();
        }
    }
}

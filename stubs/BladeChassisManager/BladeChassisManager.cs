// Stand-in for a blade-chassis manager's XML API, the device web service that 064's blade-chassis poller reads
// (ValteMex.NPM.UCS.UcsConnection): HTTP on 127.0.0.1, one XML element POSTed to /xmlapi per request:
//   <login user="" password=""/>                 -> <login session=""/> (a wrong account: <error code="401"/>)
//   <query session="" class="" [since=""]/>      -> <objects> with the data file's <object class=""> elements of
//                                                   that class; with since, only those whose created is not earlier
//   <logout session=""/>                         -> <logout/>, the session ends
// anything else, or an unknown session, gets <error code="" text=""/>.
// The data file (example.xml) is <manager user="" password=""> with <object class="" name="" .../> elements.
// Start: BladeChassisManager.exe <port> [data file], data file example.xml beside the program by default.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace BladeChassisManager
{
    public class BladeChassisManager
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly XElement data;
        private readonly HashSet<string> sessions = new HashSet<string>();

        public BladeChassisManager(int port, string dataFile)
        {
            data = XElement.Load(dataFile);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static void Main(string[] args)
        {
            var file = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "example.xml");
            var server = new BladeChassisManager(int.Parse(args[0]), file);
            server.Start();
            Console.WriteLine("Blade-chassis manager stand-in on 127.0.0.1:{0}, data {1}", args[0], file);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    string body;
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                        body = reader.ReadToEnd();
                    var answer = context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath == "/xmlapi"
                        ? Answer(body) : Error(404, "POST to /xmlapi");
                    var bytes = Encoding.UTF8.GetBytes(answer.ToString(SaveOptions.DisableFormatting));
                    context.Response.ContentType = "text/xml";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private XElement Answer(string body)
        {
            XElement request;
            try
            {
                request = XElement.Parse(body);
            }
            catch (System.Xml.XmlException ex)
            {
                return Error(400, ex.Message);
            }
            var session = (string)request.Attribute("session");
            lock (sessions)
            {
                switch (request.Name.LocalName)
                {
                    case "login":
                        if ((string)request.Attribute("user") != (string)data.Attribute("user") || (string)request.Attribute("password") != (string)data.Attribute("password"))
                            return Error(401, "Authentication failed");
                        session = Guid.NewGuid().ToString("N");
                        sessions.Add(session);
                        return new XElement("login", new XAttribute("session", session));
                    case "query":
                        if (!sessions.Contains(session ?? string.Empty))
                            return Error(403, "Unknown session");
                        var since = (string)request.Attribute("since");
                        return new XElement("objects", data.Elements("object")
                            .Where(o => (string)o.Attribute("class") == (string)request.Attribute("class"))
                            .Where(o => since == null || DateTime.Parse((string)o.Attribute("created")) >= DateTime.Parse(since)));
                    case "logout":
                        return sessions.Remove(session ?? string.Empty) ? new XElement("logout") : Error(403, "Unknown session");
                    default:
                        return Error(400, "Unknown request " + request.Name.LocalName);
                }
            }
        }

        private static XElement Error(int code, string text)
        {
            return new XElement("error", new XAttribute("code", code), new XAttribute("text", text));
        }
    }
}

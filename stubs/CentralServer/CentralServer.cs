// Stand-in for the central server that commands the agents: a small SOAP 1.2 server on 127.0.0.1
// with the operations the agent and its updater call (SessionHello, SessionQuit, TaskList,
// TaskSubmit, ApplianceUpgradeStatusSend), and the file download of asset images.
// It works on a data folder:
//   tasks/*.task    tasks a test or user puts in, one "Key=Value" a line: TaskID, ServiceID,
//                   ImplementationClass, ModuleFile; Threshold=<scan detail name>|<cook id> (a scan
//                   detail the task reports); every other key is a task parameter. The next
//                   TaskList hands each out once and moves it to tasks/done/.
//   results/        what comes back: task-<TaskID>-<n>.xml per submitted data item,
//                   upgrade-status-<n>.xml, and calls.log (one line per call).
//   download/<label>/<file>  served for GET /download/<label>/.../<label>/<file>.
//   config/<type>.xml  the answer to ApplianceGetConfig for that config type: <return> elements of T_Config
//                   (<return><Itemtype>AgentCaching</Itemtype><ComplexValues><Key1>Version</Key1><Values>1.2.3.4</Values>
//                   </ComplexValues></return>). Remediation action reports go to results/action-<ActionID>-<n>.xml.
//                   Appliance action updates (ApplianceActionUpdate) go to results/appliance-action-<n>.xml.
//   Component status updates (ComponentStatusUpdate) go to results/component-status-<n>.xml, remote-support
//                   agent events (MspaEvent) to results/mspa-event-<n>.xml; maintactions.txt holds the maintenance
//                   actions (one a line, e.g. RESTART) that the next MaintActionGet hands out once.
// Start: CentralServer.exe <port> <data folder>; the port is the one the agent's
// Config/ApplianceConfig.xml names (Port), with ServerIP 127.0.0.1 and Protocol http.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace CentralServer
{
    public class CentralServer
    {
        private const string Ns = "http://mms2.nobj.branovik.com/";
        private readonly HttpListener listener = new HttpListener();
        private readonly string folder;
        private int sessions;
        private int results;

        public CentralServer(int port, string folder)
        {
            this.folder = folder;
            Directory.CreateDirectory(Path.Combine(folder, "tasks", "done"));
            Directory.CreateDirectory(Path.Combine(folder, "results"));
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static void Main(string[] args)
        {
            CentralServer server = new CentralServer(int.Parse(args[0]), args[1]);
            server.Start();
            Console.WriteLine("Central server stand-in on 127.0.0.1:{0}, data in {1}", args[0], args[1]);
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
                    ThreadPool.QueueUserWorkItem(_ => Serve(context));
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// A server on a free port of 127.0.0.1, probed again if another process took the port before it started.
        /// </summary>
        public static CentralServer StartOnFreePort(string folder, out int port)
        {
            for (int attempt = 1; ; attempt++)
            {
                System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                CentralServer server = new CentralServer(port, folder);
                try
                {
                    server.Start();
                    return server;
                }
                catch (System.Net.Sockets.SocketException) when (attempt < 5)
                {
                }
            }
        }

        public void Stop()
        {
            listener.Stop();
            listener.Close();
        }

        private void Serve(HttpListenerContext context)
        {
            try
            {
                if (context.Request.HttpMethod == "GET")
                {
                    Download(context);
                    return;
                }
                XmlDocument request = new XmlDocument();
                request.Load(context.Request.InputStream);
                XmlElement body = (XmlElement)request.DocumentElement.SelectSingleNode("*[local-name()='Body']");
                XmlElement call = (XmlElement)body.SelectSingleNode("*");
                string answer = Answer(call);
                string envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://www.w3.org/2003/05/soap-envelope\"><soap:Body>"
                    + (answer == null
                        ? "<soap:Fault><soap:Code><soap:Value>soap:Receiver</soap:Value></soap:Code><soap:Reason><soap:Text xml:lang=\"en\">" + call.LocalName + " is not served</soap:Text></soap:Reason></soap:Fault>"
                        : "<" + call.LocalName + "Response xmlns=\"" + Ns + "\">" + answer + "</" + call.LocalName + "Response>")
                    + "</soap:Body></soap:Envelope>";
                Record(call.LocalName + " " + Value(call, "sessionID") + (answer == null ? " (fault)" : ""));
                context.Response.StatusCode = answer == null ? 500 : 200;
                context.Response.ContentType = "application/soap+xml; charset=utf-8";
                byte[] bytes = Encoding.UTF8.GetBytes(envelope);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            catch (Exception ex)
            {
                Record("error " + ex.Message);
                context.Response.StatusCode = 500;
            }
            finally
            {
                context.Response.Close();
            }
        }

        private string Answer(XmlElement call)
        {
            switch (call.LocalName)
            {
                case "SessionHello":
                    return "<return>" + Interlocked.Increment(ref sessions) + "</return>";
                case "SessionQuit":
                    return "<return>OK</return>";
                case "TaskList":
                    return "<return>" + TakeTasks() + "</return>";
                case "TaskSubmit":
                    foreach (XmlElement data in call.SelectNodes("*[local-name()='dataArray']"))
                    {
                        Save("task-" + Value(data, "TaskID"), data);
                    }
                    return "<return/>";
                case "RemediationActionReport":
                    foreach (XmlElement job in call.SelectNodes("*[local-name()='job']"))
                    {
                        Save("action-" + Value(job, "ActionID"), job);
                    }
                    return "<return>OK</return>";
                case "ApplianceGetConfig":
                    StringBuilder configs = new StringBuilder();
                    foreach (XmlElement type in call.SelectNodes("*[local-name()='configTypes']"))
                    {
                        string file = Path.Combine(folder, "config", type.InnerText + ".xml");
                        if (File.Exists(file))
                        {
                            configs.Append(File.ReadAllText(file));
                        }
                    }
                    return configs.ToString();
                case "ApplianceActionUpdate":
                    foreach (XmlElement action in call.SelectNodes("*[local-name()='actionDetail']"))
                    {
                        Save("appliance-action", action);
                    }
                    return "<return>OK</return>";
                case "ComponentStatusUpdate":
                    foreach (XmlElement update in call.SelectNodes("*[local-name()='configUpdate']"))
                    {
                        Save("component-status", update);
                    }
                    return "<return>OK</return>";
                case "MspaEvent":
                    Save("mspa-event", call);
                    return "";
                case "MaintActionGet":
                    StringBuilder actions = new StringBuilder();
                    string actionFile = Path.Combine(folder, "maintactions.txt");
                    if (File.Exists(actionFile))
                    {
                        foreach (string action in File.ReadAllLines(actionFile))
                        {
                            if (action.Trim().Length > 0)
                                actions.Append("<return>" + SecurityElementEscape(action.Trim()) + "</return>");
                        }
                        File.Delete(actionFile);
                    }
                    return actions.ToString();
                case "ApplianceUpgradeStatusSend":
                    Save("upgrade-status", (XmlElement)call.SelectSingleNode("*[local-name()='info']"));
                    return "";
            }
            return null;
        }

        private string TakeTasks()
        {
            StringBuilder xml = new StringBuilder();
            foreach (string file in Directory.GetFiles(Path.Combine(folder, "tasks"), "*.task"))
            {
                StringBuilder task = new StringBuilder();
                StringBuilder parameters = new StringBuilder();
                StringBuilder thresholds = new StringBuilder();
                foreach (string line in File.ReadAllLines(file))
                {
                    int eq = line.IndexOf('=');
                    if (eq <= 0)
                    {
                        continue;
                    }
                    string key = line.Substring(0, eq).Trim();
                    string value = SecurityElementEscape(line.Substring(eq + 1).Trim());
                    if (key == "TaskID" || key == "ServiceID" || key == "ImplementationClass" || key == "ModuleFile")
                    {
                        task.Append("<" + key + ">" + value + "</" + key + ">");
                    }
                    else if (key == "Threshold")
                    {
                        string[] threshold = line.Substring(eq + 1).Trim().Split('|');
                        thresholds.Append("<Thresholds><ScanDetail_Name>" + SecurityElementEscape(threshold[0]) + "</ScanDetail_Name><CookID>"
                            + (threshold.Length > 1 ? threshold[1] : "1") + "</CookID></Thresholds>");
                    }
                    else
                    {
                        parameters.Append("<Parameters><Key>" + SecurityElementEscape(key) + "</Key><Value>" + value + "</Value></Parameters>");
                    }
                }
                xml.Append("<Tasks>").Append(task).Append(parameters).Append(thresholds).Append("</Tasks>");
                string done = Path.Combine(folder, "tasks", "done", Path.GetFileName(file));
                File.Delete(done);
                File.Move(file, done);
            }
            return xml.ToString();
        }

        private static string SecurityElementEscape(string text)
        {
            return System.Security.SecurityElement.Escape(text);
        }

        private static string Value(XmlElement parent, string name)
        {
            XmlNode node = parent.SelectSingleNode("*[local-name()='" + name + "']");
            return node == null ? "" : node.InnerText;
        }

        private void Save(string name, XmlElement data)
        {
            string file = Path.Combine(folder, "results", name + "-" + Interlocked.Increment(ref results) + ".xml");
            File.WriteAllText(file, data == null ? "" : data.OuterXml);
        }

        private void Record(string line)
        {
            lock (listener)
            {
                File.AppendAllText(Path.Combine(folder, "results", "calls.log"), DateTime.Now.ToString("s") + " " + line + Environment.NewLine);
            }
        }

        private void Download(HttpListenerContext context)
        {
            string[] parts = context.Request.Url.AbsolutePath.Trim('/').Split('/');
            string file = null;
            if (parts.Length >= 3 && parts[0] == "download")
            {
                int last = Array.LastIndexOf(parts, parts[1]);
                string relative = string.Join("/", parts, last + 1, parts.Length - last - 1);
                file = Path.Combine(folder, "download", parts[1], relative);
            }
            if (file == null || file.Contains("..") || !File.Exists(file))
            {
                Record("GET " + context.Request.Url.AbsolutePath + " (not found)");
                context.Response.StatusCode = 404;
                return;
            }
            Record("GET " + context.Request.Url.AbsolutePath);
            byte[] bytes = File.ReadAllBytes(file);
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}

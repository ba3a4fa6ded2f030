// Stand-in for the vim25 management server (the SOAP endpoint at /sdk that the VimApi client calls).
// It serves vim25 SOAP 1.1 over plain http on 127.0.0.1 (port from the "Port" setting), keeps a cookie
// session, loads its inventory (datacenters, folders, hosts, VMs with guest disks and snapshots,
// datastores with files) from the file named by the "Inventory" setting, and keeps state between calls.
// Requests and answers are read and written with the VimApi data classes and XmlSerializer.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using VimApi;

namespace Vim25Server
{
    public partial class Vim25Server
    {
        private const string VimNs = "urn:vim25";
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string XsiNs = "http://www.w3.org/2001/XMLSchema-instance";
        private const string CookieName = "vim25_session";

        private readonly Inventory _inventory;
        private readonly string _userName;
        private readonly string _password;
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, UserSession> _sessions = new Dictionary<string, UserSession>();
        private readonly Dictionary<Type, XmlSerializer> _serializers = new Dictionary<Type, XmlSerializer>();
        private readonly Type[] _extraTypes;
        private readonly object _lock = new object();

        public List<string> Actions { get; } = new List<string>();

        public Vim25Server(int port, string inventoryFile, string userName, string password)
        {
            _inventory = Inventory.Load(inventoryFile);
            _userName = userName;
            _password = password;
            _extraTypes = typeof(VimService).GetCustomAttributes(typeof(XmlIncludeAttribute), true)
                .Cast<XmlIncludeAttribute>().Select(a => a.Type).ToArray();
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static void Main(string[] args)
        {
            int port = int.Parse(args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"]);
            string inventory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["Inventory"]);
            Vim25Server server = new Vim25Server(port, inventory, ConfigurationManager.AppSettings["UserName"], ConfigurationManager.AppSettings["Password"]);
            server.Start();
            Console.WriteLine("vim25 stand-in listening on http://127.0.0.1:" + port + "/sdk");
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        public void Start()
        {
            _listener.Start();
            _listener.BeginGetContext(OnContext, null);
            StartTlsEndpoints();
        }

        public void Stop()
        {
            _listener.Close();
            StopTlsEndpoints();
        }

        private void OnContext(IAsyncResult ar)
        {
            HttpListenerContext context;
            try
            {
                context = _listener.EndGetContext(ar);
                _listener.BeginGetContext(OnContext, null);
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                lock (_lock)
                {
                    Handle(context);
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                Write(context, 500, Fault("ServerFaultCode", e.Message, e is ArgumentException ? new InvalidArgument() : (MethodFault)new RuntimeFault()));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            if (context.Request.HttpMethod == "GET" && context.Request.Url.AbsolutePath.EndsWith("/vimServiceVersions.xml"))
            {
                Write(context, 200, "<namespaces version=\"1.0\">" + string.Concat(_inventory.ServiceVersions.Select(v => "<namespace><name>" + v + "</name><version>" + _inventory.ServiceContent.about.apiVersion + "</version></namespace>")) + "</namespaces>");
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(context.Request.InputStream);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("s", SoapNs);
            XmlElement op = (XmlElement)doc.SelectSingleNode("/s:Envelope/s:Body/*", ns);
            string name = op.LocalName;
            Actions.Add(name + " " + context.Request.Headers["SOAPAction"]);
            Console.WriteLine(Actions[Actions.Count - 1]);
            if (HandleService(context, doc, op))
            {
                return;
            }

            Cookie cookie = context.Request.Cookies[CookieName];
            UserSession session = cookie != null && _sessions.ContainsKey(cookie.Value) ? _sessions[cookie.Value] : null;
            if (session == null && name != "RetrieveServiceContent" && name != "Login" && name != "CurrentTime")
            {
                Write(context, 500, Fault("ServerFaultCode", "The session is not authenticated.", new NotAuthenticated { privilegeId = "System.View" }));
                return;
            }

            object result;
            switch (name)
            {
                case "RetrieveServiceContent":
                    result = _inventory.ServiceContent;
                    break;
                case "CurrentTime":
                    result = DateTime.UtcNow;
                    break;
                case "Login":
                    string user = Text(op, "userName");
                    if (user != _userName || Text(op, "password") != _password)
                    {
                        Write(context, 500, Fault("ServerFaultCode", "Cannot complete login due to an incorrect user name or password.", new InvalidLogin()));
                        return;
                    }
                    session = new UserSession
                    {
                        key = Guid.NewGuid().ToString(),
                        userName = user,
                        fullName = user,
                        loginTime = DateTime.UtcNow,
                        lastActiveTime = DateTime.UtcNow,
                        locale = "en",
                        messageLocale = "en"
                    };
                    _sessions[session.key] = session;
                    context.Response.Headers.Add("Set-Cookie", CookieName + "=" + session.key + "; Path=/");
                    result = session;
                    break;
                case "Logout":
                    _sessions.Remove(session.key);
                    result = null;
                    break;
                case "RetrieveProperties":
                    result = _inventory.Retrieve(Args<PropertyFilterSpec>(op, "specSet"));
                    break;
                case "RetrievePropertiesEx":
                    RetrieveOptions options = Args<RetrieveOptions>(op, "options").FirstOrDefault();
                    result = Page(_inventory.Retrieve(Args<PropertyFilterSpec>(op, "specSet")), options != null && options.maxObjectsSpecified && options.maxObjects > 0 ? options.maxObjects : 100);
                    break;
                case "ContinueRetrievePropertiesEx":
                    string token = Text(op, "token");
                    if (!_pages.ContainsKey(token))
                    {
                        Write(context, 500, Fault("ServerFaultCode", "A specified parameter was not correct: token", new InvalidArgument { invalidProperty = "token" }));
                        return;
                    }
                    KeyValuePair<ObjectContent[], int> rest = _pages[token];
                    _pages.Remove(token);
                    result = Page(rest.Key, rest.Value);
                    break;
                case "FindByUuid":
                    result = Text(op, "vmSearch") == "false" ? _inventory.FindHostByUuid(Text(op, "uuid")) : _inventory.FindByUuid(Text(op, "uuid"));
                    break;
                case "FindByIp":
                    string ip = Text(op, "ip");
                    result = _inventory.FindByGuest(g => g.ipAddress == ip || (g.net ?? new GuestNicInfo[0]).Any(nic => nic.ipAddress != null && nic.ipAddress.Contains(ip)));
                    break;
                case "FindByDnsName":
                    string dnsName = Text(op, "dnsName");
                    result = _inventory.FindByGuest(g => string.Equals(g.hostName, dnsName, StringComparison.OrdinalIgnoreCase));
                    break;
                case "AddCustomFieldDef":
                    result = _inventory.AddCustomFieldDef(Text(op, "name"), Text(op, "moType"));
                    break;
                case "SetField":
                    _inventory.SetField(Mor(op, "entity"), int.Parse(Text(op, "key")), Text(op, "value"));
                    result = null;
                    break;
                case "ReconfigVM_Task":
                    result = _inventory.ReconfigVM(Mor(op, "_this"), Args<VirtualMachineConfigSpec>(op, "spec").FirstOrDefault());
                    break;
                case "SearchDatastore_Task":
                    result = _inventory.SearchDatastore(Mor(op, "_this"), Text(op, "datastorePath"), Args<HostDatastoreBrowserSearchSpec>(op, "searchSpec").FirstOrDefault());
                    break;
                case "DisableMethods":
                    _inventory.DisableMethods(Args<ManagedObjectReference>(op, "entity"), Args<DisabledMethodRequest>(op, "method"), Text(op, "sourceId"));
                    result = null;
                    break;
                case "EnableMethods":
                    _inventory.EnableMethods(Args<ManagedObjectReference>(op, "entity"), op.ChildNodes.OfType<XmlElement>().Where(c => c.LocalName == "method").Select(c => c.InnerText).ToArray(), Text(op, "sourceId"));
                    result = null;
                    break;
                case "QueryPerf":
                    result = _inventory.QueryPerf(Args<PerfQuerySpec>(op, "querySpec"));
                    break;
                case "QueryPerfProviderSummary":
                    result = _inventory.QueryPerfProviderSummary(Mor(op, "entity"));
                    break;
                default:
                    Write(context, 500, Fault("ServerFaultCode", "Method " + name + " is not served.", new RuntimeFault()));
                    return;
            }
            if (session != null)
            {
                session.lastActiveTime = DateTime.UtcNow;
            }
            Write(context, 200, Response(name, result));
        }

        private readonly Dictionary<string, KeyValuePair<ObjectContent[], int>> _pages = new Dictionary<string, KeyValuePair<ObjectContent[], int>>();

        private RetrieveResult Page(ObjectContent[] objects, int max)
        {
            RetrieveResult page = new RetrieveResult { objects = objects.Take(max).ToArray() };
            if (objects.Length > max)
            {
                page.token = Guid.NewGuid().ToString();
                _pages[page.token] = new KeyValuePair<ObjectContent[], int>(objects.Skip(max).ToArray(), max);
            }
            return page;
        }

        private static string Text(XmlElement op, string name)
        {
            XmlElement e = op[name, VimNs];
            return e == null ? null : e.InnerText;
        }

        private static ManagedObjectReference Mor(XmlElement op, string name)
        {
            XmlElement e = op[name, VimNs];
            return e == null ? null : new ManagedObjectReference { type = e.GetAttribute("type"), Value = e.InnerText };
        }

        private T[] Args<T>(XmlElement op, string name)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T), null, _extraTypes, new XmlRootAttribute(name) { Namespace = VimNs }, VimNs);
            List<T> list = new List<T>();
            foreach (XmlElement e in op.ChildNodes.OfType<XmlElement>().Where(c => c.LocalName == name))
            {
                list.Add((T)serializer.Deserialize(new XmlNodeReader(e)));
            }
            return list.ToArray();
        }

        private XmlSerializer Serializer(Type type)
        {
            XmlSerializer serializer;
            if (!_serializers.TryGetValue(type, out serializer))
            {
                serializer = new XmlSerializer(type, null, _extraTypes, new XmlRootAttribute("returnval") { Namespace = VimNs }, VimNs);
                _serializers[type] = serializer;
            }
            return serializer;
        }

        private string Response(string name, object result)
        {
            StringBuilder body = new StringBuilder();
            body.Append("<").Append(name).Append("Response xmlns=\"").Append(VimNs).Append("\">");
            object[] values = result == null ? new object[0] : result is Array ? ((Array)result).Cast<object>().ToArray() : new[] { result };
            foreach (object value in values)
            {
                body.Append(Value("returnval", value));
            }
            body.Append("</").Append(name).Append("Response>");
            return Envelope(body.ToString());
        }

        private string Value(string element, object value)
        {
            if (value is ManagedObjectReference)
            {
                ManagedObjectReference mor = (ManagedObjectReference)value;
                return "<" + element + " type=\"" + mor.type + "\">" + SecurityElement(mor.Value) + "</" + element + ">";
            }
            if (value is DateTime)
            {
                return "<" + element + ">" + XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.Utc) + "</" + element + ">";
            }
            if (value is bool)
            {
                return "<" + element + ">" + ((bool)value ? "true" : "false") + "</" + element + ">";
            }
            if (value is string || value.GetType().IsPrimitive)
            {
                return "<" + element + ">" + SecurityElement(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)) + "</" + element + ">";
            }
            StringWriter writer = new StringWriter();
            using (XmlWriter xml = XmlWriter.Create(writer, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                namespaces.Add("xsi", XsiNs);
                namespaces.Add("xsd", "http://www.w3.org/2001/XMLSchema");
                Serializer(_extraTypes.Contains(value.GetType()) ? typeof(object) : value.GetType()).Serialize(xml, value, namespaces);
            }
            return writer.ToString();
        }

        private static string SecurityElement(string text)
        {
            return System.Security.SecurityElement.Escape(text);
        }

        private string Fault(string code, string message, MethodFault detail)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Value("detail", detail));
            XmlElement fault = doc.CreateElement(detail.GetType().Name + "Fault", VimNs);
            fault.SetAttribute("type", XsiNs, detail.GetType().Name);
            foreach (XmlNode child in doc.DocumentElement.ChildNodes.Cast<XmlNode>().ToArray())
            {
                fault.AppendChild(child);
            }
            return Envelope("<soapenv:Fault><faultcode>" + code + "</faultcode><faultstring>" + SecurityElement(message) + "</faultstring><detail>" + fault.OuterXml + "</detail></soapenv:Fault>");
        }

        private static string Envelope(string body)
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><soapenv:Envelope xmlns:soapenv=\"" + SoapNs + "\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"" + XsiNs + "\"><soapenv:Body>" + body + "</soapenv:Body></soapenv:Envelope>";
        }

        private static void Write(HttpListenerContext context, int status, string xml)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(xml);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}

// Stand-in for WMI (the Windows management service behind System.Management), which does not exist here.
// The repository is an XML file named by the environment variable WMI_REPOSITORY:
//   <repository>
//     <host name="hv01" user="admin" password="secret">   (name "." is this machine; user and password optional)
//       <namespace name="root\virtualization\v2">
//         <class name="Msvm_ComputerSystem" key="Name">
//           <property name="EnabledState" type="uint16"/>      (string when not declared; "string[]" for arrays, "ref" for references)
//           <method name="RequestStateChange" job="Msvm_ConcreteJob">
//             <set property="EnabledState" param="RequestedState"/>
//           </method>
//           <method name="GetVirtualHardDiskSettingData">
//             <out name="SettingData" query="SELECT * FROM Msvm_VirtualHardDiskSettingData WHERE Path='{Path}'"/>
//           </method>
//         </class>
//         <Msvm_ComputerSystem Name="..." EnabledState="3"/>   (array values as child elements <HostResource>v</HostResource>)
//       </namespace>
//     </host>
//   </repository>
// Methods change the instances and write the file back. Win32_Process of this machine is read from /proc.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;

namespace System.Management
{
    internal class WmiClass
    {
        internal string Name;
        internal WmiNamespace Namespace;
        internal List<string> Keys = new List<string>();
        internal Dictionary<string, string> Types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        internal Dictionary<string, XmlElement> Methods = new Dictionary<string, XmlElement>(StringComparer.OrdinalIgnoreCase);
        internal Func<IEnumerable<WmiInstance>> Provider;

        internal string TypeOf(string property)
        {
            string t;
            return Types.TryGetValue(property, out t) ? t : "string";
        }
    }

    internal class WmiInstance
    {
        internal WmiClass Class;
        internal XmlElement Element;
        internal Dictionary<string, object> Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal string RelativePath
        {
            get
            {
                if (Class.Keys.Count == 0)
                    return Class.Name + "=@";
                return Class.Name + "." + string.Join(",", Class.Keys.Select(k => k + "=" + Repository.Quote(Values.ContainsKey(k) ? Values[k] : null)));
            }
        }

        internal void Set(string property, object value)
        {
            Values[property] = Repository.Convert(value, Class.TypeOf(property));
            if (Element == null)
                return;
            foreach (XmlElement child in Element.SelectNodes(property).Cast<XmlElement>().ToList())
                Element.RemoveChild(child);
            Element.RemoveAttribute(property);
            object v = Values[property];
            if (v is Array)
                foreach (object item in (Array)v)
                    Element.AppendChild(Element.OwnerDocument.CreateElement(property)).InnerText = Repository.Format(item);
            else if (v != null)
                Element.SetAttribute(property, Repository.Format(v));
        }
    }

    internal class WmiNamespace
    {
        internal string Name;
        internal Repository Repository;
        internal XmlElement Element;
        internal Dictionary<string, WmiClass> Classes = new Dictionary<string, WmiClass>(StringComparer.OrdinalIgnoreCase);
        internal List<WmiInstance> Instances = new List<WmiInstance>();

        internal WmiClass GetClass(string name)
        {
            WmiClass c;
            if (!Classes.TryGetValue(name, out c))
                throw new ManagementException(ManagementStatus.InvalidClass, "Invalid class " + name);
            return c;
        }

        internal IEnumerable<WmiInstance> InstancesOf(string className)
        {
            WmiClass c = GetClass(className);
            return c.Provider != null ? c.Provider() : Instances.Where(i => i.Class == c).ToList();
        }

        internal WmiInstance Find(string path)
        {
            string key = Repository.NormalPath(path);
            string cls = new ManagementPath(path).ClassName;
            return InstancesOf(cls).FirstOrDefault(i => Repository.NormalPath(i.RelativePath) == key);
        }

        internal WmiInstance Add(WmiClass c, Dictionary<string, object> values)
        {
            var i = new WmiInstance { Class = c };
            if (Element != null)
                i.Element = (XmlElement)Element.AppendChild(Element.OwnerDocument.CreateElement(c.Name));
            foreach (var p in values)
                i.Set(p.Key, p.Value);
            Instances.Add(i);
            return i;
        }
    }

    internal class Repository
    {
        internal string Server;
        internal bool Local;
        internal Dictionary<string, WmiNamespace> Namespaces = new Dictionary<string, WmiNamespace>(StringComparer.OrdinalIgnoreCase);
        private XmlDocument document;
        private string file;

        // One process sees one state of a repository file: its document and the repositories of its hosts are kept
        // until the file changes on disk (another process, a test putting a fresh copy there).
        private static readonly Dictionary<string, Repository> opened = new Dictionary<string, Repository>();
        private static readonly Dictionary<string, XmlDocument> documents = new Dictionary<string, XmlDocument>();
        private static readonly Dictionary<string, DateTime> stamps = new Dictionary<string, DateTime>();

        internal static Repository Open(string server, ConnectionOptions options)
        {
            string path = Environment.GetEnvironmentVariable("WMI_REPOSITORY");
            lock (opened)
            {
                Repository r;
                string key = path + "|" + server.ToLowerInvariant();
                if (!string.IsNullOrEmpty(path) && File.Exists(path) && stamps.ContainsKey(path) && stamps[path] == File.GetLastWriteTimeUtc(path))
                {
                    if (opened.TryGetValue(key, out r))
                    {
                        r.CheckCredentials(options);
                        return r;
                    }
                }
                else if (!string.IsNullOrEmpty(path))
                {
                    foreach (string k in opened.Keys.Where(k => k.StartsWith(path + "|")).ToList())
                        opened.Remove(k);
                    documents.Remove(path);
                }
                r = Load(server, options);
                if (r.document != null)
                    opened[key] = r;
                return r;
            }
        }

        private XmlElement hostElement;

        private void CheckCredentials(ConnectionOptions options)
        {
            if (hostElement != null && hostElement.HasAttribute("user") && (options.Username != hostElement.GetAttribute("user") || options.Password != hostElement.GetAttribute("password")))
                throw new UnauthorizedAccessException("Access is denied. (Exception from HRESULT: 0x80070005 (E_ACCESSDENIED))");
        }

        private static Repository Load(string server, ConnectionOptions options)
        {
            var r = new Repository { Server = server };
            r.Local = server == "." || string.Equals(server, "localhost", StringComparison.OrdinalIgnoreCase) || server == "127.0.0.1"
                || string.Equals(server, Environment.MachineName, StringComparison.OrdinalIgnoreCase);
            r.file = Environment.GetEnvironmentVariable("WMI_REPOSITORY");
            XmlElement host = null;
            if (!string.IsNullOrEmpty(r.file) && File.Exists(r.file))
            {
                if (!documents.TryGetValue(r.file, out r.document))
                {
                    r.document = new XmlDocument();
                    r.document.Load(r.file);
                    documents[r.file] = r.document;
                    stamps[r.file] = File.GetLastWriteTimeUtc(r.file);
                }
                foreach (XmlElement h in r.document.DocumentElement.SelectNodes("host"))
                {
                    string name = h.GetAttribute("name");
                    if (string.Equals(name, server, StringComparison.OrdinalIgnoreCase) || (r.Local && name == "."))
                        host = h;
                }
            }
            if (host == null && !r.Local)
                throw new COMException("The RPC server is unavailable. (Exception from HRESULT: 0x800706BA)", unchecked((int)0x800706BA));
            r.hostElement = host;
            r.CheckCredentials(options);
            if (host != null)
                foreach (XmlElement n in host.SelectNodes("namespace"))
                    r.Load(n);
            if (r.Local)
            {
                r.AddProcesses();
                Storage.Add(r);
            }
            Providers.Add(r);
            Providers.AddCreate(r, host);
            return r;
        }

        private void Load(XmlElement n)
        {
            var ns = new WmiNamespace { Name = n.GetAttribute("name"), Repository = this, Element = n };
            Namespaces[ns.Name] = ns;
            foreach (XmlElement c in n.SelectNodes("class"))
            {
                var wc = new WmiClass { Name = c.GetAttribute("name"), Namespace = ns };
                wc.Keys.AddRange(c.GetAttribute("key").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(k => k.Trim()));
                foreach (XmlElement p in c.SelectNodes("property"))
                    wc.Types[p.GetAttribute("name")] = p.GetAttribute("type");
                foreach (XmlElement m in c.SelectNodes("method"))
                    wc.Methods[m.GetAttribute("name")] = m;
                ns.Classes[wc.Name] = wc;
            }
            foreach (XmlElement e in n.ChildNodes.OfType<XmlElement>().Where(e => e.Name != "class"))
            {
                var i = new WmiInstance { Class = ns.GetClass(e.Name), Element = e };
                foreach (XmlAttribute a in e.Attributes)
                    i.Values[a.Name] = Convert(a.Value, i.Class.TypeOf(a.Name));
                foreach (var g in e.ChildNodes.OfType<XmlElement>().GroupBy(x => x.Name))
                    i.Values[g.Key] = Convert(g.Select(x => x.InnerText).ToArray(), i.Class.TypeOf(g.Key));
                ns.Instances.Add(i);
            }
        }

        private void AddProcesses()
        {
            WmiNamespace ns;
            if (!Namespaces.TryGetValue(@"root\cimv2", out ns))
                Namespaces[@"root\cimv2"] = ns = new WmiNamespace { Name = @"root\cimv2", Repository = this };
            if (ns.Classes.ContainsKey("Win32_Process"))
                return;
            var c = new WmiClass { Name = "Win32_Process", Namespace = ns };
            c.Keys.Add("Handle");
            c.Types["ProcessId"] = c.Types["ParentProcessId"] = "uint32";
            c.Provider = () => ReadProcesses(c);
            ns.Classes[c.Name] = c;
        }

        private static IEnumerable<WmiInstance> ReadProcesses(WmiClass c)
        {
            var list = new List<WmiInstance>();
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                uint pid;
                if (!uint.TryParse(Path.GetFileName(dir), out pid))
                    continue;
                try
                {
                    string stat = File.ReadAllText(dir + "/stat");
                    int open = stat.IndexOf('('), close = stat.LastIndexOf(')');
                    string[] rest = stat.Substring(close + 2).Split(' ');
                    var i = new WmiInstance { Class = c };
                    i.Values["Handle"] = pid.ToString();
                    i.Values["ProcessId"] = pid;
                    i.Values["ParentProcessId"] = uint.Parse(rest[1]);
                    i.Values["Name"] = stat.Substring(open + 1, close - open - 1);
                    i.Values["CommandLine"] = File.ReadAllText(dir + "/cmdline").Replace('\0', ' ').TrimEnd();
                    list.Add(i);
                }
                catch (IOException)
                {
                }
            }
            return list;
        }

        internal WmiNamespace GetNamespace(string name)
        {
            WmiNamespace ns;
            if (!Namespaces.TryGetValue(name, out ns))
                throw new ManagementException(ManagementStatus.InvalidNamespace, "Invalid namespace " + name);
            return ns;
        }

        internal void Save()
        {
            if (document != null)
            {
                lock (opened)
                {
                    document.Save(file);
                    stamps[file] = File.GetLastWriteTimeUtc(file);
                }
            }
        }

        internal static object Convert(object value, string type)
        {
            if (value == null || type == "" || type == "string" || type == "ref" || type == "datetime")
                return value == null || value is Array ? value : value.ToString();
            if (type.EndsWith("[]"))
            {
                string element = type.Substring(0, type.Length - 2);
                object[] items = ((Array)value).Cast<object>().Select(v => Convert(v, element)).ToArray();
                Array a = Array.CreateInstance(ClrType(element), items.Length);
                Array.Copy(items, a, items.Length);
                return a;
            }
            if (type == "boolean" && value is string)
                return bool.Parse((string)value);
            return System.Convert.ChangeType(value, ClrType(type), CultureInfo.InvariantCulture);
        }

        private static Type ClrType(string type)
        {
            switch (type)
            {
                case "boolean": return typeof(bool);
                case "uint8": return typeof(byte);
                case "sint8": return typeof(sbyte);
                case "uint16": return typeof(ushort);
                case "sint16": return typeof(short);
                case "uint32": return typeof(uint);
                case "sint32": return typeof(int);
                case "uint64": return typeof(ulong);
                case "sint64": return typeof(long);
                case "real32": return typeof(float);
                case "real64": return typeof(double);
                default: return typeof(string);
            }
        }

        internal static string CimType(object value)
        {
            Type t = value is Array ? value.GetType().GetElementType() : value == null ? typeof(string) : value.GetType();
            foreach (string name in new[] { "boolean", "uint8", "sint8", "uint16", "sint16", "uint32", "sint32", "uint64", "sint64", "real32", "real64" })
                if (ClrType(name) == t)
                    return name;
            return "string";
        }

        internal static string Format(object value)
        {
            return System.Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        internal static string Quote(object value)
        {
            if (value != null && !(value is string) && !(value is bool))
                return Format(value);
            return "\"" + Format(value).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        // "\\server\ns:Class.K1="v",K2=3" and "Class.K1="v"" compare equal when class and keys match, case aside;
        // with one key, "Class.K='v'" and "Class='v'" do too.
        internal static string NormalPath(string path)
        {
            string rel = new ManagementPath(path).RelativePath;
            int start = rel.IndexOfAny(new[] { '.', '=' });
            if (start < 0 || rel.EndsWith("=@"))
                return rel.ToLowerInvariant();
            var keys = new List<string>();
            var sb = new StringBuilder();
            char quote = '\0';
            for (int i = start + 1; i <= rel.Length; i++)
            {
                char ch = i < rel.Length ? rel[i] : ',';
                if (quote != '\0' && ch == '\\' && i + 1 < rel.Length)
                    sb.Append(rel[++i]);
                else if (quote == '\0' && (ch == '"' || ch == '\''))
                    quote = ch;
                else if (ch == quote)
                    quote = '\0';
                else if (ch == ',' && quote == '\0')
                {
                    keys.Add(sb.ToString());
                    sb.Clear();
                }
                else
                    sb.Append(ch);
            }
            keys.Sort(StringComparer.OrdinalIgnoreCase);
            if (keys.Count == 1 && rel[start] == '.')
                keys[0] = keys[0].Substring(keys[0].IndexOf('=') + 1);
            return (rel.Substring(0, start) + "=" + string.Join(",", keys)).ToLowerInvariant();
        }
    }
}

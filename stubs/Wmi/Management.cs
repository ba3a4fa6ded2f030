// Stand-in for WMI: the System.Management types that the parts call, answered from the repository of Repository.cs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;

namespace System.Management
{
    public enum ManagementStatus
    {
        NoError = 0,
        Failed = unchecked((int)0x80041001),
        NotFound = unchecked((int)0x80041002),
        AccessDenied = unchecked((int)0x80041003),
        InvalidNamespace = unchecked((int)0x8004100E),
        InvalidClass = unchecked((int)0x80041010),
        InvalidQuery = unchecked((int)0x80041017),
        InvalidMethod = unchecked((int)0x8004102E),
    }

    public enum TextFormat
    {
        Mof = 0,
        CimDtd20 = 1,
        WmiDtd20 = 2,
    }

    public enum AuthenticationLevel
    {
        Default = 0, None = 1, Connect = 2, Call = 3, Packet = 4, PacketIntegrity = 5, PacketPrivacy = 6, Unchanged = -1,
    }

    public class ManagementException : SystemException
    {
        private readonly ManagementStatus errorCode;

        internal ManagementException(ManagementStatus errorCode, string message) : base(message)
        {
            this.errorCode = errorCode;
            HResult = (int)errorCode;
        }

        public ManagementException(string message) : this(ManagementStatus.Failed, message)
        {
        }

        public ManagementStatus ErrorCode { get { return errorCode; } }
    }

    public class ConnectionOptions
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public SecureString SecurePassword { get; set; }
        public string Authority { get; set; }
        public AuthenticationLevel Authentication { get; set; }
        public bool EnablePrivileges { get; set; }
        public TimeSpan Timeout { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    public class ObjectGetOptions
    {
    }

    public class InvokeMethodOptions
    {
    }

    public class EnumerationOptions
    {
        public bool ReturnImmediately { get; set; }
        public bool Rewindable { get; set; }
        public TimeSpan Timeout { get; set; }
    }

    // WMI datetimes are DMTF strings: yyyymmddHHMMSS.mmmmmmsUUU (microseconds, then the offset from UTC in minutes);
    // a field of asterisks is not given.
    public static class ManagementDateTimeConverter
    {
        public static DateTime ToDateTime(string dmtfDate)
        {
            if (dmtfDate == null || dmtfDate.Length != 25 || dmtfDate[14] != '.' || (dmtfDate[21] != '+' && dmtfDate[21] != '-'))
                throw new ArgumentOutOfRangeException("dmtfDate");
            Func<int, int, int, int> field = (start, length, none) => dmtfDate.Substring(start, length).Trim('*') == ""
                ? none : int.Parse(dmtfDate.Substring(start, length), Globalization.NumberStyles.None, Globalization.CultureInfo.InvariantCulture);
            var time = new DateTime(field(0, 4, 1), field(4, 2, 1), field(6, 2, 1), field(8, 2, 0), field(10, 2, 0), field(12, 2, 0)).AddTicks(field(15, 6, 0) * 10L);
            if (dmtfDate.Substring(22, 3) == "***")
                return time;
            return new DateTimeOffset(time, TimeSpan.FromMinutes((dmtfDate[21] == '-' ? -1 : 1) * field(22, 3, 0))).LocalDateTime;
        }
    }

    public class ManagementPath
    {
        public ManagementPath()
        {
            Path = "";
        }

        public ManagementPath(string path)
        {
            Path = path ?? "";
        }

        public string Path { get; set; }

        public string Server
        {
            get { return Path.StartsWith(@"\\") || Path.StartsWith("//") ? Path.Substring(2).Split('\\', '/')[0] : ""; }
        }

        public string NamespacePath
        {
            get
            {
                int colon = Separator(Local);
                return (colon >= 0 ? Local.Substring(0, colon) : IsNamespace() ? Local : "").Replace('/', '\\');
            }
        }

        public string RelativePath
        {
            get
            {
                int colon = Separator(Local);
                return colon >= 0 ? Local.Substring(colon + 1) : IsNamespace() ? "" : Local;
            }
        }

        private string Local
        {
            get { return Server != "" ? Path.Substring(2 + Server.Length).TrimStart('\\', '/') : Path; }
        }

        public string ClassName
        {
            get { return RelativePath.Split('.', '=')[0]; }
        }

        // The namespace ends at the first colon that comes before any key ('.', '=', '"').
        private static int Separator(string p)
        {
            int colon = p.IndexOf(':');
            return colon >= 0 && p.IndexOfAny(new[] { '.', '=', '"' }, 0, colon) < 0 ? colon : -1;
        }

        private bool IsNamespace()
        {
            return Server != "" || Path.StartsWith("root", StringComparison.OrdinalIgnoreCase);
        }

        public override string ToString()
        {
            return Path;
        }
    }

    public class ManagementScope
    {
        private WmiNamespace ns;

        public ManagementScope() : this(@"\\.\root\cimv2")
        {
        }

        public ManagementScope(string path) : this(path, new ConnectionOptions())
        {
        }

        public ManagementScope(string path, ConnectionOptions options) : this(new ManagementPath(path), options)
        {
        }

        public ManagementScope(ManagementPath path, ConnectionOptions options)
        {
            Path = path;
            Options = options ?? new ConnectionOptions();
        }

        public ManagementPath Path { get; set; }
        public ConnectionOptions Options { get; set; }

        public bool IsConnected { get { return ns != null; } }

        public void Connect()
        {
            string server = Path.Server == "" ? "." : Path.Server;
            string name = Path.NamespacePath == "" ? @"root\cimv2" : Path.NamespacePath;
            ns = Repository.Open(server, Options).GetNamespace(name);
        }

        internal WmiNamespace Namespace
        {
            get
            {
                if (ns == null)
                    Connect();
                return ns;
            }
        }
    }

    public class ObjectQuery
    {
        public ObjectQuery()
        {
        }

        public ObjectQuery(string query)
        {
            QueryString = query;
        }

        public virtual string QueryString { get; set; }
        public virtual string QueryLanguage { get { return "WQL"; } set { } }
    }

    public class WqlObjectQuery : ObjectQuery
    {
        public WqlObjectQuery()
        {
        }

        public WqlObjectQuery(string query) : base(query)
        {
        }
    }

    public class SelectQuery : WqlObjectQuery
    {
        public SelectQuery()
        {
        }

        // A plain class name stands for "SELECT * FROM" that class.
        public SelectQuery(string queryOrClassName)
            : base(queryOrClassName.TrimStart().StartsWith("SELECT", StringComparison.OrdinalIgnoreCase) ? queryOrClassName : "SELECT * FROM " + queryOrClassName)
        {
        }

        public SelectQuery(string className, string condition)
            : base("SELECT * FROM " + className + (string.IsNullOrEmpty(condition) ? "" : " WHERE " + condition))
        {
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        public ManagementObjectSearcher()
        {
        }

        public ManagementObjectSearcher(string queryString) : this(new ManagementScope(), new ObjectQuery(queryString))
        {
        }

        public ManagementObjectSearcher(ObjectQuery query) : this(new ManagementScope(), query)
        {
        }

        public ManagementObjectSearcher(string scope, string queryString) : this(new ManagementScope(scope), new ObjectQuery(queryString))
        {
        }

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query) : this(scope, query, null)
        {
        }

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query, EnumerationOptions options)
        {
            Scope = scope;
            Query = query;
            Options = options;
        }

        public ManagementScope Scope { get; set; }
        public ObjectQuery Query { get; set; }
        public EnumerationOptions Options { get; set; }

        public ManagementObjectCollection Get()
        {
            return new ManagementObjectCollection(Wql.Run(Scope ?? new ManagementScope(), Query.QueryString));
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : ICollection, IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> items;

        internal ManagementObjectCollection(List<ManagementObject> items)
        {
            this.items = items;
        }

        public int Count { get { return items.Count; } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return this; } }

        public void CopyTo(Array array, int index)
        {
            ((ICollection)items).CopyTo(array, index);
        }

        public ManagementObjectEnumerator GetEnumerator()
        {
            return new ManagementObjectEnumerator(items);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
        }

        public class ManagementObjectEnumerator : IEnumerator, IDisposable
        {
            private readonly List<ManagementObject> items;
            private int index = -1;

            internal ManagementObjectEnumerator(List<ManagementObject> items)
            {
                this.items = items;
            }

            public ManagementBaseObject Current { get { return items[index]; } }
            object IEnumerator.Current { get { return Current; } }

            public bool MoveNext()
            {
                return ++index < items.Count;
            }

            public void Reset()
            {
                index = -1;
            }

            public void Dispose()
            {
            }
        }
    }

    public class PropertyData
    {
        private readonly ManagementBaseObject owner;

        internal PropertyData(ManagementBaseObject owner, string name)
        {
            this.owner = owner;
            Name = name;
        }

        public string Name { get; private set; }
        public object Value { get { return owner[Name]; } set { owner[Name] = value; } }
        public CimType Type { get { return Providers.TypeOf(owner, Name); } }
        public bool IsArray { get { return Value is Array; } }
    }

    public class PropertyDataCollection : IEnumerable<PropertyData>
    {
        private readonly ManagementBaseObject owner;

        internal PropertyDataCollection(ManagementBaseObject owner)
        {
            this.owner = owner;
        }

        public int Count { get { return owner.Names().Count(); } }

        public PropertyData this[string propertyName] { get { return new PropertyData(owner, propertyName); } }

        public IEnumerator<PropertyData> GetEnumerator()
        {
            return owner.Names().Select(n => new PropertyData(owner, n)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class ManagementBaseObject : IDisposable
    {
        // A parameter object (in or out) holds its own values; an instance reads and writes the repository.
        internal Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        internal WmiInstance instance;
        internal List<string> selected;
        internal string className = "__PARAMETERS";

        internal IEnumerable<string> Names()
        {
            if (instance == null)
                return values.Keys.ToList();
            return instance.Values.Keys.Concat(instance.Class.Types.Keys).Distinct(StringComparer.OrdinalIgnoreCase)
                .Where(n => selected == null || selected.Contains(n, StringComparer.OrdinalIgnoreCase)).ToList();
        }

        public object this[string propertyName]
        {
            get { return GetPropertyValue(propertyName); }
            set { SetPropertyValue(propertyName, value); }
        }

        public PropertyDataCollection Properties { get { return new PropertyDataCollection(this); } }

        public object GetPropertyValue(string propertyName)
        {
            object v;
            if (instance == null)
                return values.TryGetValue(propertyName, out v) ? v : null;
            switch (propertyName.ToUpperInvariant())
            {
                case "__CLASS": return instance.Class.Name;
                case "__RELPATH": return instance.RelativePath;
                case "__NAMESPACE": return instance.Class.Namespace.Name;
                case "__SERVER": return instance.Class.Namespace.Repository.Server;
                case "__PATH": return FullPath;
            }
            if (selected != null && !selected.Contains(propertyName, StringComparer.OrdinalIgnoreCase))
                throw new ManagementException(ManagementStatus.NotFound, "Not found");
            return instance.Values.TryGetValue(propertyName, out v) ? v : null;
        }

        public void SetPropertyValue(string propertyName, object propertyValue)
        {
            if (instance == null)
                values[propertyName] = propertyValue;
            else
                instance.Set(propertyName, propertyValue);
        }

        internal string FullPath
        {
            get { return @"\\" + instance.Class.Namespace.Repository.Server + @"\" + instance.Class.Namespace.Name + ":" + instance.RelativePath; }
        }

        public string GetText(TextFormat format)
        {
            var sb = new StringBuilder("<INSTANCE CLASSNAME=\"" + (instance != null ? instance.Class.Name : className) + "\">");
            foreach (string name in Names())
            {
                object v = this[name];
                string type = instance != null && instance.Class.Types.ContainsKey(name) ? instance.Class.Types[name].TrimEnd('[', ']') : Repository.CimType(v);
                string tag = v is Array ? "PROPERTY.ARRAY" : "PROPERTY";
                sb.Append("<" + tag + " NAME=\"" + name + "\" TYPE=\"" + type + "\">");
                if (v is Array)
                    sb.Append("<VALUE.ARRAY>" + string.Concat(((Array)v).Cast<object>().Select(x => "<VALUE>" + Escape(x) + "</VALUE>")) + "</VALUE.ARRAY>");
                else if (v != null)
                    sb.Append("<VALUE>" + Escape(v) + "</VALUE>");
                sb.Append("</" + tag + ">");
            }
            return sb.Append("</INSTANCE>").ToString();
        }

        private static string Escape(object v)
        {
            return Security.SecurityElement.Escape(Repository.Format(v));
        }

        public virtual void Dispose()
        {
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        public ManagementObject()
        {
        }

        public ManagementObject(string path) : this(new ManagementScope(new ManagementPath(path).Server == "" ? @"\\.\" + new ManagementPath(path).NamespacePath : path, null), new ManagementPath(path), null)
        {
        }

        public ManagementObject(ManagementScope scope, ManagementPath path, ObjectGetOptions options)
        {
            Scope = scope;
            Path = path;
        }

        internal ManagementObject(ManagementScope scope, WmiInstance instance, List<string> selected)
        {
            Scope = scope;
            this.instance = instance;
            this.selected = selected;
            Path = new ManagementPath(FullPath);
        }

        public ManagementScope Scope { get; set; }
        public ManagementPath Path { get; set; }

        public void Get()
        {
            WmiNamespace ns = Path.NamespacePath == "" ? Scope.Namespace : Scope.Namespace.Repository.GetNamespace(Path.NamespacePath);
            instance = ns.Find(Path.Path);
            if (instance == null)
                throw new ManagementException(ManagementStatus.NotFound, "Not found");
        }

        private WmiInstance Instance
        {
            get
            {
                if (instance == null)
                    Get();
                return instance;
            }
        }

        // The class whose methods this object calls, and the instance they act on (none for a class object).
        internal virtual WmiClass MethodClass { get { return Instance.Class; } }
        internal virtual WmiInstance MethodTarget { get { return Instance; } }

        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            Method(methodName);
            return new ManagementBaseObject();
        }

        private XmlMethod Method(string methodName)
        {
            System.Xml.XmlElement m;
            if (!MethodClass.Methods.TryGetValue(methodName, out m))
                throw new ManagementException(ManagementStatus.InvalidMethod, "Invalid method " + methodName);
            return new XmlMethod(m);
        }

        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
        {
            return Method(methodName).Invoke(Scope, MethodClass, MethodTarget, inParameters ?? new ManagementBaseObject());
        }

        // The method's ReturnValue; arguments are taken by the method's parameter order, which this stand-in does not know.
        public object InvokeMethod(string methodName, object[] args)
        {
            return InvokeMethod(methodName, null, null)["ReturnValue"];
        }

        public ManagementObjectCollection GetRelated(string relatedClass)
        {
            return GetRelated(relatedClass, null, null, null, null, null, false, null);
        }

        public ManagementObjectCollection GetRelated(string relatedClass, string relationshipClass, string relationshipQualifier, string relatedQualifier,
            string relatedRole, string thisRole, bool classDefinitionsOnly, EnumerationOptions options)
        {
            return new ManagementObjectCollection(Related(Scope, Instance, relatedClass, relationshipClass));
        }

        // The objects that instances of association classes (those with "ref" properties) join to this one.
        internal static List<ManagementObject> Related(ManagementScope scope, WmiInstance instance, string relatedClass, string relationshipClass)
        {
            WmiNamespace ns = instance.Class.Namespace;
            string self = Repository.NormalPath(instance.RelativePath);
            var related = new List<ManagementObject>();
            foreach (WmiInstance association in ns.Instances.Where(i => i.Class.Types.ContainsValue("ref")))
            {
                if (relationshipClass != null && !string.Equals(association.Class.Name, relationshipClass, StringComparison.OrdinalIgnoreCase))
                    continue;
                var refs = association.Class.Types.Where(t => t.Value == "ref").Select(t => association.Values.ContainsKey(t.Key) ? (string)association.Values[t.Key] : null).ToList();
                if (!refs.Any(r => r != null && Repository.NormalPath(r) == self))
                    continue;
                foreach (string r in refs.Where(r => r != null && Repository.NormalPath(r) != self))
                {
                    WmiInstance other = ns.Find(r);
                    if (other != null && (relatedClass == null || string.Equals(other.Class.Name, relatedClass, StringComparison.OrdinalIgnoreCase)))
                        related.Add(new ManagementObject(scope, other, null));
                }
            }
            return related;
        }

        public void Delete()
        {
            WmiInstance i = Instance;
            i.Class.Namespace.Instances.Remove(i);
            if (i.Element != null)
                i.Element.ParentNode.RemoveChild(i.Element);
            HyperV.Deleted(i);
            i.Class.Namespace.Repository.Save();
        }
    }

    public class ManagementClass : ManagementObject
    {
        public ManagementClass(string path) : this(new ManagementScope(new ManagementPath(path).Server == "" ? @"\\.\" + new ManagementPath(path).NamespacePath : path, null), new ManagementPath(path), null)
        {
        }

        public ManagementClass(ManagementScope scope, ManagementPath path, ObjectGetOptions options) : base(scope, path, options)
        {
        }

        internal override WmiClass MethodClass
        {
            get { return (Path.NamespacePath == "" ? Scope.Namespace : Scope.Namespace.Repository.GetNamespace(Path.NamespacePath)).GetClass(Path.ClassName); }
        }

        internal override WmiInstance MethodTarget { get { return null; } }

        // A new instance of the class that holds its values until it is handed to a method (embedded instance).
        public ManagementObject CreateInstance()
        {
            return new ManagementObject { className = Path.ClassName };
        }

        public ManagementObjectCollection GetInstances()
        {
            return new ManagementObjectSearcher(Scope, new SelectQuery(Path.ClassName)).Get();
        }
    }

    // A method of the repository: <set property= param=/> changes this instance, <out name= query=/> answers
    // the first object that the query finds as text, <create exists="n"/> makes an instance of the class from the
    // parameters (answering n when one with its keys is there), job= starts a job object of that class that is done at once.
    internal class XmlMethod
    {
        private readonly System.Xml.XmlElement element;

        internal XmlMethod(System.Xml.XmlElement element)
        {
            this.element = element;
        }

        internal ManagementBaseObject Invoke(ManagementScope scope, WmiClass cls, WmiInstance target, ManagementBaseObject inParams)
        {
            if (element.GetAttribute("handler") == "StdRegProv")
                return Providers.Invoke(element.GetAttribute("name"), inParams);
            if (element.GetAttribute("handler") == "Win32_Process")
                return Providers.Create(element, inParams);
            if (element.HasAttribute("handler"))
                return HyperV.Invoke(element.GetAttribute("handler"), scope, cls, target, inParams);
            var outParams = new ManagementBaseObject();
            outParams["ReturnValue"] = 0u;
            bool changed = false;
            foreach (System.Xml.XmlElement step in element.ChildNodes.OfType<System.Xml.XmlElement>())
            {
                if (step.Name == "set")
                {
                    target.Set(step.GetAttribute("property"), inParams[step.GetAttribute("param")]);
                    changed = true;
                }
                else if (step.Name == "out")
                {
                    string query = System.Text.RegularExpressions.Regex.Replace(step.GetAttribute("query"), @"\{(\w+)\}",
                        m => Repository.Format(inParams[m.Groups[1].Value]).Replace("\\", "\\\\").Replace("'", "\\'"));
                    ManagementObject found = Wql.Run(scope, query).FirstOrDefault();
                    if (found == null)
                    {
                        outParams["ReturnValue"] = 32768u;
                        return outParams;
                    }
                    outParams[step.GetAttribute("name")] = found.GetText(TextFormat.CimDtd20);
                }
                else if (step.Name == "create")
                {
                    var keys = new WmiInstance { Class = cls, Values = inParams.values };
                    if (cls.Namespace.Find(keys.RelativePath) != null)
                    {
                        outParams["ReturnValue"] = uint.Parse(step.GetAttribute("exists"));
                        return outParams;
                    }
                    cls.Namespace.Add(cls, inParams.values);
                    changed = true;
                }
            }
            string job = element.GetAttribute("job");
            if (job != "")
            {
                WmiNamespace ns = cls.Namespace;
                WmiInstance j = ns.Add(ns.GetClass(job), new Dictionary<string, object>
                {
                    { "InstanceID", Guid.NewGuid().ToString().ToUpperInvariant() }, { "JobState", 7 }, { "ErrorCode", 0 }, { "PercentComplete", 100 },
                });
                outParams["Job"] = new ManagementObject(scope, j, null).FullPath;
                outParams["ReturnValue"] = 4096u;
                changed = true;
            }
            if (changed)
                cls.Namespace.Repository.Save();
            return outParams;
        }
    }
}

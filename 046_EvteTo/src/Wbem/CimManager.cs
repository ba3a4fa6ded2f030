using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace Wbem
{
    /// <summary>
    /// A small CIM-XML client (CIM operations over HTTP): intrinsic methods posted to /cimom of a
    /// host's CIM server in the namespace root/cimv2, with basic authentication.
    /// </summary>
    public class CimManager
    {
        public enum EnabledState
        {
            Unknown, Other, Enabled, Disabled, ShuttingDown, NotApplicable, EnabledButOffline, InTest, Deferred, Quiesce, Starting
        }

        public enum HealthState
        {
            Unknown = 0,
            OK = 5,
            DegradedWarning = 10,
            MinorFailure = 15,
            MajorFailure = 20,
            CriticalFailure = 25,
            NonRecoverableError = 30
        }

        public enum FanControlMode
        {
            Unknown, Other, Automatic, Manual
        }

        private const string CimNamespace = "root/cimv2";
        private readonly string _url;
        private readonly string _userName;
        private readonly string _password;
        private int _messageId;

        public CimManager(string server, string userName, string password, int port, bool secure)
        {
            _url = (secure ? "https" : "http") + "://" + server + ":" + port + "/cimom";
            _userName = userName;
            _password = password;
        }

        /// <summary>
        /// A manager for the first of the ports that answers (https first, then http), or null
        /// when none does.
        /// </summary>
        public static CimManager MakeCimManager(string server, string userName, string password, IEnumerable<int> ports)
        {
            foreach (int port in ports)
            {
                foreach (bool secure in new[] { true, false })
                {
                    CimManager manager = new CimManager(server, userName, password, port, secure);
                    try
                    {
                        manager.Call("EnumerateClassNames", "");
                        return manager;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return null;
        }

        public string Url
        {
            get { return _url; }
        }

        /// <summary>
        /// The instances of a class and its subclasses, with all their properties.
        /// </summary>
        public CimInstanceList GetInstances(string className)
        {
            XmlElement result = Call("EnumerateInstances",
                "<IPARAMVALUE NAME=\"ClassName\"><CLASSNAME NAME=\"" + SecurityElement.Escape(className) + "\"/></IPARAMVALUE>"
                + "<IPARAMVALUE NAME=\"DeepInheritance\"><VALUE>TRUE</VALUE></IPARAMVALUE>"
                + "<IPARAMVALUE NAME=\"LocalOnly\"><VALUE>FALSE</VALUE></IPARAMVALUE>");
            CimInstanceList list = new CimInstanceList();
            if (result != null)
            {
                foreach (XmlElement instance in result.SelectNodes("VALUE.NAMEDINSTANCE/INSTANCE"))
                {
                    list.Add(new CimInstance(instance));
                }
            }
            return list;
        }

        /// <summary>
        /// Posts one intrinsic method call and hands back its IRETURNVALUE (null when it returns
        /// nothing); a CIM error or an HTTP failure throws.
        /// </summary>
        private XmlElement Call(string method, string parameters)
        {
            int id = System.Threading.Interlocked.Increment(ref _messageId);
            StringBuilder body = new StringBuilder();
            body.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?><CIM CIMVERSION=\"2.0\" DTDVERSION=\"2.0\">");
            body.Append("<MESSAGE ID=\"").Append(id).Append("\" PROTOCOLVERSION=\"1.0\"><SIMPLEREQ><IMETHODCALL NAME=\"").Append(method).Append("\">");
            body.Append("<LOCALNAMESPACEPATH>");
            foreach (string part in CimNamespace.Split('/'))
            {
                body.Append("<NAMESPACE NAME=\"").Append(part).Append("\"/>");
            }
            body.Append("</LOCALNAMESPACEPATH>").Append(parameters);
            body.Append("</IMETHODCALL></SIMPLEREQ></MESSAGE></CIM>");
            byte[] bytes = Encoding.UTF8.GetBytes(body.ToString());

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_url);
            request.Method = "POST";
            request.ContentType = "application/xml; charset=\"utf-8\"";
            request.Timeout = 30000;
            request.Headers["CIMOperation"] = "MethodCall";
            request.Headers["CIMMethod"] = method;
            request.Headers["CIMObject"] = Uri.EscapeDataString(CimNamespace);
            request.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(_userName + ":" + _password));
            request.ContentLength = bytes.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
            }
            XmlDocument doc = new XmlDocument();
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            {
                doc.Load(stream);
            }
            XmlElement answer = (XmlElement)doc.SelectSingleNode("/CIM/MESSAGE/SIMPLERSP/IMETHODRESPONSE");
            if (answer == null)
            {
                throw new CimException(0, "The CIM server's answer holds no method response.");
            }
            XmlElement error = answer["ERROR"];
            if (error != null)
            {
                throw new CimException(Int32.Parse(error.GetAttribute("CODE")), error.GetAttribute("DESCRIPTION"));
            }
            return answer["IRETURNVALUE"];
        }
    }

    /// <summary>
    /// An error the CIM server answered with (its CIM status code and description).
    /// </summary>
    public class CimException : Exception
    {
        public CimException(int code, string description)
            : base(description + " (CIM status " + code + ")")
        {
            Code = code;
        }

        public int Code { get; private set; }
    }

    public class CimProperty
    {
        public CimProperty(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        /// <summary>
        /// The value as the server wrote it; null when the instance has no value for it.
        /// </summary>
        public string Value { get; private set; }
    }

    /// <summary>
    /// The properties of an instance by name; a name the instance does not carry gives a
    /// property without value.
    /// </summary>
    public class CimPropertyList : IEnumerable<CimProperty>
    {
        private readonly Dictionary<string, CimProperty> _properties = new Dictionary<string, CimProperty>(StringComparer.OrdinalIgnoreCase);

        internal void Add(CimProperty property)
        {
            _properties[property.Name] = property;
        }

        public CimProperty this[string name]
        {
            get
            {
                CimProperty property;
                return _properties.TryGetValue(name, out property) ? property : new CimProperty(name, null);
            }
        }

        public int Count
        {
            get { return _properties.Count; }
        }

        public IEnumerator<CimProperty> GetEnumerator()
        {
            return _properties.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class CimInstance
    {
        private readonly CimPropertyList _properties = new CimPropertyList();

        internal CimInstance(XmlElement instance)
        {
            ClassName = instance.GetAttribute("CLASSNAME");
            foreach (XmlElement property in instance.SelectNodes("PROPERTY|PROPERTY.ARRAY"))
            {
                XmlElement value = property["VALUE"];
                XmlElement array = property["VALUE.ARRAY"];
                string text = value != null ? value.InnerText
                    : array != null ? String.Join(",", ToStrings(array.SelectNodes("VALUE"))) : null;
                _properties.Add(new CimProperty(property.GetAttribute("NAME"), text));
            }
        }

        private static IEnumerable<string> ToStrings(XmlNodeList nodes)
        {
            foreach (XmlNode node in nodes)
            {
                yield return node.InnerText;
            }
        }

        public string ClassName { get; private set; }

        public CimPropertyList Properties
        {
            get { return _properties; }
        }
    }

    public class CimInstanceList : IEnumerable<CimInstance>
    {
        private readonly List<CimInstance> _instances = new List<CimInstance>();

        internal void Add(CimInstance instance)
        {
            _instances.Add(instance);
        }

        public int Count
        {
            get { return _instances.Count; }
        }

        public IEnumerator<CimInstance> GetEnumerator()
        {
            return _instances.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

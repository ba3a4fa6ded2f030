// Stand-in for the management server's other SOAP services (storage policy, storage profile, inventory tags):
// the common part of their endpoints. Requests are read and answers written with the clients' own data classes
// and XmlSerializer, in the service's XML namespace; a failed call answers a SOAP fault with a vim25 fault detail.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using VimSpsApi;

namespace Vim25Server
{
    public class ServiceFault : Exception
    {
        public MethodFault Detail { get; }

        public ServiceFault(string message, MethodFault detail) : base(message)
        {
            Detail = detail;
        }
    }

    public abstract class SoapEndpoint
    {
        private readonly string _ns;
        private readonly Type[] _extraTypes;
        private readonly Dictionary<string, XmlSerializer> _serializers = new Dictionary<string, XmlSerializer>();

        protected SoapEndpoint(string ns, Type service)
        {
            _ns = ns;
            _extraTypes = service.GetCustomAttributes(typeof(XmlIncludeAttribute), true).Cast<XmlIncludeAttribute>().Select(a => a.Type).ToArray();
        }

        public abstract object Invoke(string name, XmlElement op);

        protected static ServiceFault NotFound(ManagedObjectReference obj)
        {
            return new ServiceFault("The object " + (obj == null ? "" : obj.type + ":" + obj.Value) + " has already been deleted or has not been completely created",
                new ManagedObjectNotFound { obj = obj });
        }

        protected static ServiceFault Invalid(string property, string message)
        {
            return new ServiceFault("A specified parameter was not correct: " + property + (message == null ? "" : " (" + message + ")"), new InvalidArgument { invalidProperty = property });
        }

        protected static ServiceFault Exists(string name)
        {
            return new ServiceFault("The specified key, name, or identifier '" + name + "' already exists.", new AlreadyExists { name = name });
        }

        protected string Text(XmlElement op, string name)
        {
            XmlElement e = op[name, _ns];
            return e == null ? null : e.InnerText;
        }

        protected string[] Texts(XmlElement op, string name)
        {
            return op.ChildNodes.OfType<XmlElement>().Where(c => c.LocalName == name).Select(c => c.InnerText).ToArray();
        }

        protected T Arg<T>(XmlElement op, string name)
        {
            return Args<T>(op, name).FirstOrDefault();
        }

        protected T[] Args<T>(XmlElement op, string name)
        {
            XmlSerializer serializer = Serializer(typeof(T), name);
            return op.ChildNodes.OfType<XmlElement>().Where(c => c.LocalName == name)
                .Select(e => (T)serializer.Deserialize(new StringReader(Detached(e).OuterXml))).ToArray();
        }

        private static XmlElement Detached(XmlElement e)
        {
            XmlElement copy = (XmlElement)e.CloneNode(true);
            for (XmlElement parent = e.ParentNode as XmlElement; parent != null; parent = parent.ParentNode as XmlElement)
            {
                foreach (XmlAttribute a in parent.Attributes.Cast<XmlAttribute>().Where(a => a.Prefix == "xmlns" && !copy.HasAttribute(a.Name)))
                {
                    copy.SetAttribute(a.Name, a.Value);
                }
            }
            return copy;
        }

        private XmlSerializer Serializer(Type type, string element)
        {
            XmlSerializer serializer;
            if (!_serializers.TryGetValue(type.FullName + " " + element, out serializer))
            {
                serializer = new XmlSerializer(type, null, _extraTypes, new XmlRootAttribute(element) { Namespace = _ns }, _ns);
                _serializers[type.FullName + " " + element] = serializer;
            }
            return serializer;
        }

        private string Xml(string element, object value)
        {
            StringWriter writer = new StringWriter();
            using (XmlWriter xml = XmlWriter.Create(writer, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                Serializer(value.GetType(), element).Serialize(xml, value);
            }
            return writer.ToString();
        }

        public string Response(string name, object result)
        {
            object[] values = result == null ? new object[0] : result is Array ? ((Array)result).Cast<object>().ToArray() : new[] { result };
            return "<" + name + "Response xmlns=\"" + _ns + "\">" + string.Concat(values.Select(v => Xml("returnval", v))) + "</" + name + "Response>";
        }

        public string Fault(string message, MethodFault detail)
        {
            return "<soapenv:Fault><faultcode>ServerFaultCode</faultcode><faultstring>" + System.Security.SecurityElement.Escape(message)
                + "</faultstring><detail>" + Xml(detail.GetType().Name + "Fault", detail) + "</detail></soapenv:Fault>";
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Linq;

namespace ValteMex.NPM.UCS
{
    /// <summary>An object of the blade-chassis manager: its name and all its attributes.</summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.valtemex.com/2008/NPM")]
    public class ManagedObject
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public Dictionary<string, string> Attributes { get; set; }

        internal static ManagedObject FromXml(XElement element)
        {
            return new ManagedObject
            {
                Name = (string)element.Attribute("name"),
                Attributes = element.Attributes().ToDictionary(a => a.Name.LocalName, a => a.Value)
            };
        }
    }

    /// <summary>The manager answered with an error or with something that is not an answer to the request; Response is what it sent.</summary>
    public class UCSInvalidMessageException : Exception
    {
        public UCSInvalidMessageException(string message, string response) : base(message)
        {
            Response = response;
        }

        public string Response { get; private set; }
    }

    /// <summary>
    /// A session with a blade-chassis manager's XML API: each request is an XML element POSTed to /xmlapi
    /// (&lt;login user password/&gt; gives &lt;login session/&gt;; &lt;query session class [since]/&gt; gives
    /// &lt;objects&gt; of &lt;object name .../&gt;; &lt;logout session/&gt;); an &lt;error code text/&gt; answer is refused.
    /// The session opens with the connection and closes when it is disposed.
    /// </summary>
    public class UcsConnection : IDisposable
    {
        private readonly Uri uri;
        private readonly string session;

        public UcsConnection(string fullIP, string login, string password, bool useSSL)
        {
            uri = new Uri(string.Format("{0}://{1}/xmlapi", useSSL ? "https" : "http", fullIP));
            session = (string)Send(new XElement("login", new XAttribute("user", login ?? string.Empty), new XAttribute("password", password ?? string.Empty)), "login").Attribute("session");
        }

        /// <summary>The objects of a class, those created since a time when it is given.</summary>
        internal IEnumerable<ManagedObject> Query(string objectClass, DateTime? since)
        {
            var request = new XElement("query", new XAttribute("session", session), new XAttribute("class", objectClass));
            if (since.HasValue)
                request.Add(new XAttribute("since", since.Value.ToString("s")));
            return Send(request, "objects").Elements("object").Select(ManagedObject.FromXml).ToList();
        }

        private XElement Send(XElement request, string answer)
        {
            var http = (HttpWebRequest)WebRequest.Create(uri);
            http.Method = "POST";
            http.ContentType = "text/xml";
            var body = Encoding.UTF8.GetBytes(request.ToString(SaveOptions.DisableFormatting));
            using (var stream = http.GetRequestStream())
                stream.Write(body, 0, body.Length);
            string text;
            using (var response = http.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                text = reader.ReadToEnd();
            XElement reply;
            try
            {
                reply = XElement.Parse(text);
            }
            catch (System.Xml.XmlException ex)
            {
                throw new UCSInvalidMessageException("Invalid XML from " + uri + ": " + ex.Message, text);
            }
            if (reply.Name == "error")
                throw new UCSInvalidMessageException(string.Format("{0} refused: {1} {2}", request.Name, (string)reply.Attribute("code"), (string)reply.Attribute("text")), text);
            if (reply.Name != answer)
                throw new UCSInvalidMessageException(string.Format("{0} expected, {1} received", answer, reply.Name), text);
            return reply;
        }

        public void Dispose()
        {
            if (session != null)
                Send(new XElement("logout", new XAttribute("session", session)), "logout");
        }
    }

    /// <summary>The inventory of a blade-chassis system, read through a connection to its manager.</summary>
    public class UcsSystem
    {
        private readonly UcsConnection connection;

        public UcsSystem(UcsConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>Address and port as the manager's URL takes them ("[...]" around an IPv6 address; no port when it is 0).</summary>
        public static string CreateFullIP(string ipAddress, int port)
        {
            IPAddress address;
            var host = IPAddress.TryParse(ipAddress, out address) && address.AddressFamily == AddressFamily.InterNetworkV6 ? "[" + ipAddress + "]" : ipAddress;
            return port > 0 ? host + ":" + port : host;
        }

        public ManagedObject GetManager()
        {
            return connection.Query("manager", null).First();
        }

        public IEnumerable<ManagedObject> GetBlades()
        {
            return connection.Query("blade", null);
        }

        public IEnumerable<ManagedObject> GetChassis()
        {
            return connection.Query("chassis", null);
        }

        public IEnumerable<ManagedObject> GetAllFans()
        {
            return connection.Query("fan", null);
        }

        public IEnumerable<ManagedObject> GetAllPsus()
        {
            return connection.Query("psu", null);
        }

        public IEnumerable<ManagedObject> GetSwitches()
        {
            return connection.Query("switch", null);
        }

        public IEnumerable<ManagedObject> GetEventsFromTime(DateTime time)
        {
            return connection.Query("event", time);
        }

        public IEnumerable<ManagedObject> GetMgmtIf()
        {
            return connection.Query("mgmtIf", null);
        }

        /// <summary>The links between chassis and switches.</summary>
        public IEnumerable<ManagedObject> GetFabricChassisEp()
        {
            return connection.Query("fabricChassisEp", null);
        }
    }
}

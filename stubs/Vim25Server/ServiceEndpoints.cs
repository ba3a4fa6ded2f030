// Stand-in for the management server's other SOAP services beside /sdk: the storage policy service (/pbm...),
// the storage profile service (/sps...) and the inventory tag service (/sdk/dataservice). A call is served only
// in a vim25 session: the session cookie of a vim25 Login, handed in the vcSessionCookie SOAP header or as the
// http cookie. What the calls create stays for later calls while the server runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;
using VimSpsApi;

namespace Vim25Server
{
    public partial class Vim25Server
    {
        private Dictionary<string, SoapEndpoint> _endpoints;

        public SoapEndpoint Endpoint(string path)
        {
            if (_endpoints == null)
            {
                Func<string, bool> exists = id =>
                {
                    try
                    {
                        return _inventory[id] != null;
                    }
                    catch (KeyNotFoundException)
                    {
                        return false;
                    }
                };
                _endpoints = new Dictionary<string, SoapEndpoint>
                {
                    { "/pbm", new PbmEndpoint(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pbm.xml")) },
                    { "/sps", new SpsEndpoint(exists) },
                    { "/sdk/dataservice", new DataserviceEndpoint(exists) }
                };
            }
            return _endpoints.Where(e => path.StartsWith(e.Key, StringComparison.Ordinal)).Select(e => e.Value).FirstOrDefault();
        }

        private bool HandleService(HttpListenerContext context, XmlDocument doc, XmlElement op)
        {
            SoapEndpoint endpoint = Endpoint(context.Request.Url.AbsolutePath);
            if (endpoint == null)
            {
                return false;
            }
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("s", SoapNs);
            XmlNode header = doc.SelectSingleNode("/s:Envelope/s:Header/*[local-name()='vcSessionCookie']", ns);
            Cookie cookie = context.Request.Cookies[CookieName];
            string key = header != null ? header.InnerText : cookie != null ? cookie.Value : null;
            if (key == null || !_sessions.ContainsKey(key))
            {
                Write(context, 500, Envelope(endpoint.Fault("The session is not authenticated.", new SecurityError())));
                return true;
            }
            try
            {
                Write(context, 200, Envelope(endpoint.Response(op.LocalName, endpoint.Invoke(op.LocalName, op))));
            }
            catch (ServiceFault fault)
            {
                Write(context, 500, Envelope(endpoint.Fault(fault.Message, fault.Detail)));
            }
            return true;
        }
    }
}

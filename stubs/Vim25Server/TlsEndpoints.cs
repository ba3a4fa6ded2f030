// Stand-in for the vim25 management server: its TLS endpoints. The inventory's `securePort` is an https endpoint
// whose connections are relayed to the plain /sdk port, and each host's `cimPort` is the host's CIM server: CIM-XML
// (EnumerateInstances, EnumerateClassNames in root/cimv2, basic authentication with the server's account) on the
// host's `cim` instances, one request a connection. The certificate is `tls.pfx` beside the program (setting
// `Certificate`): a self-signed certificate for localhost and 127.0.0.1, whose public part is `tls.pem` (a client
// that checks host names against its trust store reaches the stand-in as localhost).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Xml;

namespace Vim25Server
{
    public partial class Vim25Server
    {
        private readonly List<TcpListener> _tlsListeners = new List<TcpListener>();
        private X509Certificate2 _certificate;

        private void StartTlsEndpoints()
        {
            if (_inventory.SecurePort == 0 && _inventory.CimHosts.Count == 0)
            {
                return;
            }
            _certificate = new X509Certificate2(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["Certificate"] ?? "tls.pfx"), "");
            if (_inventory.SecurePort > 0)
            {
                int plainPort = new Uri(_listener.Prefixes.First()).Port;
                // Requests relayed from https://localhost:<securePort> carry that host name.
                _listener.Prefixes.Add("http://localhost:" + plainPort + "/");
                Listen(_inventory.SecurePort, stream => Relay(stream, plainPort));
            }
            foreach (KeyValuePair<int, string> host in _inventory.CimHosts)
            {
                string hostId = host.Value;
                Listen(host.Key, stream => ServeCim(stream, hostId));
            }
        }

        private void StopTlsEndpoints()
        {
            foreach (TcpListener listener in _tlsListeners)
            {
                listener.Stop();
            }
        }

        private void Listen(int port, Action<Stream> serve)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            _tlsListeners.Add(listener);
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try
                    {
                        client = listener.AcceptTcpClient();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    new Thread(() =>
                    {
                        using (client)
                        using (SslStream ssl = new SslStream(client.GetStream()))
                        {
                            try
                            {
                                ssl.AuthenticateAsServer(_certificate, false, SslProtocols.Tls12, false);
                                serve(ssl);
                            }
                            catch (Exception e)
                            {
                                Console.Error.WriteLine("TLS endpoint " + port + ": " + e.Message);
                            }
                        }
                    }) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        private static void Relay(Stream ssl, int plainPort)
        {
            using (TcpClient plain = new TcpClient("127.0.0.1", plainPort))
            {
                NetworkStream stream = plain.GetStream();
                Thread back = new Thread(() => Copy(stream, ssl)) { IsBackground = true };
                back.Start();
                Copy(ssl, stream);
                plain.Client.Shutdown(SocketShutdown.Send);
                back.Join();
            }
        }

        private static void Copy(Stream from, Stream to)
        {
            byte[] buffer = new byte[16384];
            try
            {
                int n;
                while ((n = from.Read(buffer, 0, buffer.Length)) > 0)
                {
                    to.Write(buffer, 0, n);
                    to.Flush();
                }
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// One CIM-XML request: headers, body (Content-Length), the answer, then the connection closes.
        /// </summary>
        private void ServeCim(Stream stream, string hostId)
        {
            Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string line = ReadLine(stream);
            while (!string.IsNullOrEmpty(line = ReadLine(stream)))
            {
                int colon = line.IndexOf(':');
                headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            if (headers.ContainsKey("Expect"))
            {
                WriteHttp(stream, "100 Continue", null, false);
            }
            byte[] body = new byte[headers.ContainsKey("Content-Length") ? int.Parse(headers["Content-Length"]) : 0];
            for (int read = 0, n; read < body.Length && (n = stream.Read(body, read, body.Length - read)) > 0; read += n)
            {
            }
            string account = headers.ContainsKey("Authorization") && headers["Authorization"].StartsWith("Basic ")
                ? Encoding.UTF8.GetString(Convert.FromBase64String(headers["Authorization"].Substring(6))) : null;
            if (account != _userName + ":" + _password)
            {
                WriteHttp(stream, "401 Unauthorized", "", true);
                return;
            }
            XmlDocument request = new XmlDocument();
            request.LoadXml(Encoding.UTF8.GetString(body));
            XmlElement call = (XmlElement)request.SelectSingleNode("/CIM/MESSAGE/SIMPLEREQ/IMETHODCALL");
            string method = call.GetAttribute("NAME");
            lock (_lock)
            {
                Actions.Add("CIM " + hostId + " " + method);
            }
            List<XmlElement> instances = _inventory.CimInstances(hostId);
            StringBuilder answer = new StringBuilder();
            if (method == "EnumerateClassNames")
            {
                answer.Append("<IRETURNVALUE>");
                foreach (string name in instances.Select(i => i.GetAttribute("class")).Distinct())
                {
                    answer.Append("<CLASSNAME NAME=\"").Append(SecurityElement(name)).Append("\"/>");
                }
                answer.Append("</IRETURNVALUE>");
            }
            else if (method == "EnumerateInstances")
            {
                XmlElement className = (XmlElement)call.SelectSingleNode("IPARAMVALUE[@NAME='ClassName']/CLASSNAME");
                string name = className.GetAttribute("NAME");
                List<XmlElement> found = instances.Where(i => string.Equals(i.GetAttribute("class"), name, StringComparison.OrdinalIgnoreCase)).ToList();
                if (found.Count == 0)
                {
                    answer.Append("<ERROR CODE=\"5\" DESCRIPTION=\"CIM_ERR_INVALID_CLASS: ").Append(SecurityElement(name)).Append("\"/>");
                }
                else
                {
                    answer.Append("<IRETURNVALUE>");
                    foreach (XmlElement instance in found)
                    {
                        string cls = SecurityElement(instance.GetAttribute("class"));
                        answer.Append("<VALUE.NAMEDINSTANCE><INSTANCENAME CLASSNAME=\"").Append(cls).Append("\"><KEYBINDING NAME=\"DeviceID\"><KEYVALUE VALUETYPE=\"string\">")
                            .Append(SecurityElement(instance.GetAttribute("DeviceID"))).Append("</KEYVALUE></KEYBINDING></INSTANCENAME>");
                        answer.Append("<INSTANCE CLASSNAME=\"").Append(cls).Append("\">");
                        foreach (XmlAttribute property in instance.Attributes.Cast<XmlAttribute>().Where(a => a.Name != "class"))
                        {
                            answer.Append("<PROPERTY NAME=\"").Append(property.Name).Append("\" TYPE=\"string\"><VALUE>").Append(SecurityElement(property.Value)).Append("</VALUE></PROPERTY>");
                        }
                        answer.Append("</INSTANCE></VALUE.NAMEDINSTANCE>");
                    }
                    answer.Append("</IRETURNVALUE>");
                }
            }
            else
            {
                answer.Append("<ERROR CODE=\"7\" DESCRIPTION=\"CIM_ERR_NOT_SUPPORTED: ").Append(SecurityElement(method)).Append("\"/>");
            }
            XmlElement message = (XmlElement)request.SelectSingleNode("/CIM/MESSAGE");
            WriteHttp(stream, "200 OK", "<?xml version=\"1.0\" encoding=\"utf-8\"?><CIM CIMVERSION=\"2.0\" DTDVERSION=\"2.0\"><MESSAGE ID=\"" + message.GetAttribute("ID")
                + "\" PROTOCOLVERSION=\"1.0\"><SIMPLERSP><IMETHODRESPONSE NAME=\"" + method + "\">" + answer + "</IMETHODRESPONSE></SIMPLERSP></MESSAGE></CIM>", true);
        }

        private static string ReadLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            int c;
            while ((c = stream.ReadByte()) >= 0 && c != '\n')
            {
                if (c != '\r')
                {
                    line.Append((char)c);
                }
            }
            return line.ToString();
        }

        private static void WriteHttp(Stream stream, string status, string body, bool close)
        {
            byte[] content = Encoding.UTF8.GetBytes(body ?? "");
            StringBuilder head = new StringBuilder("HTTP/1.1 " + status + "\r\n");
            if (body != null)
            {
                head.Append("Content-Type: application/xml; charset=\"utf-8\"\r\nCIMOperation: MethodResponse\r\n");
                head.Append("Content-Length: " + content.Length + "\r\n");
            }
            if (status.StartsWith("401"))
            {
                head.Append("WWW-Authenticate: Basic realm=\"cimom\"\r\n");
            }
            if (close)
            {
                head.Append("Connection: close\r\n");
            }
            byte[] bytes = Encoding.ASCII.GetBytes(head.Append("\r\n").ToString());
            stream.Write(bytes, 0, bytes.Length);
            stream.Write(content, 0, content.Length);
            stream.Flush();
        }
    }
}

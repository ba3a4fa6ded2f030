// Stand-in for the drive-style file services that the cloud storage library's drive components
// (Box, Dropbox, GoogleDrive, OneDrive, SharePoint, ShareFile) call, for their OAuth sign-in server
// and for an HTTP proxy in front of them: one HTTP/1.1 server on 127.0.0.1. It answers requests
// sent to it directly and requests sent to it as a proxy (absolute URLs, and CONNECT tunnels whose
// TLS it ends itself with the certificate it is given); as a proxy it may ask for an NTLM sign-in.
// Requests go to one route family per service by the form of their path; each family keeps real
// folders and files (Items.cs) and takes only tokens that the sign-in server (SignIn.cs) issued.
namespace DriveServer
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Net.Security;
    using System.Net.Sockets;
    using System.Security.Authentication;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;
    using System.Threading;

    public class DriveServer
    {
        private readonly object sync = new object();
        private readonly List<IFamily> families = new List<IFamily>();
        private TcpListener listener;
        private string proxyUser;
        private string proxyPassword;

        public DriveServer(string clientId, string clientSecret)
        {
            this.SignIn = new SignIn(clientId, clientSecret);
            this.families.Add(this.SignIn);
            this.families.Add(new FolderIdFamily(this.SignIn));
            this.families.Add(new PathFamily(this.SignIn));
            this.families.Add(new DriveFilesFamily(this.SignIn));
            this.families.Add(new GraphFamily(this.SignIn));
            this.families.Add(new ShareItemsFamily(this.SignIn));
        }

        /// <summary>The sign-in server: its token lifetime may be changed.</summary>
        public SignIn SignIn { get; private set; }

        /// <summary>The certificate tunnelled TLS is answered with; without one a CONNECT is refused.</summary>
        public X509Certificate2 Certificate { get; set; }

        /// <summary>The user that last signed in to the proxy with NTLM.</summary>
        public string ProxyLogin { get; private set; }

        /// <summary>Proxy requests (absolute URLs and CONNECT) must then sign in with NTLM as this user.</summary>
        public void RequireProxyLogin(string user, string password)
        {
            this.proxyUser = user;
            this.proxyPassword = password;
        }

        public void Start(int port)
        {
            this.listener = new TcpListener(IPAddress.Loopback, port);
            this.listener.Start();
            new Thread(this.Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            this.listener.Stop();
        }

        private void Listen()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = this.listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }

                new Thread(() => this.Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    Stream stream = client.GetStream();
                    bool signedIn = this.proxyUser == null;
                    byte[] challenge = null;
                    while (true)
                    {
                        Request request = Request.Read(stream);
                        if (request == null)
                        {
                            return;
                        }

                        if (request.Proxied && !signedIn)
                        {
                            string login = request.Header("Proxy-Authorization");
                            byte[] token = login.StartsWith("NTLM ", StringComparison.OrdinalIgnoreCase) ? Convert.FromBase64String(login.Substring(5).Trim()) : null;
                            string user;
                            if (token != null && token.Length > 8 && token[8] == 1)
                            {
                                challenge = Ntlm.NewChallenge();
                                Write(stream, request, new Response(407).With("Proxy-Authenticate", "NTLM " + Convert.ToBase64String(Ntlm.ChallengeMessage(challenge))));
                                continue;
                            }

                            if (token != null && token.Length > 8 && token[8] == 3 && challenge != null && Ntlm.Verify(token, challenge, this.proxyUser, this.proxyPassword, out user))
                            {
                                signedIn = true;
                                this.ProxyLogin = user;
                            }
                            else
                            {
                                // A failed sign-in ends the connection; none yet asks for one.
                                Write(stream, request, new Response(407).With("Proxy-Authenticate", "NTLM"), challenge == null);
                                if (challenge != null)
                                {
                                    return;
                                }

                                continue;
                            }
                        }

                        if (request.Method == "CONNECT")
                        {
                            if (this.Certificate == null)
                            {
                                Write(stream, request, new Response(502));
                                return;
                            }

                            byte[] established = Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n");
                            stream.Write(established, 0, established.Length);
                            var tls = new SslStream(stream);
                            tls.AuthenticateAsServer(this.Certificate, false, SslProtocols.Tls12, false);
                            stream = tls;
                            continue;
                        }

                        Response response;
                        try
                        {
                            response = this.Dispatch(request);
                        }
                        catch (Exception error)
                        {
                            response = Response.Text(500, error.ToString());
                        }

                        Write(stream, request, response);
                        if (!request.KeepAlive)
                        {
                            return;
                        }
                    }
                }
                catch (IOException)
                {
                }
                catch (AuthenticationException)
                {
                }
            }
        }

        private Response Dispatch(Request request)
        {
            lock (this.sync)
            {
                foreach (IFamily family in this.families)
                {
                    if (family.Claims(request))
                    {
                        return family.Serve(request);
                    }
                }
            }

            return Response.Text(404, "No route for " + request.Method + " " + request.Path);
        }

        private static void Write(Stream stream, Request request, Response response, bool keepAlive = true)
        {
            keepAlive &= request.KeepAlive;
            var head = new StringBuilder();
            head.Append("HTTP/1.1 ").Append(response.Status).Append(' ').Append(Reason(response.Status)).Append("\r\n");
            if (response.Body.Length > 0 || response.Status >= 200 && response.Status != 204 && response.Status != 304)
            {
                head.Append("Content-Length: ").Append(response.Body.Length.ToString(CultureInfo.InvariantCulture)).Append("\r\n");
            }

            if (response.Body.Length > 0)
            {
                head.Append("Content-Type: ").Append(response.ContentType).Append("\r\n");
            }

            foreach (KeyValuePair<string, string> header in response.Headers)
            {
                head.Append(header.Key).Append(": ").Append(header.Value).Append("\r\n");
            }

            head.Append(keepAlive ? "Connection: keep-alive\r\n" : "Connection: close\r\n");
            if (request.Proxied)
            {
                head.Append(keepAlive ? "Proxy-Connection: keep-alive\r\n" : "Proxy-Connection: close\r\n");
            }

            head.Append("\r\n");
            byte[] bytes = Encoding.UTF8.GetBytes(head.ToString());
            stream.Write(bytes, 0, bytes.Length);
            if (request.Method != "HEAD")
            {
                stream.Write(response.Body, 0, response.Body.Length);
            }

            stream.Flush();
        }

        private static string Reason(int status)
        {
            switch (status)
            {
                case 200: return "OK";
                case 201: return "Created";
                case 204: return "No Content";
                case 206: return "Partial Content";
                case 302: return "Found";
                case 400: return "Bad Request";
                case 401: return "Unauthorized";
                case 403: return "Forbidden";
                case 404: return "Not Found";
                case 407: return "Proxy Authentication Required";
                case 409: return "Conflict";
                case 412: return "Precondition Failed";
                default: return status < 400 ? "OK" : "Error";
            }
        }
    }
}

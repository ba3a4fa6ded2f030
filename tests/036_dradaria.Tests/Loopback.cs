using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace dradaria.tunnel.Tests
{
    /// <summary>
    /// Free ports of 127.0.0.1 and an application on one that answers every block it reads with the
    /// same bytes.
    /// </summary>
    internal sealed class Loopback : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

        public Loopback()
        {
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        new Thread(() =>
                        {
                            byte[] buffer = new byte[4096];
                            int read;
                            using (client)
                            {
                                try
                                {
                                    while ((read = client.GetStream().Read(buffer, 0, buffer.Length)) > 0)
                                        client.GetStream().Write(buffer, 0, read);
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }) { IsBackground = true }.Start();
                    }
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true }.Start();
        }

        public int EchoPort
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public static int FreeUdpPort()
        {
            using (UdpClient probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                return ((IPEndPoint)probe.Client.LocalEndPoint).Port;
        }

        /// <summary>Sends the text through the tunnel's client port and reads what comes back.</summary>
        public static string RoundTrip(TcpClient technician, string text, int timeoutMs)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            technician.GetStream().Write(bytes, 0, bytes.Length);
            technician.ReceiveTimeout = timeoutMs;
            StringBuilder answer = new StringBuilder();
            byte[] buffer = new byte[4096];
            while (answer.Length < text.Length)
            {
                int read = technician.GetStream().Read(buffer, 0, buffer.Length);
                if (read <= 0)
                    break;
                answer.Append(Encoding.ASCII.GetString(buffer, 0, read));
            }
            return answer.ToString();
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}

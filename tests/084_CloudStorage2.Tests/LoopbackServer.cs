using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace CloudStorage2.Tests
{
    /// <summary>
    /// An HTTP server on 127.0.0.1 for one connection (TLS when a certificate is given): it reads one
    /// request, answers it with the response it was given and hands the request text on.
    /// </summary>
    internal sealed class LoopbackServer : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

        public readonly Task<string> Request;

        public LoopbackServer(string response, X509Certificate2 certificate = null)
        {
            listener.Start();
            Request = ServeAsync(response, certificate);
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        private async Task<string> ServeAsync(string response, X509Certificate2 certificate)
        {
            using (TcpClient client = await listener.AcceptTcpClientAsync())
            {
                Stream stream = client.GetStream();
                if (certificate != null)
                {
                    SslStream ssl = new SslStream(stream);
                    await ssl.AuthenticateAsServerAsync(certificate, false, SslProtocols.Tls12, false);
                    stream = ssl;
                }
                string request = await ReadRequestAsync(stream);
                byte[] reply = Encoding.GetEncoding(28591).GetBytes(response);
                await stream.WriteAsync(reply, 0, reply.Length);
                await stream.FlushAsync();
                return request;
            }
        }

        // The header up to the blank line and as many body bytes as its Content-Length gives.
        private static async Task<string> ReadRequestAsync(Stream stream)
        {
            MemoryStream data = new MemoryStream();
            byte[] buffer = new byte[4096];
            while (true)
            {
                string text = Encoding.ASCII.GetString(data.ToArray());
                int end = text.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                if (end >= 0)
                {
                    Match length = Regex.Match(text, @"^Content-Length:\s*(\d+)", RegexOptions.Multiline | RegexOptions.IgnoreCase);
                    if (text.Length >= end + 4 + (length.Success ? int.Parse(length.Groups[1].Value) : 0))
                    {
                        return text;
                    }
                }
                int read = await stream.ReadAsync(buffer, 0, buffer.Length);
                if (read == 0)
                {
                    return text;
                }
                data.Write(buffer, 0, read);
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}

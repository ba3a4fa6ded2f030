using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Daldevel.Utils;
using Xunit;

namespace Daldevel.Tests
{
    /// <summary>
    /// The public address pages are reached through a proxy on 127.0.0.1 that this test runs.
    /// </summary>
    public class PublicAddressTests : IDisposable
    {
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        readonly IWebProxy previousProxy = WebRequest.DefaultWebProxy;
        string answer;
        int requests;

        public PublicAddressTests()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/");
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    using (var client = listener.AcceptTcpClient())
                    using (var stream = client.GetStream())
                    {
                        var reader = new StreamReader(stream, Encoding.ASCII);
                        var requestLine = reader.ReadLine();
                        while (!string.IsNullOrEmpty(reader.ReadLine()))
                        {
                        }
                        Interlocked.Increment(ref requests);
                        var response = requestLine.StartsWith("CONNECT")
                            ? "HTTP/1.1 502 Bad Gateway\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"
                            : "HTTP/1.1 200 OK\r\nContent-Length: " + answer.Length + "\r\nConnection: close\r\n\r\n" + answer;
                        var bytes = Encoding.ASCII.GetBytes(response);
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = previousProxy;
            listener.Stop();
        }

        [Fact]
        public void ExternalAddressIsParsedFromThePageOrNull()
        {
            answer = "203.0.113.7";
            Assert.Equal(IPAddress.Parse("203.0.113.7"), SystemUtils.GetExternalIPAddress());

            answer = "<html>busy</html>";
            Assert.Null(SystemUtils.GetExternalIPAddress());
        }

        [Fact]
        public void AFailedPublicAddressLookupIsCachedAsEmpty()
        {
            Assert.Null(NetworkUtils.GetPublicIPAddress(false));

            Assert.Equal(string.Empty, NetworkUtils.GetPublicIPAddress());
            var asked = requests;
            Assert.Equal(string.Empty, NetworkUtils.GetPublicIPAddress());
            Assert.Equal(1, asked);
            Assert.Equal(asked, requests);
        }
    }
}

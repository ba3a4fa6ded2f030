using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace CloudStorage2.Tests
{
    public class HttpSessionTests
    {
        /// <summary>The session as a component uses it, with the component's answer to the server certificate.</summary>
        private sealed class Session : HttpSession
        {
            public string ServerSubject = "";

            public Session() : base(null, new object())
            {
                // The component's Timeout (seconds), so a stalled exchange fails with the session's own error.
                SetBlockingTimeout(20);
            }

            public override void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
            {
                base.FireSSLServerAuthentication(certEncoded, certSubject, certIssuer, status, accept);
                ServerSubject = certSubject;
                accept[0] = true;
            }
        }

        [Fact(Timeout = 60000)]
        public async Task PostSendsTheBodyAndReadsStatusHeadersAndBody()
        {
            using (LoopbackServer server = new LoopbackServer("HTTP/1.1 201 Created\r\nContent-Type: text/plain\r\nX-Id: 42\r\nContent-Length: 6\r\nConnection: close\r\n\r\nstored"))
            {
                Session session = new Session();
                session.SetUrl2("http://127.0.0.1:" + server.Port + "/bucket/key.txt?part=1");
                session.SetBody(Encoding.ASCII.GetBytes("hello world"));

                await session.DrainResponseAsync((int)TransferEngine.HttpAction.Post);

                string request = await server.Request;
                Assert.StartsWith("POST /bucket/key.txt?part=1 HTTP/1.1\r\n", request);
                Assert.Contains("\r\nHost: 127.0.0.1", request);
                Assert.EndsWith("\r\n\r\nhello world", request);
                Assert.Contains("201", session.GetStatusLine());
                Assert.Equal("42", HeaderParser.FindHeader(session.GetHeaders(), "X-Id").GetValue());
                Assert.Equal("stored", Encoding.ASCII.GetString(session.GetOutputBytes()));
            }
        }

        [Fact]
        public async Task ChunkedCompressedBodyIsTheWholeBodyAsGzip()
        {
            // CompressHTTPRequest with UseChunkedEncoding: the session sends what this stream reads.
            byte[] body = Encoding.ASCII.GetBytes(string.Join(",", Enumerable.Range(0, 30000)));
            ContentStream sent = await new ContentCodec().CompressAsync(null, new ByteArrayStream3(body), true);

            Assert.Equal(body, Gunzip(sent.Read, 4096));
        }

        /// <summary>Reads a compressed stream to its end in blocks of the given size and gunzips what it gave.</summary>
        private static byte[] Gunzip(Func<byte[], int, int, int> read, int blockSize)
        {
            MemoryStream gzip = new MemoryStream();
            byte[] buffer = new byte[blockSize];
            int count;
            while ((count = read(buffer, 0, buffer.Length)) > 0)
            {
                gzip.Write(buffer, 0, count);
            }
            gzip.Position = 0;
            MemoryStream plain = new MemoryStream();
            new GZipStream(gzip, CompressionMode.Decompress).CopyTo(plain);
            return plain.ToArray();
        }

        [Fact(Timeout = 60000)]
        public async Task TlsHandshakeWithALocalServerCarriesTheRequest()
        {
            X509Certificate2 certificate = TestCertificate.Create("CN=127.0.0.1", "CN=127.0.0.1");
            using (LoopbackServer server = new LoopbackServer("HTTP/1.1 200 OK\r\nContent-Length: 6\r\nConnection: close\r\n\r\nsecret", certificate))
            {
                Session session = new Session();
                session.SetUrl2("https://127.0.0.1:" + server.Port + "/secure");

                await session.DrainResponseAsync((int)TransferEngine.HttpAction.Get);

                Assert.StartsWith("GET /secure HTTP/1.1\r\n", await server.Request);
                Assert.Contains("CN=127.0.0.1", session.ServerSubject);
                Assert.Equal("secret", Encoding.ASCII.GetString(session.GetOutputBytes()));
            }
        }

        [Fact]
        public void StreamedRequestCompressionGunzipsToTheBody()
        {
            // The body that a chunked request with CompressHTTPRequest set streams out.
            byte[] body = new byte[300000];
            new Random(7).NextBytes(body);
            StreamAdapter compressed = new ContentDecoder().Compress(null, (StreamAdapter)new MemoryStream(body), true);

            Assert.Equal(body, Gunzip(compressed.Lc, 8192));
        }

        [Fact]
        public void GzipBodyWithAFileCommentIsDecoded()
        {
            byte[] body = Encoding.ASCII.GetBytes(new StringBuilder().Insert(0, "stored line of text\n", 5000).ToString());
            MemoryStream packed = new MemoryStream();
            using (GZipStream gzip = new GZipStream(packed, CompressionMode.Compress, true))
            {
                gzip.Write(body, 0, body.Length);
            }
            // The same member with the comment flag set and a comment after the 10-byte header.
            MemoryStream member = new MemoryStream();
            member.Write(packed.GetBuffer(), 0, 3);
            member.WriteByte(0x10);
            member.Write(packed.GetBuffer(), 4, 6);
            member.Write(Encoding.ASCII.GetBytes("daily export\0"), 0, 13);
            member.Write(packed.GetBuffer(), 10, (int)packed.Length - 10);
            ContentCodec decompressor = new ContentCodec();
            decompressor.SetEncoding("gzip");

            Assert.True(decompressor.DecodeInput(member.ToArray(), 0, (int)member.Length));
            Assert.Equal(body, decompressor.ReadOutput());
        }

        [Fact]
        public void ANewIdleTimerEndsTheWaitOfTheOneBefore()
        {
            // Two idle timers in a row, as when a send and a read finish together: only the newer one may time out.
            Session session = new Session();
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            System.Reflection.MethodInfo startTimer = typeof(ConnectionHandler).GetMethod("SetProtocolAsync", flags);
            System.Reflection.FieldInfo signal = typeof(ConnectionHandler).GetField("readSignal", flags);
            startTimer.Invoke(session, new object[] { 1 });
            TaskCompletionSource<int> older = (TaskCompletionSource<int>)signal.GetValue(session);
            startTimer.Invoke(session, new object[] { 1 });

            Assert.True(older.Task.IsCompleted);
        }

        [Fact]
        public void QuicFramesAfterAnEcnAckAndAnEmptyStreamFrameAreRead()
        {
            // ACK with ECN counts (5 acked, counts 2, 0, 0), STREAM with an explicit length of 0, PING.
            byte[] payload = { 0x03, 0x05, 0x00, 0x00, 0x01, 0x02, 0x00, 0x00, 0x0A, 0x04, 0x00, 0x01 };

            Assert.Equal(new[] { 3, 10, 1 }, Frame.ParseFrames(payload).Cast<Frame>().Select(f => f.GetFrameType()));
            Assert.Equal(new[] { 3, 10, 1 }, QuicFrame.ParseFrames(payload).Cast<QuicFrame>().Select(f => f.GetFrameType()));
        }
    }
}

using System;
using System.Collections.Generic;
using System.Text;
using Xunit;

namespace CloudStorage2.Tests
{
    /// <summary>
    /// The HadoopDFS component's jobs against the file-system stand-in (stubs/DfsServer), through the engine the
    /// component creates, with the server in its URL setting and simple authentication by user name.
    /// </summary>
    public class HadoopDFSTests : IDisposable
    {
        private readonly DfsServer.DfsServer server = new DfsServer.DfsServer("hdfs");
        private readonly int port = ServedProcess.FreePort();

        public HadoopDFSTests()
        {
            server.Start(port);
        }

        public void Dispose()
        {
            server.Stop();
        }

        private sealed class ResourceEvents : QuietEvents, IResourceListEvents
        {
            public readonly List<string> Resources = new List<string>();

            public void FireResourceList(string name, string path, int type, long modified, long accessed, long size, string permission, string owner, string group, int replication) { Resources.Add(path + ":" + size); }
        }

        private WebHdfsClient Engine(ResourceEvents events, string user)
        {
            WebHdfsClient engine = new WebHdfsClient(events, new object());
            engine.SetAuthMechanism(1);
            engine.SetThreadCulture(user);
            engine.SetThreadUICulture("http://127.0.0.1:" + port + "/webhdfs/v1");
            return engine;
        }

        [Fact]
        public void FolderFilesMoveDeleteAndAppend()
        {
            ResourceEvents events = new ResourceEvents();
            WebHdfsClient engine = Engine(events, "hdfs");
            engine.CreateDirectory("/reports");
            engine.SetBuffer(Encoding.UTF8.GetBytes("first file"));
            engine.ConnectVia("/reports/a.txt");
            engine.SetBuffer(Encoding.UTF8.GetBytes("second, longer file"));
            engine.ConnectVia("/reports/b.txt");
            engine.SetSslServerCaCerts("/reports");
            Assert.Equal(new[] { "/reports/a.txt:10", "/reports/b.txt:19" }, events.Resources);
            engine.SetBuffer(new byte[0]);
            engine.DownloadFile("/reports/b.txt");
            Assert.Equal("second, longer file", Encoding.UTF8.GetString(engine.GetCodePageMode()));

            engine.RenamePath("/reports/a.txt", "/reports/c.txt");
            engine.SetLocalCertName("/reports/b.txt");
            engine.SetBuffer(Encoding.UTF8.GetBytes(", appended"));
            engine.SetTls13KeyShareGroups("/reports/c.txt");
            events.Resources.Clear();
            engine.SetSslServerCaCerts("/reports");
            Assert.Equal(new[] { "/reports/c.txt:20" }, events.Resources);
            engine.DownloadFile("/reports/c.txt");
            Assert.Equal("first file, appended", Encoding.UTF8.GetString(engine.GetCodePageMode()));
        }

        [Fact]
        public void OtherUserCannotWriteIntoAPrivateFolder()
        {
            Engine(new ResourceEvents(), "hdfs").CreateDirectory("/private");
            WebHdfsClient other = Engine(new ResourceEvents(), "guest");
            other.SetBuffer(Encoding.UTF8.GetBytes("data"));
            CryptoException error = Assert.Throws<CryptoException>(() => other.ConnectVia("/private/x.txt"));
            Assert.Equal(603, error.GetCode());
        }
    }
}

using System.Collections.Generic;
using System.Text;
using Xunit;

namespace CloudStorage2.Tests
{
    /// <summary>
    /// The AzureFile component's jobs against the file-share stand-in (stubs/FileShareServer), through the engine
    /// the component creates, with the endpoint in its URL setting.
    /// </summary>
    public class AzureFileTests
    {
        private const string Key = "dGVzdC1rZXktb2YtdGhlLWZpbGUtc2hhcmUtYWNjb3VudA==";

        private sealed class ShareEvents : QuietEvents, IShareListEvents
        {
            public readonly List<string> Resources = new List<string>();

            public void FireResourceList(string name, string path, string share, int type, string modified, long size, string eTag) { Resources.Add(path + ":" + size); }
            public void FireShareList(string name, string modified, string eTag, int quota) { }
            public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) { }
        }

        private static AzureFileCore Engine(int port, ShareEvents events, string key = Key)
        {
            AzureFileCore engine = new AzureFileCore(events, new object());
            engine.SetAccount("testaccount");
            engine.SetAccessKey(key);
            engine.ApplyConfigProperty("URL=http://127.0.0.1:" + port);
            engine.SetShare("documents");
            return engine;
        }

        [Fact]
        public void ShareFolderFilesCopyDeleteAndRanges()
        {
            int port = ServedProcess.FreePort();
            FileShareServer.FileShareServer server = new FileShareServer.FileShareServer("testaccount", Key);
            server.Start(port);
            try
            {
                ShareEvents events = new ShareEvents();
                AzureFileCore engine = Engine(port, events);
                engine.CreateShare();
                engine.CreateFolder("reports");
                engine.SetResourceData(Encoding.UTF8.GetBytes("first file"));
                engine.UploadFile("reports/a.txt");
                engine.SetResourceData(Encoding.UTF8.GetBytes("second, longer file"));
                engine.UploadFile("reports/b.txt");
                engine.ListResources("reports");
                Assert.Equal(new[] { "reports/a.txt:10", "reports/b.txt:19" }, events.Resources);

                engine.SetResourceData(new byte[0]);
                engine.DownloadFile("reports/b.txt");
                Assert.Equal("second, longer file", Encoding.UTF8.GetString(engine.GetResourceData()));

                engine.CopyFile("reports/a.txt", "reports/c.txt", "");
                engine.DeleteFile("reports/a.txt");
                events.Resources.Clear();
                engine.ListResources("reports");
                Assert.Equal(new[] { "reports/b.txt:19", "reports/c.txt:10" }, events.Resources);

                engine.CreateFile("reports/ranges.bin", 8);
                engine.SetResourceData(Encoding.UTF8.GetBytes("efgh"));
                engine.PutRange("reports/ranges.bin", 4);
                engine.SetResourceData(Encoding.UTF8.GetBytes("abcd"));
                engine.PutRange("reports/ranges.bin", 0);
                engine.DownloadFile("reports/ranges.bin");
                Assert.Equal("abcdefgh", Encoding.UTF8.GetString(engine.GetResourceData()));
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void WrongKeyIsRefused()
        {
            int port = ServedProcess.FreePort();
            FileShareServer.FileShareServer server = new FileShareServer.FileShareServer("testaccount", Key);
            server.Start(port);
            try
            {
                AzureFileCore engine = Engine(port, new ShareEvents(), "d3Jvbmcta2V5");
                CryptoException error = Assert.Throws<CryptoException>(() => engine.CreateShare());
                Assert.Contains("AuthenticationFailed", error.Message);
            }
            finally
            {
                server.Stop();
            }
        }
    }
}

using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace CloudStorage2.Tests
{
    /// <summary>
    /// The Dropbox component's jobs against the drive-service stand-in (stubs/DriveServer), through the engine the
    /// component creates (FileServiceClient), which names items by path. The engine names its service's hosts itself; it
    /// reaches the stand-in through its proxy setting, and signs in at the OAuth server URLs of its OAuth settings.
    /// </summary>
    public class DropboxTests : IClassFixture<DriveFixture>
    {
        private readonly DriveFixture fixture;

        public DropboxTests(DriveFixture fixture)
        {
            this.fixture = fixture;
        }

        internal static FileServiceClient Engine(DriveFixture fixture, DriveEvents events, string secret = DriveFixture.ClientSecret)
        {
            FileServiceClient engine = new FileServiceClient(events, new object());
            engine.SetProxySettings(fixture.Proxy());
            fixture.SignIn(engine.GetAuthToken(), secret);
            return engine;
        }

        [Fact]
        public void SignInFolderFilesListSearchCopyMoveDelete()
        {
            DriveEvents events = new DriveEvents();
            FileServiceClient engine = Engine(fixture, events);
            engine.RefreshAccessToken();
            engine.CreateFolder("/reports");
            engine.CreateFolder("/archive");
            engine.SetUploadBytes(Encoding.UTF8.GetBytes("first file"));
            string first = engine.UploadFile("/reports/a.txt");
            engine.SetUploadBytes(Encoding.UTF8.GetBytes("second, longer file"));
            string second = engine.UploadFile("/reports/b.txt");
            engine.ListFolderContinuation("/reports");
            Assert.Equal(new[] { "a.txt", "b.txt" }, events.Names);
            Assert.Equal(new[] { first, second }, events.Ids);

            events.Clear();
            engine.SearchResources("", "b.txt");
            Assert.Equal(new[] { second }, events.Ids);

            // A download from the first byte leaves the caller's extra headers (OtherHeaders) as they were set.
            engine.SetOtherHeaders("X-Request-Tag: reports");
            engine.ParseStatusText("/reports/b.txt");
            Assert.Equal("second, longer file", Encoding.UTF8.GetString(engine.GetReadLength()));
            Assert.Equal("X-Request-Tag: reports\r\n", engine.GetOtherHeaders());

            engine.CopyResource("/reports/a.txt", "/archive/c.txt");
            engine.MoveResource(second, "/archive/b.txt");
            engine.ParseStatusCode("/reports/a.txt");
            events.Clear();
            engine.ListFolderContinuation("/archive");
            Assert.Equal(new[] { "b.txt", "c.txt" }, events.Names);
            events.Clear();
            engine.ListFolderContinuation("/reports");
            Assert.Empty(events.Names);
        }

        [Fact]
        public void LinksMetadataAndRevisions()
        {
            DriveEvents events = new DriveEvents();
            FileServiceClient engine = Engine(fixture, events);
            engine.RefreshAccessToken();
            engine.CreateFolder("/shared");
            engine.SetUploadBytes(Encoding.UTF8.GetBytes("version one"));
            string file = engine.UploadFile("/shared/notes.txt");
            string link = engine.RaiseSslStatus2(file);
            engine.ListSharedLinks("/shared/notes.txt");
            Assert.Equal(new[] { link }, events.Links);
            engine.SetUrl(link);
            events.Clear();
            engine.ListSharedLinks("/shared/notes.txt");
            Assert.Empty(events.Links);

            engine.GetResourceMetadata("/shared/NOTES.txt");
            Assert.Equal(new[] { file }, events.Ids);

            engine.SetSynchronizeEvents(true);
            engine.SetUploadBytes(Encoding.UTF8.GetBytes("version two"));
            engine.UploadFile("/shared/notes.txt");
            events.Clear();
            engine.ListRevisions("/shared/notes.txt");
            Assert.Equal(2, events.Versions.Count);
            engine.RestoreRevision(events.Versions[1], "/shared/notes.txt");
            engine.ParseStatusText("/shared/notes.txt");
            Assert.Equal("version one", Encoding.UTF8.GetString(engine.GetReadLength()));
        }

        [Fact(Timeout = 60000)]
        public async Task UploadKeepsThePathRootTheCallerSet()
        {
            // The CloudStorage component's Dropbox engine sends an upload chunk with the caller's own path root; the next
            // chunks and the finish go out with the extra headers as they were.
            using (LoopbackServer server = new LoopbackServer("HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: 2\r\nConnection: close\r\n\r\n{}"))
            {
                DropboxClient engine = new DropboxClient(null, new object());
                string pathRoot = "Dropbox-API-Path-Root: {\".tag\": \"namespace_id\", \"namespace_id\": \"7\"}\r\n";
                engine.SetExtraHeaders(pathRoot);
                await engine.UploadFragment("http://127.0.0.1:" + server.Port + "/2/files/upload_session/start", 2, Encoding.UTF8.GetBytes("chunk"), -1, false);

                Assert.Contains(pathRoot, await server.Request);
                Assert.Equal(pathRoot, engine.GetExtraHeaders());
            }
        }

        [Fact(Timeout = 60000)]
        public async Task UploadAddsTheHomePathRootAsAHeaderLine()
        {
            // Beside a header of the caller's, the engine adds the home path root as a line of its own and the header
            // block ends before the chunk.
            using (LoopbackServer server = new LoopbackServer("HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: 2\r\nConnection: close\r\n\r\n{}"))
            {
                DropboxClient engine = new DropboxClient(null, new object());
                engine.SetBlockingTimeout(10);
                engine.SetExtraHeaders("X-Trace: 7\r\n");
                await engine.UploadFragment("http://127.0.0.1:" + server.Port + "/2/files/upload_session/start", 2, Encoding.UTF8.GetBytes("chunk"), -1, false);

                Assert.EndsWith("\r\nX-Trace: 7\r\nDropbox-API-Path-Root: {\".tag\": \"home\"}\r\n\r\nchunk", await server.Request);
                Assert.Equal("X-Trace: 7\r\n", engine.GetExtraHeaders());
            }
        }
    }
}

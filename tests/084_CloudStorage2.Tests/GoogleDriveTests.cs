using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace CloudStorage2.Tests
{
    /// <summary>
    /// The GoogleDrive component's jobs against the drive-service stand-in (stubs/DriveServer), through the engine the
    /// sync component creates (DriveClient), with the service's address in its URL setting and the sign-in at the OAuth
    /// server URLs of its OAuth settings.
    /// </summary>
    public class GoogleDriveTests : IClassFixture<DriveFixture>
    {
        private readonly DriveFixture fixture;

        public GoogleDriveTests(DriveFixture fixture)
        {
            this.fixture = fixture;
        }

        internal static DriveClient Engine(DriveFixture fixture, DriveEvents events, string secret = DriveFixture.ClientSecret)
        {
            DriveClient engine = new DriveClient(events, new object());
            engine.ApplyConfigProperty("URL=" + fixture.Url);
            fixture.SignIn(engine.GetAuthenticator(), secret);
            return engine;
        }

        // UploadFile takes the new file's parents from the first entry of the Resources collection.
        private static string Upload(DriveClient engine, string name, string text, string parent)
        {
            DetailRecord entry = new DetailRecord();
            entry.SetKeywords(parent);
            engine.GetResourceList().Clear();
            engine.GetResourceList().Add(entry);
            engine.SetUploadBuffer(Encoding.UTF8.GetBytes(text));
            return engine.RenameFile(name, "text/plain");
        }

        [Fact]
        public void SignInFolderFilesListSearchCopyMoveDelete()
        {
            DriveEvents events = new DriveEvents();
            DriveClient engine = Engine(fixture, events);
            engine.RefreshAccessToken();
            string folder = engine.CreateFolder("reports", "");
            string archive = engine.CreateFolder("archive", "");
            string first = Upload(engine, "a.txt", "first file", folder);
            string second = Upload(engine, "b.txt", "second, longer file", folder);
            events.Clear();
            engine.SetParentsQuery(folder);
            Assert.Equal(new[] { "a.txt", "b.txt" }, events.Names);
            Assert.Equal(new[] { first, second }, events.Ids);

            events.Clear();
            engine.AddFilterClause("q", "name contains 'b.t' and trashed = false");
            engine.ListFiles();
            engine.GetFilterList().Clear();
            Assert.Equal(new[] { second }, events.Ids);

            // A download from the first byte leaves the caller's extra headers (OtherHeaders) as they were set.
            engine.SetOtherHeaders("X-Request-Tag: reports");
            engine.SetUploadBuffer(new byte[0]);
            engine.DownloadFile(second, "");
            Assert.Equal("second, longer file", Encoding.UTF8.GetString(engine.GetUploadBuffer()));
            Assert.Equal("X-Request-Tag: reports\r\n", engine.GetOtherHeaders());

            engine.CopyFile(first, "c.txt", archive);
            engine.MoveFile(second, archive);
            engine.Delete(first);
            events.Clear();
            engine.SetParentsQuery(archive);
            Assert.Equal(new[] { "b.txt", "c.txt" }, events.Names);
            events.Clear();
            engine.SetParentsQuery(folder);
            Assert.Empty(events.Names);
        }

        [Fact]
        public void LinkMetadataAndRevisions()
        {
            DriveEvents events = new DriveEvents();
            DriveClient engine = Engine(fixture, events);
            engine.RefreshAccessToken();
            string file = Upload(engine, "notes.txt", "version one", "");

            CounterRecord anyone = new CounterRecord();
            anyone.SetTotal(1);
            anyone.SetSkipped(3);
            engine.ThrowPendingErrors().Add(anyone);
            engine.UpdatePermissions(file);
            engine.ListResources(file);
            DetailRecord entry = (DetailRecord)engine.GetResourceList()[0];
            Assert.StartsWith("https://", entry.GetNotes());

            // The copy restriction (copyRequiresWriterPermission) that an update sets is read back as set.
            entry.SetSubtitle("quarterly notes");
            entry.SetFlagA(true);
            engine.SetUploadBuffer(new byte[0]);
            engine.DownloadResource(file);
            engine.ListResources(file);
            Assert.Equal("quarterly notes", ((DetailRecord)engine.GetResourceList()[0]).GetSubtitle());
            Assert.True(((DetailRecord)engine.GetResourceList()[0]).GetFlagA());

            engine.SetUploadBuffer(Encoding.UTF8.GetBytes("version two"));
            engine.DownloadResource(file);
            events.Clear();
            engine.ListRevisions(file);
            Assert.Equal(2, events.Ids.Count);
            engine.ApplyConfigProperty("RevisionId=" + events.Ids[0]);
            engine.SetUploadBuffer(new byte[0]);
            engine.DownloadFile(file, "");
            Assert.Equal("version one", Encoding.UTF8.GetString(engine.GetUploadBuffer()));
        }

        // A drawing is downloaded as its export in the type that DrawingsExportFormat names.
        [Fact]
        public void DrawingDownloadsAsItsSvgExport()
        {
            DriveEvents events = new DriveEvents();
            DriveClient engine = Engine(fixture, events);
            engine.RefreshAccessToken();
            engine.SetUploadBuffer(Encoding.UTF8.GetBytes("<svg/>"));
            string drawing = engine.RenameFile("plan", "application/vnd.google-apps.drawing");
            engine.ApplyConfigProperty("DrawingsExportFormat=svg");
            engine.SetUploadBuffer(new byte[0]);
            engine.DownloadFile(drawing, "");
            Assert.Equal("<svg/>", Encoding.UTF8.GetString(engine.GetUploadBuffer()));
        }
    
        // The async component's UploadFile also takes the parents from the first entry of its Resources collection.
        private static async Task<string> UploadAsync(AsyncDriveClient engine, string name, string text, string parent)
        {
            Document entry = new Document();
            entry.Destination(parent);
            engine.GetPermissions().Clear();
            engine.GetPermissions().Add(entry);
            engine.SetUploadBuffer(Encoding.UTF8.GetBytes(text));
            return await engine.CreateFolderNamed(name, "text/plain");
        }

        [Fact]
        public async Task AsyncFolderFilesListSearchCopyMoveDelete()
        {
            DriveEvents events = new DriveEvents();
            AsyncDriveClient engine = new AsyncDriveClient(events, new object());
            engine.SetProxy(fixture.NewProxy());
            fixture.SignIn(engine.GetAuthFlow());
            await engine.ReloadAccountAsync();
            string folder = await engine.CreateFolderAsync("async-reports", "");
            string archive = await engine.CreateFolderAsync("async-archive", "");
            string first = await UploadAsync(engine, "one.txt", "first file", folder);
            string second = await UploadAsync(engine, "two.txt", "second, longer file", folder);
            events.Clear();
            await engine.ListChildren(folder);
            Assert.Equal(new[] { "one.txt", "two.txt" }, events.Names);
            Assert.Equal(new[] { first, second }, events.Ids);

            events.Clear();
            await engine.AddQueryParam("q", "name = 'two.txt'");
            await engine.ListResources();
            await engine.AddQueryParam("q", "");
            Assert.Equal(new[] { second }, events.Ids);

            // A download from the first byte leaves the caller's extra headers as they were set.
            engine.SetExtraHeaders("X-Request-Tag: reports\r\n");
            engine.SetUploadBuffer(new byte[0]);
            await engine.DownloadFileAsync(second, "");
            Assert.Equal("second, longer file", Encoding.UTF8.GetString(engine.GetUploadBuffer()));
            Assert.Equal("X-Request-Tag: reports\r\n", engine.GetExtraHeaders());

            await engine.CopyFileAsync(first, "three.txt", archive);
            await engine.MoveResource(second, archive);
            await engine.DeleteRevisionAsync(first);
            events.Clear();
            await engine.ListChildren(archive);
            Assert.Equal(new[] { "three.txt", "two.txt" }, events.Names);
        }
    
        [Fact]
        public async Task AsyncLinkMetadataAndRevisions()
        {
            DriveEvents events = new DriveEvents();
            AsyncDriveClient engine = new AsyncDriveClient(events, new object());
            engine.SetProxy(fixture.NewProxy());
            fixture.SignIn(engine.GetAuthFlow());
            string file = await UploadAsync(engine, "async-notes.txt", "version one", "");

            Ballot anyone = new Ballot();
            anyone.Votes(1);
            anyone.Threshold(3);
            engine.GetResultItems().Add(anyone);
            await engine.UpdatePermissions(file);
            await engine.GetResourceInfo(file);
            Document entry = (Document)engine.GetPermissions()[0];
            Assert.StartsWith("https://", entry.Comment());

            entry.Author("quarterly notes");
            entry.IsPublished(true);
            engine.SetUploadBuffer(new byte[0]);
            await engine.UpdateResource(file);
            await engine.GetResourceInfo(file);
            Assert.Equal("quarterly notes", ((Document)engine.GetPermissions()[0]).Author());
            Assert.True(((Document)engine.GetPermissions()[0]).IsPublished());

            engine.SetUploadBuffer(Encoding.UTF8.GetBytes("version two"));
            await engine.UpdateResource(file);
            events.Clear();
            await engine.ListRevisions(file);
            Assert.Equal(2, events.Ids.Count);
        }
    }
}

using System.Text;
using Xunit;

namespace CloudStorage2.Tests
{
    /// <summary>
    /// The SharePoint component's jobs against the drive-service stand-in (stubs/DriveServer), through the engine the
    /// component creates (CloudEngine, the drive engine over a site's document libraries), with the service's address
    /// in its URL setting and the sign-in at the OAuth server URLs of its OAuth settings.
    /// </summary>
    public class SharePointTests : IClassFixture<DriveFixture>
    {
        private readonly DriveFixture fixture;

        public SharePointTests(DriveFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void SitesLibrariesFolderFilesListSearchCopyMoveDeleteAndLink()
        {
            DriveEvents events = new DriveEvents();
            CloudEngine engine = new CloudEngine(events, new object());
            engine.ApplyConfigProperty("URL=" + fixture.Url);
            fixture.SignIn(engine.GetAuthState());
            engine.SignIn();
            engine.ListSites();
            Assert.Equal(new[] { "site-root:Team Site" }, events.Sites);
            engine.SetSiteId("site-root");
            engine.ListDocumentLibraries();
            Assert.Equal(new[] { "library-documents:Documents", "library-reports:Reports" }, events.Libraries);
            engine.SetDocumentLibrary("library-reports");

            string folder = engine.CreateFolder("quarter");
            string archive = engine.CreateFolder("archive");
            engine.Head(folder);
            engine.SetContentBytes(Encoding.UTF8.GetBytes("first file"));
            string first = engine.CreateFile("a.txt");
            engine.SetContentBytes(Encoding.UTF8.GetBytes("second, longer file"));
            string second = engine.CreateFile("b.txt");
            engine.ListChildren();
            Assert.Equal(new[] { first, second }, events.Ids);

            events.Clear();
            engine.Head("");
            engine.SearchItems("b.txt");
            Assert.Equal(new[] { "b.txt" }, events.Names);

            engine.Head(second);
            engine.SetContentBytes(new byte[0]);
            engine.DownloadItem();
            Assert.Equal("second, longer file", Encoding.UTF8.GetString(engine.GetContentBytes()));
            Assert.StartsWith("https://", engine.CreateSharingLink(true));

            engine.Head(first);
            engine.CopyItem(archive, "c.txt");
            engine.PollCopyStatus();
            engine.Head(second);
            engine.MoveItem(archive);
            engine.Head(first);
            engine.DeleteItem();
            events.Clear();
            engine.Head(archive);
            engine.ListChildren();
            Assert.Equal(new[] { "b.txt", "c.txt" }, events.Names);
        }
    }
}

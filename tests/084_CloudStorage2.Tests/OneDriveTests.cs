using System.Text;
using Xunit;

namespace CloudStorage2.Tests
{
    /// <summary>
    /// The OneDrive component's jobs against the drive-service stand-in (stubs/DriveServer), through the engine the
    /// component creates (OneDriveClient), with the service's address in its URL setting and the sign-in at the OAuth
    /// server URLs of its OAuth settings. The component works on the item its RemoteId selects.
    /// </summary>
    public class OneDriveTests : IClassFixture<DriveFixture>
    {
        private readonly DriveFixture fixture;

        public OneDriveTests(DriveFixture fixture)
        {
            this.fixture = fixture;
        }

        internal static OneDriveClient Engine(DriveFixture fixture, DriveEvents events, string secret = DriveFixture.ClientSecret)
        {
            OneDriveClient engine = new OneDriveClient(events, new object());
            engine.ApplyConfigProperty("URL=" + fixture.Url);
            fixture.SignIn(engine.GetAuthState(), secret);
            return engine;
        }

        private static string Upload(OneDriveClient engine, string folder, string name, string text)
        {
            engine.Head(folder);
            engine.SetContentBytes(Encoding.UTF8.GetBytes(text));
            return engine.CreateFile(name);
        }

        [Fact]
        public void SignInFolderFilesListSearchCopyMoveDelete()
        {
            DriveEvents events = new DriveEvents();
            OneDriveClient engine = Engine(fixture, events);
            engine.SignIn();
            string folder = engine.CreateFolder("reports");
            string archive = engine.CreateFolder("archive");
            string first = Upload(engine, folder, "a.txt", "first file");
            string second = Upload(engine, folder, "b.txt", "second, longer file");
            engine.Head(folder);
            engine.ListChildren();
            Assert.Equal(new[] { "a.txt", "b.txt" }, events.Names);
            Assert.Equal(new[] { first, second }, events.Ids);

            events.Clear();
            engine.Head("");
            engine.SearchItems("b.txt");
            Assert.Equal(new[] { second }, events.Ids);

            engine.Head(second);
            engine.SetOtherHeaders("X-Request-Tag: nightly\r\n");
            engine.SetContentBytes(new byte[0]);
            engine.DownloadItem();
            Assert.Equal("second, longer file", Encoding.UTF8.GetString(engine.GetContentBytes()));
            Assert.Equal("X-Request-Tag: nightly\r\n", engine.GetOtherHeaders());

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
            events.Clear();
            engine.Head(folder);
            engine.ListChildren();
            Assert.Empty(events.Names);
        }

        [Fact]
        public void LinkAndMetadata()
        {
            DriveEvents events = new DriveEvents();
            OneDriveClient engine = Engine(fixture, events);
            engine.SignIn();
            string folder = engine.CreateFolder("shared");
            string file = Upload(engine, folder, "notes.txt", "notes");
            engine.Head(file);
            Assert.StartsWith("https://", engine.CreateSharingLink(true));

            engine.ListResources();
            ((ProtectionSettings)engine.GetResourceItems()[0]).SetIv("quarterly notes");
            engine.SetContentBytes(new byte[0]);
            engine.UpdateItem();
            engine.ListResources();
            Assert.Equal("quarterly notes", ((ProtectionSettings)engine.GetResourceItems()[0]).GetIv());
        }
    }
}

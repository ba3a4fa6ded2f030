using System.Text;
using Xunit;

namespace CloudStorage2.Tests
{
    /// <summary>
    /// The Box component's jobs against the drive-service stand-in (stubs/DriveServer), through the engine the
    /// component creates (BoxApiClient). The engine names its service's host itself; it reaches the stand-in through its
    /// proxy setting, and signs in at the OAuth server URLs of its OAuth settings.
    /// </summary>
    public class BoxTests : IClassFixture<DriveFixture>
    {
        private readonly DriveFixture fixture;

        public BoxTests(DriveFixture fixture)
        {
            this.fixture = fixture;
        }

        internal static BoxApiClient Engine(DriveFixture fixture, DriveEvents events, string secret = DriveFixture.ClientSecret)
        {
            BoxApiClient engine = new BoxApiClient(events, new object());
            engine.SetProxySettings(fixture.Proxy());
            fixture.SignIn(engine.GetOAuthConfig(), secret);
            return engine;
        }

        [Fact]
        public void SignInFolderFilesListSearchCopyMoveDelete()
        {
            DriveEvents events = new DriveEvents();
            BoxApiClient engine = Engine(fixture, events);
            engine.SetupOAuth();
            string folder = engine.CreateFolder("reports", "");
            string archive = engine.CreateFolder("archive", "");
            engine.SetContentBytes(Encoding.UTF8.GetBytes("first file"));
            string first = engine.UploadNewFile("a.txt", folder);
            engine.SetContentBytes(Encoding.UTF8.GetBytes("second, longer file"));
            string second = engine.UploadNewFile("b.txt", folder);
            engine.ListFolderItems(folder);
            Assert.Equal(new[] { "a.txt", "b.txt" }, events.Names);
            Assert.Equal(new[] { first, second }, events.Ids);

            events.Clear();
            engine.SearchItems("b.txt");
            Assert.Equal(new[] { second }, events.Ids);

            engine.SetContentBytes(new byte[0]);
            engine.GetStringLength(second);
            Assert.Equal("second, longer file", Encoding.UTF8.GetString(engine.GetCodePage()));

            engine.CopyFile(first, archive, "c.txt");
            engine.MoveFile(second, archive, "");
            engine.SetSslServerCaCerts(first);
            events.Clear();
            engine.ListFolderItems(archive);
            Assert.Equal(new[] { "b.txt", "c.txt" }, events.Names);
            events.Clear();
            engine.ListFolderItems(folder);
            Assert.Empty(events.Names);
        }

        [Fact]
        public void LinkMetadataAndVersions()
        {
            DriveEvents events = new DriveEvents();
            BoxApiClient engine = Engine(fixture, events);
            engine.SetupOAuth();
            string folder = engine.CreateFolder("shared", "");
            engine.SetContentBytes(Encoding.UTF8.GetBytes("version one"));
            string file = engine.UploadNewFile("notes.txt", folder);
            Assert.StartsWith("https://", engine.CreateSharedLink(file));

            MetadataPatch project = new MetadataPatch();
            project.SetResourceId(file);
            project.SetScope("global");
            project.SetSchema("properties");
            project.SetName("project");
            project.SetValue("apollo");
            project.SetOperation(1);
            engine.GetCodePageMode().Add(project);
            engine.CreateMetadata(file, "", "");
            project.SetValue("gemini");
            project.SetOperation(2);
            engine.UpdateMetadata(file, "", "");
            engine.GetMetadata(file, "", "");
            Assert.Equal(new[] { "project=gemini" }, events.Metadata);

            engine.FetchItem(file);
            engine.SetContentBytes(Encoding.UTF8.GetBytes("version two"));
            engine.UpdateResource(file);
            events.Clear();
            engine.ListFileVersions(file);
            Assert.Single(events.Versions);
            engine.AbortMultipartUpload(file, events.Versions[0]);
            engine.SetContentBytes(new byte[0]);
            engine.GetStringLength(file);
            Assert.Equal("version one", Encoding.UTF8.GetString(engine.GetCodePage()));
        }
    }
}

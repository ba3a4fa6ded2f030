using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace CloudStorage2.Tests
{
    /// <summary>
    /// The ShareFile component's jobs against the drive-service stand-in (stubs/DriveServer), through the engine the sync
    /// component creates (ShareFileClient). The engine names its host from the account subdomain; it reaches the
    /// stand-in through its proxy setting, and signs in at the OAuth server URLs of its OAuth settings.
    /// </summary>
    public class ShareFileTests : IClassFixture<DriveFixture>
    {
        private readonly DriveFixture fixture;

        public ShareFileTests(DriveFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void SyncFolderFilesListSearchCopyMoveDeleteLinkAndMetadata()
        {
            DriveEvents events = new DriveEvents();
            ShareFileClient engine = new ShareFileClient(events, new object());
            engine.SetProxySettings(fixture.Proxy());
            engine.Delete("testaccount");
            fixture.SignIn(engine.GetNtlmV2Enabled());
            engine.RefreshAuthentication();
            string folder = engine.SetCookie("reports", "");
            string archive = engine.SetCookie("archive", "");
            engine.SetResponseBytes(Encoding.UTF8.GetBytes("first file"));
            string first = engine.AddResponseHeader("a.txt", folder);
            engine.SetResponseBytes(Encoding.UTF8.GetBytes("second, longer file"));
            string second = engine.AddResponseHeader("b.txt", folder);
            engine.ListChildren(folder);
            Assert.Equal(new[] { "a.txt", "b.txt" }, events.Names);
            Assert.Equal(new[] { first, second }, events.Ids);

            events.Clear();
            engine.SearchItems("b.txt");
            Assert.Equal(new[] { second }, events.Ids);

            engine.SetResponseBytes(new byte[0]);
            engine.DownloadFile(second);
            Assert.Equal("second, longer file", Encoding.UTF8.GetString(engine.ChildNodes()));

            engine.CopyItem(first, archive);
            engine.MoveItem(second, archive, "");
            engine.ParseLong(first);
            events.Clear();
            engine.ListChildren(archive);
            Assert.Equal(new[] { "a.txt", "b.txt" }, events.Names);
            events.Clear();
            engine.ListChildren(folder);
            Assert.Empty(events.Names);

            Assert.StartsWith("https://", engine.SetLocalCertName(second));
            engine.ConnectVia(second);
            ((StateRecord)engine.IsSynchronizeEvents()[0]).SetLabel("quarterly notes");
            engine.UpdateFolder(second);
            engine.ConnectVia(second);
            Assert.Equal("quarterly notes", ((StateRecord)engine.IsSynchronizeEvents()[0]).GetLabel());
        }
    
        private sealed class AsyncEvents : IClientHost
        {
            public readonly System.Collections.Generic.List<string> Names = new System.Collections.Generic.List<string>();
            public readonly System.Collections.Generic.List<string> Ids = new System.Collections.Generic.List<string>();

            public void FireItemList(string id, string name, string path, string parentId, string creator, int itemType, string created, string description, string hash, string modified, long size) { Ids.Add(id); Names.Add(name); }
            public void FireLinkList(string id, string uri, string expiration, int accessLevel, int maxDownloads, string name, string description, bool notify, int downloads, int views, bool requireLogin) { }
            public void FirePermissionList(string userId, string email, bool canDownload, bool canUpload, bool canDelete, bool canView, bool canManage, bool notifyOnUpload, bool notifyOnDownload, bool isOwner) { }
            public void FireUserList(string id, string email, string firstName, string lastName, string company, string userType) { }
            public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) { }
        }

        [Fact]
        public async Task AsyncFolderFilesListSearchCopyMoveDeleteLinkAndMetadata()
        {
            AsyncEvents events = new AsyncEvents();
            ApiClient engine = new ApiClient(events, new object());
            engine.SetProxy(fixture.NewProxy());
            engine.SetAccountSubdomain("asyncaccount");
            fixture.SignIn(engine.GetOAuthSession());
            await engine.AuthorizeAsync();
            string folder = await engine.CreateFolderAsync("async-reports", "");
            string archive = await engine.CreateFolderAsync("async-archive", "");
            engine.SetFileContent(Encoding.UTF8.GetBytes("first file"));
            string first = await engine.UploadFileAsync("one.txt", folder);
            engine.SetFileContent(Encoding.UTF8.GetBytes("second, longer file"));
            string second = await engine.UploadFileAsync("two.txt", folder);
            await engine.ListItemsAsync(folder);
            Assert.Equal(new[] { "one.txt", "two.txt" }, events.Names);
            Assert.Equal(new[] { first, second }, events.Ids);

            events.Ids.Clear();
            await engine.SearchAsync("two.txt");
            Assert.Equal(new[] { second }, events.Ids);

            engine.SetFileContent(new byte[0]);
            await engine.DownloadFileAsync(second);
            Assert.Equal("second, longer file", Encoding.UTF8.GetString(engine.GetFileContent()));

            await engine.CopyItemAsync(first, archive);
            await engine.MoveItemAsync(second, archive, "");
            await engine.DeleteItemAsync(first);
            events.Names.Clear();
            await engine.ListItemsAsync(archive);
            Assert.Equal(new[] { "one.txt", "two.txt" }, events.Names);
            Assert.StartsWith("https://", await engine.CreateLinkAsync(second));

            await engine.GetItemInfoAsync(second);
            ((SessionState)engine.GetItems()[0]).SetLabel("quarterly notes");
            await engine.UpdateItemInfoAsync(second);
            await engine.GetItemInfoAsync(second);
            Assert.Equal("quarterly notes", ((SessionState)engine.GetItems()[0]).GetLabel());
        }
    }
}

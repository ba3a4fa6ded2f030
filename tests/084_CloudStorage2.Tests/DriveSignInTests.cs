using System;
using System.Threading;
using Xunit;

namespace CloudStorage2.Tests
{
    /// <summary>
    /// The OAuth jobs of every drive engine (the sync Box, Dropbox, GoogleDrive, OneDrive, SharePoint and ShareFile
    /// engines and the async GoogleDrive and ShareFile ones) against the sign-in server of the drive-service stand-in:
    /// an expired access token is refreshed before the next request, and a wrong client secret is refused.
    /// </summary>
    public class DriveSignInTests : IClassFixture<DriveFixture>
    {
        private readonly DriveFixture fixture;

        public DriveSignInTests(DriveFixture fixture)
        {
            this.fixture = fixture;
        }

        // The engine's sign-in (the component's Authorize) and one request that needs a token.
        private Tuple<Action, Action> Engine(string kind, string secret)
        {
            DriveEvents events = new DriveEvents();
            string folder = "folder-" + Guid.NewGuid().ToString("N");
            switch (kind)
            {
                case "Box":
                    BoxApiClient box = BoxTests.Engine(fixture, events, secret);
                    return Tuple.Create<Action, Action>(box.SetupOAuth, () => box.CreateFolder(folder, ""));
                case "Dropbox":
                    FileServiceClient dropbox = DropboxTests.Engine(fixture, events, secret);
                    return Tuple.Create<Action, Action>(dropbox.RefreshAccessToken, () => dropbox.CreateFolder("/" + folder));
                case "GoogleDrive":
                    DriveClient drive = GoogleDriveTests.Engine(fixture, events, secret);
                    return Tuple.Create<Action, Action>(drive.RefreshAccessToken, () => drive.CreateFolder(folder, ""));
                case "OneDrive":
                    OneDriveClient oneDrive = OneDriveTests.Engine(fixture, events, secret);
                    return Tuple.Create<Action, Action>(oneDrive.SignIn, () => oneDrive.CreateFolder(folder));
                case "SharePoint":
                    CloudEngine site = new CloudEngine(events, new object());
                    site.ApplyConfigProperty("URL=" + fixture.Url);
                    fixture.SignIn(site.GetAuthState(), secret);
                    return Tuple.Create<Action, Action>(site.SignIn, () => site.CreateFolder(folder));
                case "ShareFile":
                    ShareFileClient share = new ShareFileClient(events, new object());
                    share.SetProxySettings(fixture.Proxy());
                    share.Delete("testaccount");
                    fixture.SignIn(share.GetNtlmV2Enabled(), secret);
                    return Tuple.Create<Action, Action>(share.RefreshAuthentication, () => share.SetCookie(folder, ""));
                case "GoogleDriveAsync":
                    AsyncDriveClient asyncDrive = new AsyncDriveClient(events, new object());
                    asyncDrive.SetProxy(fixture.NewProxy());
                    fixture.SignIn(asyncDrive.GetAuthFlow(), secret);
                    return Tuple.Create<Action, Action>(() => asyncDrive.ReloadAccountAsync().GetAwaiter().GetResult(), () => asyncDrive.CreateFolderAsync(folder, "").GetAwaiter().GetResult());
                default:
                    ApiClient asyncShare = new ApiClient(events, new object());
                    asyncShare.SetProxy(fixture.NewProxy());
                    asyncShare.SetAccountSubdomain("asyncaccount");
                    fixture.SignIn(asyncShare.GetOAuthSession(), secret);
                    return Tuple.Create<Action, Action>(() => asyncShare.AuthorizeAsync().GetAwaiter().GetResult(), () => asyncShare.CreateFolderAsync(folder, "").GetAwaiter().GetResult());
            }
        }

        [Theory]
        [InlineData("Box")]
        [InlineData("Dropbox")]
        [InlineData("GoogleDrive")]
        [InlineData("OneDrive")]
        [InlineData("SharePoint")]
        [InlineData("ShareFile")]
        [InlineData("GoogleDriveAsync")]
        [InlineData("ShareFileAsync")]
        public void ExpiredTokenIsRefreshedAndWrongSecretRefused(string kind)
        {
            Tuple<Action, Action> engine = Engine(kind, DriveFixture.ClientSecret);
            fixture.Server.SignIn.TokenLifetime = 1;
            try
            {
                engine.Item1();
            }
            finally
            {
                fixture.Server.SignIn.TokenLifetime = 3600;
            }

            int refreshed = fixture.Server.SignIn.Refreshed;
            Thread.Sleep(1100);
            engine.Item2();
            Assert.Equal(refreshed + 1, fixture.Server.SignIn.Refreshed);

            Exception error = Assert.ThrowsAny<Exception>(Engine(kind, "wrong-secret").Item1);
            Assert.Contains("401", error.Message);
        }
    }
}

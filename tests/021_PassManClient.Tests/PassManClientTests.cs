using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PassMan.Client;
using PassMan.Client.ServiceModels;
using Xunit;

namespace PassMan.Client.Tests
{
    public class PassManClientTests : IDisposable
    {
        private static readonly Guid ServersId = new Guid("1a2b3c4d-5e6f-4a1b-8c2d-3e4f5a6b7c01");
        private static readonly Guid SharedId = new Guid("1a2b3c4d-5e6f-4a1b-8c2d-3e4f5a6b7c02");
        private static readonly Guid WebId = new Guid("5b0c3a52-60a4-4b8e-9a4e-0d3f6f1c2a01");
        private static readonly Guid DatabaseId = new Guid("5b0c3a52-60a4-4b8e-9a4e-0d3f6f1c2a02");

        private readonly PassManServer.PassManServer server;
        private readonly string address;

        public PassManClientTests()
        {
            PassManClient.ClearToken();
            var port = FreePort();
            address = "http://127.0.0.1:" + port;
            server = new PassManServer.PassManServer(JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "passman-data.json"))));
            server.Start(port);
        }

        public void Dispose()
        {
            server.Stop();
            PassManClient.ClearToken();
        }

        private PassManClient Client(string user = "alice", string password = "alice-secret", string host = null)
        {
            var secure = new SecureString();
            foreach (var c in password)
            {
                secure.AppendChar(c);
            }
            host = host ?? address;
            return new PassManClient(host + "/OAuth2/Token", host + "/api/rest/", user, secure, () => false);
        }

        [Fact]
        public void SignIn_WrongPasswordThrowsAuth_RightOneReadsEntriesAndPasswords()
        {
            Assert.Throws<PassManAuthException>(() => Client(password: "wrong").GetRootCredentialGroupId());

            var client = Client();
            var root = client.GetDatabaseHierarchy();
            Assert.Equal(client.GetRootCredentialGroupId(), root.Id);
            Assert.Equal(new[] { "Servers", "Shared" }, root.Children.Select(g => g.Name));
            Assert.All(root.Children.SelectMany(g => g.Credentials), c => Assert.Null(c.Password));
            Assert.Equal("admin", client.GetCredential(WebId).Username);
            Assert.Equal("web-pass-1", client.GetCredentialPassword(WebId));
            Assert.Equal("Web server", Assert.Single(client.GetUserFavourites()).Name);
            Assert.Throws<PassManTwoFactorException>(() => Client("bob", "bob-secret").GetServerInfo());
        }

        [Fact]
        public void TwoFactor_IsRequiredThenAcceptsTheOneTimeCodeOnly()
        {
            var client = Client("bob", "bob-secret");

            Assert.Throws<PassManTwoFactorException>(() => client.GetServerInfo());
            Assert.Equal("totp", client.TwoFactorProvider);

            client.TwoFactorToken = "000000" == PassManServer.PassManServer.OneTimeCode("JBSWY3DPEHPK3PXP", DateTime.UtcNow) ? "111111" : "000000";
            Assert.Throws<PassManAuthException>(() => client.GetServerInfo());

            client.TwoFactorToken = PassManServer.PassManServer.OneTimeCode("JBSWY3DPEHPK3PXP", DateTime.UtcNow);
            Assert.Equal("7.11.44", client.GetServerInfo().ServerVersion);
        }

        [Fact]
        public void UsageComment_IsRequiredWhereTheEntryAsksForIt()
        {
            var client = Client();

            Assert.True(client.IsCommentRequired(DatabaseId, "ViewPassword"));
            Assert.False(client.IsCommentRequired(WebId, "ViewPassword"));
            Assert.Throws<WebException>(() => client.GetCredentialPassword(DatabaseId));
            Assert.Equal("db-pass-2", client.GetCredentialPassword(DatabaseId, "maintenance"));
        }

        [Fact]
        public void Entries_AreAddedUpdatedMovedAndDeleted_OnlyInWritableFolders()
        {
            var client = Client();

            var id = client.AddCredential(new SCredential { Name = "Printer", Username = "lp", Password = "lp-pass", GroupId = ServersId });
            var entry = client.GetCredential(id);
            entry.Url = "ipp://printer01";
            client.UpdateCredential(entry);
            Assert.Equal("ipp://printer01", client.GetCredential(id).Url);
            Assert.Equal("lp-pass", client.GetCredentialPassword(id));

            var copy = client.AddSerializedCredential(client.SerializeCredential(new SCredential { Name = "Spare", GroupId = ServersId }));
            client.UpdateSerializedCredential(copy, JsonConvert.SerializeObject(new SCredential { Name = "Spare 2", GroupId = ServersId }));
            Assert.Equal("Spare 2", client.GetCredential(copy).Name);

            Assert.False(client.GetCanUserAddEntry(SharedId));
            Assert.Throws<WebException>(() => client.AddCredential(new SCredential { Name = "x", GroupId = SharedId }));
            entry.GroupId = SharedId;
            Assert.Throws<WebException>(() => client.UpdateCredential(entry));

            client.DeleteCredential(id, "gone");
            Assert.Throws<WebException>(() => client.GetCredential(id));
        }

        [Fact]
        public void Folders_AreAddedRenamedMovedAndDeleted_NeverIntoThemselves()
        {
            var client = Client();
            var rootId = client.GetRootCredentialGroupId();

            var parent = client.AddCredentialGroup(new SCredentialGroup { Name = "Printers", ParentId = rootId });
            var child = client.AddCredentialGroup(new SCredentialGroup { Name = "Floor 2", ParentId = parent });
            var group = client.GetCredentialGroup(parent);
            Assert.Equal("Floor 2", Assert.Single(group.Children).Name);

            group.ParentId = child;
            Assert.Throws<WebException>(() => client.UpdateCredentialGroup(group));

            group.ParentId = ServersId;
            group.Name = "Print";
            client.UpdateCredentialGroup(group);
            var found = Assert.Single(client.Search(new SearchArguments { Search = "floor" }).Groups);
            Assert.Equal("Root/Servers/Print/Floor 2", found.FullPath);

            client.DeleteCredentialGroup(parent, "moved");
            Assert.Throws<WebException>(() => client.GetCredentialGroup(child));
            Assert.Throws<WebException>(() => client.DeleteCredentialGroup(rootId));
        }

        [Fact]
        public void Search_MatchesEntriesByTextAndTag()
        {
            var found = Client().Search(new SearchArguments { Search = "SQL" });

            var entry = Assert.Single(found.Credentials);
            Assert.Equal(DatabaseId, entry.Id);
            Assert.Equal("Root/Servers", entry.Path);
            Assert.Empty(found.Groups);
        }

        [Fact]
        public void OfflineCopy_HoldsEveryPassword()
        {
            var client = Client();

            Assert.True(client.IsOfflineAvailable());
            Assert.Equal(30, client.GetDaysTillOfflineExpiry());
            Assert.Equal("wifi-pass-3", client.OfflineSync()[new Guid("5b0c3a52-60a4-4b8e-9a4e-0d3f6f1c2a03")]);
            Assert.Equal(3, client.GetDatabaseHierarchyOffline().Children.SelectMany(g => g.Credentials).Count(c => c.Password != null));
        }

        [Fact]
        public void ChangePassword_ChecksTheOldOne_AndTheNewOneSignsIn()
        {
            var client = Client();

            Assert.Throws<PassManAuthException>(() => client.ChangeUserPassword(new ChangePasswordArguments { OldPassword = "nope", NewPassword = "alice-secret-2" }));
            client.ChangeUserPassword(new ChangePasswordArguments { OldPassword = "alice-secret", NewPassword = "alice-secret-2" });

            PassManClient.ClearToken();
            Assert.Throws<PassManAuthException>(() => Client().GetServerInfo());
            Assert.Equal("7.11.44", Client(password: "alice-secret-2").GetServerInfo().ServerVersion);
            Assert.Equal("mac", Client(password: "alice-secret-2").GetClientConfiguration("mac").Name);
        }

        [Fact]
        public void ClosedPort_ThrowsUnableToConnect()
        {
            Assert.Throws<UnableToConnectException>(() => Client(host: "http://127.0.0.1:" + FreePort()).GetServerInfo());
        }

        [JsonConverter(typeof(AliasesJsonConverter<Renamed>))]
        public class Renamed
        {
            [Aliases("user_name", "login")]
            public string Username { get; set; }
            public string Name { get; set; }
        }

        [Fact]
        public void AliasesConverter_ReadsAnAliasOnlyWhenTheNameIsAbsent()
        {
            Assert.Equal("bob", JsonConvert.DeserializeObject<Renamed>("{\"login\":\"bob\",\"Name\":\"n\"}").Username);
            Assert.Equal("carol", JsonConvert.DeserializeObject<Renamed>("{\"username\":\"carol\",\"login\":\"bob\"}").Username);
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}

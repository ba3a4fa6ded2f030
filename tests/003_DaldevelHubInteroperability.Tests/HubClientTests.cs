using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Daldevel.Hub.Interoperability.Common;
using Daldevel.Hub.Interoperability.Entities.Authentication;
using Daldevel.Hub.Interoperability.Exceptions;
using Daldevel.Hub.Interoperability.Manager;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Daldevel.Hub.Interoperability.Tests
{
    public class HubClientTests : IDisposable
    {
        private const string MasterKey = "master key";
        private static readonly Guid VaultId = Guid.NewGuid();
        private static readonly Guid EntryId = Guid.NewGuid();

        private readonly HubServer.HubServer server;
        private readonly string host;

        public HubClientTests()
        {
            var data = JObject.FromObject(new
            {
                vaults = new[]
                {
                    new
                    {
                        id = VaultId, name = "Servers", description = "hosts",
                        entries = new[] { new { id = EntryId, name = "Web", host = "web1", username = "admin", password = "S3cret, \"quoted\"" } },
                    },
                },
            });
            var port = FreePort();
            host = "http://127.0.0.1:" + port;
            server = new HubServer.HubServer(data, MasterKey, "1.5.0", "access", "refresh");
            server.Start(port);
        }

        public void Dispose()
        {
            server.Stop();
        }

        private LucidContext Context(string accessToken, string refreshToken = "refresh")
        {
            return new LucidContext("client", new LucidTokens { AccessToken = accessToken, RefreshToken = refreshToken }, host);
        }

        [Fact]
        public void Connect_ReadsVaultsAndEntries_DecryptingOnlyWhenAsked()
        {
            var instance = HubManager.Connect(host, MasterKey, Context("access"));

            var vaults = instance.GetVaults();
            Assert.Equal(SaveResult.Success, vaults.Result);
            Assert.Equal("Servers", Assert.Single(vaults.Data).Name);
            Assert.Equal("hosts", instance.GetVault(VaultId).Data.Description);

            var summary = Assert.Single(instance.GetEntrySummaries(VaultId).Data);
            Assert.Equal(EntryId, summary.Id);
            Assert.Null(summary.Password);

            var entry = instance.GetEntry(EntryId, true);
            Assert.Equal(SaveResult.Success, entry.Result);
            Assert.Equal(VaultId, entry.Data.VaultId);
            Assert.Equal("S3cret, \"quoted\"", entry.Data.Password);
            Assert.Null(instance.GetEntry(EntryId, false).Data.Password);
        }

        [Fact]
        public void ExpiredAccessToken_IsRefreshedAndTheRequestSentAgain()
        {
            var context = Context("expired");
            LucidTokens updated = null;
            context.OnUpdateLucidTokens += (sender, tokens) => updated = tokens;

            var instance = HubManager.Connect(host, MasterKey, context);

            Assert.NotNull(updated);
            Assert.Equal(server.AccessToken, context.Tokens.AccessToken);
            Assert.Equal(SaveResult.Success, instance.GetVaults().Result);
        }

        [Fact]
        public void RefusedRefreshToken_FailsTheConnection()
        {
            var context = Context("expired", "revoked");

            var ex = Assert.Throws<HubException>(() => HubManager.Connect(host, MasterKey, context));

            Assert.Equal(SaveResult.Error, ex.Result);
            Assert.Equal("expired", context.Tokens.AccessToken);
        }

        [Fact]
        public void WrongMasterKey_ThrowsInvalidMasterKey()
        {
            var ex = Assert.Throws<InvalidMasterKeyHubException>(() => HubManager.Connect(host, "wrong key", Context("access")));

            Assert.Equal(SaveResult.Forbidden, ex.Result);
        }

        [Fact]
        public void ServerFailure_ComesBackAsErrorWithItsDetail()
        {
            var instance = HubManager.Connect(host, MasterKey, Context("access"));
            var missing = Guid.NewGuid();

            var vault = instance.GetVault(missing);

            Assert.Equal(SaveResult.Error, vault.Result);
            Assert.Null(vault.Data);
            Assert.Contains("Vault " + missing + " not found", vault.DetailedMessage);
        }

        [Fact]
        public void UnreachableServer_ThrowsHubException()
        {
            var ex = Assert.Throws<HubException>(() => HubManager.Connect("http://127.0.0.1:" + FreePort(), MasterKey, Context("access")));

            Assert.Equal(SaveResult.Error, ex.Result);
        }

        [Fact]
        public void MalformedServerInformation_ThrowsDataBadFormat()
        {
            var port = FreePort();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                new Thread(() =>
                {
                    var context = listener.GetContext();
                    var body = Encoding.UTF8.GetBytes("{ not json");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }) { IsBackground = true }.Start();

                var ex = Assert.Throws<HubException>(() => HubManager.Connect("http://127.0.0.1:" + port, MasterKey, Context("access")));

                Assert.Equal(SaveResult.DataBadFormat, ex.Result);
            }
        }

        [Fact]
        public void Registry_KeepsOneInstancePerHostAndEmail()
        {
            var instance = HubManager.Connect(host, MasterKey, Context("access"));

            HubInstanceRegistry.Set(host, "User@Example.lan", instance);

            Assert.True(HubInstanceRegistry.Has(host.ToUpperInvariant(), "user@example.lan"));
            Assert.Same(instance, HubInstanceRegistry.Get(host, "user@example.lan"));
            Assert.False(HubInstanceRegistry.Has(host, "other@example.lan"));
            Assert.Null(HubInstanceRegistry.Get(host, "other@example.lan"));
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

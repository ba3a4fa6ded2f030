using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using ExchangeAuthentication.Managers;
using ExchangeAuthentication.Utilities;
using GraphService;
using Microsoft.Graph;
using Microsoft.Kiota.Abstractions.Authentication;
using Xunit;

namespace ExchangeAuthentication.Tests
{
    public class PermissionsManagerTests : IDisposable
    {
        private const string AppId = "2b7e151c-28ae-4d2a-abf7-158809cf4f3c";
        private readonly GraphServer server;
        private readonly GraphServiceClient graph;
        private readonly string iniPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");

        public PermissionsManagerTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = new GraphServer(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "graph-data.json"));
            server.Start();
            graph = new GraphServiceClient(new HttpClient(), new AnonymousAuthenticationProvider(), server.BaseUrl);
            Utility.ini = new IniFile(iniPath);
        }

        public void Dispose()
        {
            server.Dispose();
            File.Delete(iniPath);
        }

        [Fact]
        public void DefaultPermissionSetAsksMailThenDocumentsThenGraph()
        {
            var resources = PermissionsManager.GetAPIPermissions();

            Assert.Equal(new[] { "00000002-0000-0ff1-ce00-000000000000", "00000003-0000-0ff1-ce00-000000000000", "00000003-0000-0000-c000-000000000000" },
                resources.Select(r => r.ResourceAppId));
            Assert.All(resources, r => Assert.Contains(r.ResourceAccess, a => a.Type == "Role"));
            Assert.All(resources, r => Assert.Contains(r.ResourceAccess, a => a.Type == "Scope"));
        }

        [Fact]
        public async Task GrantsEveryRoleAndScopeOnANewServicePrincipal()
        {
            var resources = PermissionsManager.GetAPIPermissions();
            var manager = new PermissionsManager(graph);

            Assert.True(await manager.AddGrants(AppId, resources));

            var app = await manager.GetServicePrincipal(AppId, false);
            var roles = (await graph.ServicePrincipals[app.Id].AppRoleAssignments.GetAsync()).Value;
            int expectedRoles = resources.Sum(r => r.ResourceAccess.Where(a => a.Type == "Role").Select(a => a.Id).Distinct().Count());
            Assert.Equal(expectedRoles, roles.Count);
            var grants = (await graph.Oauth2PermissionGrants.GetAsync()).Value.Where(g => g.ClientId == app.Id).ToList();
            Assert.Equal(3, grants.Count);
            Assert.Contains(grants, g => g.Scope.Split(' ').Contains("EWS.AccessAsUser.All"));
            string ini = File.ReadAllText(iniPath);
            Assert.Contains("[ROLES]", ini);
            Assert.DoesNotContain("NOT OK", ini);
            Assert.Equal(expectedRoles, ini.Split('\n').Count(l => l.Trim().EndsWith("=OK")));
        }

        [Fact]
        public async Task AnAppThatDoesNotExistGetsNoServicePrincipal()
        {
            const string unknown = "9d1f0b7e-0000-4000-8000-00000000dead";
            var manager = new PermissionsManager(graph);

            await Assert.ThrowsAnyAsync<Exception>(() => manager.AddGrants(unknown, PermissionsManager.GetAPIPermissions()));

            Assert.Null(await manager.GetServicePrincipal(unknown, false));
            Assert.False(File.Exists(iniPath));
        }
    }
}

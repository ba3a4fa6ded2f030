using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using InventoryServiceApi;
using VimPbmApi;
using VimSpsApi;
using Xunit;
using Vim = VimApi;

namespace VimPbmApi.Tests
{
    /// <summary>
    /// Starts the management server stand-in on a free 127.0.0.1 port, logs in once through the vim25 client and
    /// hands its session to the storage policy, storage profile and tag clients of the test classes that share it.
    /// </summary>
    public class ManagementServer : IDisposable
    {
        public Vim25Server.Vim25Server Server { get; }
        public string BaseUrl { get; }
        public CookieContainer Cookies { get; } = new CookieContainer();
        public string Session { get; }
        private readonly Vim.VimService _vim;
        private readonly Vim.ServiceContent _content;

        public ManagementServer()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = new Vim25Server.Vim25Server(port, Path.Combine(Path.GetDirectoryName(typeof(ManagementServer).Assembly.Location), "inventory.xml"), "administrator", "secret");
            Server.Start();
            BaseUrl = "http://127.0.0.1:" + port;
            _vim = new Vim.VimService { Url = BaseUrl + "/sdk", CookieContainer = Cookies };
            _content = _vim.RetrieveServiceContent(new Vim.ManagedObjectReference { type = "ServiceInstance", Value = "ServiceInstance" });
            _vim.Login(_content.sessionManager, "administrator", "secret", null);
            Session = Cookies.GetCookies(new Uri(BaseUrl)).Cast<Cookie>().First().Value;
        }

        public PbmService Pbm(string session = null)
        {
            return new PbmService { Url = BaseUrl + "/pbm/sdk", vcSessionCookieValue = new VimPbmApi.vcSessionCookie { Value = session ?? Session } };
        }

        public SpsService Sps()
        {
            return new SpsService { Url = BaseUrl + "/sps/sdk", vcSessionCookieValue = new VimSpsApi.vcSessionCookie { Value = Session } };
        }

        public DataserviceService Tags(CookieContainer cookies = null)
        {
            return new DataserviceService { Url = BaseUrl + "/sdk/dataservice", CookieContainer = cookies ?? Cookies };
        }

        public void Dispose()
        {
            _vim.Logout(_content.sessionManager);
            Server.Stop();
        }
    }

    [CollectionDefinition("management server")]
    public class ManagementServerCollection : ICollectionFixture<ManagementServer>
    {
    }
}

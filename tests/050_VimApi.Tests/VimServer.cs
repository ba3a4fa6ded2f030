using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using VimApi;
using Xunit;

namespace VimApi.Tests
{
    /// <summary>
    /// Starts the vim25 stand-in on a free 127.0.0.1 port for the test classes that share it, and stops it.
    /// </summary>
    public class VimServer : IDisposable
    {
        public const string User = "administrator";
        public const string Password = "secret";

        public Vim25Server.Vim25Server Server { get; }
        public string Url { get; }

        public VimServer()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string inventory = Path.Combine(Path.GetDirectoryName(typeof(VimServer).Assembly.Location), "inventory.xml");
            Server = new Vim25Server.Vim25Server(port, inventory, User, Password);
            Server.Start();
            Url = "http://127.0.0.1:" + port + "/sdk";
        }

        public void Dispose()
        {
            Server.Stop();
        }

        public static readonly ManagedObjectReference ServiceInstance = new ManagedObjectReference { type = "ServiceInstance", Value = "ServiceInstance" };

        public VimService Connect(out ServiceContent content, string password = Password)
        {
            VimService service = new VimService { Url = Url, CookieContainer = new CookieContainer() };
            content = service.RetrieveServiceContent(ServiceInstance);
            service.Login(content.sessionManager, User, password, null);
            return service;
        }

        public static object Read(VimService service, ServiceContent content, ManagedObjectReference obj, string path)
        {
            PropertyFilterSpec spec = new PropertyFilterSpec
            {
                propSet = new[] { new PropertySpec { type = obj.type, pathSet = new[] { path } } },
                objectSet = new[] { new ObjectSpec { obj = obj } }
            };
            ObjectContent[] found = service.RetrieveProperties(content.propertyCollector, new[] { spec });
            return found.Length == 0 || found[0].propSet.Length == 0 ? null : found[0].propSet[0].val;
        }

        public static TaskInfo Wait(VimService service, ServiceContent content, ManagedObjectReference task)
        {
            TaskInfo info;
            do
            {
                info = (TaskInfo)Read(service, content, task, "info");
            }
            while (info.state == TaskInfoState.queued || info.state == TaskInfoState.running);
            return info;
        }
    }

    [CollectionDefinition("vim25")]
    public class VimCollection : ICollectionFixture<VimServer>
    {
    }
}

// Stand-in for a probe's update-cache service: UpdateCacheService.exe [port] [data folder]
// [authentication key] (else Port, DataFolder, AuthenticationKey of its config) serves
// NUSPublic.UpdateService on tcp://127.0.0.1:<port>/UpdateService (calls must carry the key) and
// NUSAdministration.Administration on ipc://NUSAdmin/Administration, until it is stopped.
using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;

namespace UpdateCacheService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"]);
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["DataFolder"]);
            string key = args.Length > 2 ? args[2] : ConfigurationManager.AppSettings["AuthenticationKey"];
            CacheStore.Current = new CacheStore(data, key);

            IDictionary tcp = new Hashtable { { "port", port }, { "bindTo", "127.0.0.1" }, { "name", "UpdateService" } };
            ChannelServices.RegisterChannel(new TcpServerChannel(tcp, NUSPublic.SinkHelper.SetupServerSink(key)), false);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(NUSPublic.UpdateService), "UpdateService", WellKnownObjectMode.Singleton);
            ChannelServices.RegisterChannel(new IpcServerChannel("NUSAdmin"), false);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(NUSAdministration.Administration), "Administration", WellKnownObjectMode.Singleton);

            Console.WriteLine("Update cache stand-in on tcp://127.0.0.1:{0}/UpdateService and ipc://NUSAdmin/Administration, data in {1}", port, data);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

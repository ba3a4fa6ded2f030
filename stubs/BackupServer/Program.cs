// Stand-in for the backup server (a server that commands other machines, not rebuilt here). It serves
// the backup service ("CylenoBackupService") and the catalog manager ("CatalogManager") by .NET remoting
// over TCP on 127.0.0.1, from a data file that a test or a user writes:
//
//   <BackupServer port="9392" catalogPort="9393" version="9.5">
//     <Backup id="{guid}" job="Daily">
//       <Oib id="{guid}" object="vm1" time="2026-11-01T10:00:00" indexed="true" />
//     </Backup>
//     <Catalog server="HOST">          (server "." is this machine)
//       <Vm name="vm1"><Point folder="20261101100000_{guid}" /></Vm>
//     </Catalog>
//   </BackupServer>
//
// Changes (catalog points removed, restores started, deploy statistics) are written back to the file.
// "BackupServer.exe service NAME" instead hosts an idle service NAME under stubs/ServiceControl, for the
// services that the tools stop and start.
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.ServiceProcess;
using System.Threading;

namespace BackupServer
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length == 2 && args[0] == "service")
            {
                ServiceBase.Run(new ServiceBase[] { new IdleService { ServiceName = args[1] } });
                return 0;
            }
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: BackupServer.exe DATA.xml | BackupServer.exe service NAME");
                return 2;
            }

            var data = new ServerData(args[0]);
            Listen("backup", data.Port);
            Listen("catalog", data.CatalogPort);
            RemotingServices.Marshal(new BackupService(data), "CylenoBackupService");
            RemotingServices.Marshal(new CatalogManager(data), "CatalogManager");
            RemotingServices.Marshal(new LinuxFlrService(data), "LinuxFlrService");
            Console.WriteLine("Backup server stand-in listens on 127.0.0.1:{0} (backup service) and 127.0.0.1:{1} (catalog manager).",
                data.Port, data.CatalogPort);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        private static void Listen(string name, int port)
        {
            var properties = new Hashtable { { "name", name }, { "port", port }, { "bindTo", "127.0.0.1" } };
            ChannelServices.RegisterChannel(new TcpServerChannel(properties, null), false);
        }
    }

    internal class IdleService : ServiceBase
    {
        protected override void OnStart(string[] args)
        {
            Console.WriteLine("Service [{0}] started.", ServiceName);
        }

        protected override void OnStop()
        {
            Console.WriteLine("Service [{0}] stopped.", ServiceName);
        }
    }
}

// Starts the distributed-file-system stand-in (DfsServer.cs) with the port and superuser of
// DfsServer.exe.config; stops on Enter, or, started without input, runs until it is killed.
namespace DfsServer
{
    using System;
    using System.Configuration;
    using System.Threading;

    public static class Program
    {
        public static void Main()
        {
            var settings = ConfigurationManager.AppSettings;
            var server = new DfsServer(settings["Superuser"]);
            server.Start(int.Parse(settings["Port"]));
            Console.WriteLine("File-system stand-in listening on http://127.0.0.1:" + settings["Port"] + "/webhdfs/v1");
            if (Console.In.ReadLine() == null)
            {
                Thread.Sleep(Timeout.Infinite);
            }

            server.Stop();
        }
    }
}

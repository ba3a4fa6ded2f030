// Starts the archive-vault stand-in (ArchiveVaultServer.cs) with the port and key pair of
// ArchiveVaultServer.exe.config; stops on Enter, or, started without input, runs until it is killed.
namespace ArchiveVaultServer
{
    using System;
    using System.Configuration;
    using System.Threading;

    public static class Program
    {
        public static void Main()
        {
            var settings = ConfigurationManager.AppSettings;
            var server = new ArchiveVaultServer(settings["AccessKey"], settings["SecretKey"]);
            server.Start(int.Parse(settings["Port"]));
            Console.WriteLine("Archive-vault stand-in listening on http://127.0.0.1:" + settings["Port"] + "/");
            if (Console.In.ReadLine() == null)
            {
                Thread.Sleep(Timeout.Infinite);
            }

            server.Stop();
        }
    }
}

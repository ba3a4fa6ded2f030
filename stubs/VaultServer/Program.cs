// Starts the vault stand-in (VaultServer.cs) with the settings of VaultServer.exe.config and the
// data of the file that its DataFile setting names; "-port N" and "-data FILE" on the command
// line override them. Stops on Enter, or, started without input (in the background), runs until
// it is killed.
namespace VaultServer
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.Threading;
    using Newtonsoft.Json.Linq;

    public static class Program
    {
        public static void Main(string[] args)
        {
            var settings = ConfigurationManager.AppSettings;
            var dataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Argument(args, "-data") ?? settings["DataFile"]);
            var port = int.Parse(Argument(args, "-port") ?? settings["Port"]);
            var server = new VaultServer(JObject.Parse(File.ReadAllText(dataFile)));

            server.Start(port);
            Console.WriteLine("Vault stand-in listening on http://127.0.0.1:" + port + "/");

            if (Console.In.ReadLine() == null)
            {
                Thread.Sleep(Timeout.Infinite);
            }

            server.Stop();
        }

        private static string Argument(string[] args, string name)
        {
            var index = Array.IndexOf(args, name);
            return index >= 0 && index + 1 < args.Length ? args[index + 1] : null;
        }
    }
}

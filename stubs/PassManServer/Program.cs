// Starts the password-manager stand-in (PassManServer.cs) on the port of its Port setting with the
// data of the file that its DataFile setting names; stops on Enter, or, started without input (in
// the background), runs until it is killed.
namespace PassManServer
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.Threading;
    using Newtonsoft.Json.Linq;

    public static class Program
    {
        public static void Main()
        {
            var settings = ConfigurationManager.AppSettings;
            var dataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, settings["DataFile"]);
            var port = int.Parse(settings["Port"]);
            var server = new PassManServer(JObject.Parse(File.ReadAllText(dataFile)));

            server.Start(port);
            Console.WriteLine("Password-manager stand-in listening on http://127.0.0.1:" + port + "/");

            if (Console.In.ReadLine() == null)
            {
                Thread.Sleep(Timeout.Infinite);
            }

            server.Stop();
        }
    }
}

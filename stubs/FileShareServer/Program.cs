// Starts the file-share stand-in (FileShareServer.cs) with the port, account and key of
// FileShareServer.exe.config; stops on Enter, or, started without input, runs until it is killed.
namespace FileShareServer
{
    using System;
    using System.Configuration;
    using System.Threading;

    public static class Program
    {
        public static void Main()
        {
            var settings = ConfigurationManager.AppSettings;
            var server = new FileShareServer(settings["Account"], settings["AccessKey"]);
            server.Start(int.Parse(settings["Port"]));
            Console.WriteLine("File-share stand-in listening on http://127.0.0.1:" + settings["Port"] + "/");
            if (Console.In.ReadLine() == null)
            {
                Thread.Sleep(Timeout.Infinite);
            }

            server.Stop();
        }
    }
}

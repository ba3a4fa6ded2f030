// Starts the bucket-service stand-in (BucketServer.cs) with the port and application key of
// BucketServer.exe.config; stops on Enter, or, started without input, runs until it is killed.
namespace BucketServer
{
    using System;
    using System.Configuration;
    using System.Threading;

    public static class Program
    {
        public static void Main()
        {
            var settings = ConfigurationManager.AppSettings;
            var server = new BucketServer(settings["ApplicationKeyId"], settings["ApplicationKey"]);
            server.Start(int.Parse(settings["Port"]));
            Console.WriteLine("Bucket-service stand-in listening on http://127.0.0.1:" + settings["Port"] + "/");
            if (Console.In.ReadLine() == null)
            {
                Thread.Sleep(Timeout.Infinite);
            }

            server.Stop();
        }
    }
}

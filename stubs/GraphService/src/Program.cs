// Starts the Graph service stand-in on 127.0.0.1 with the port and data file of App.config
// (or given as arguments: port, data file) until Enter is pressed, or until killed when it has no input.
using System;
using System.Configuration;

namespace GraphService
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            int port = int.Parse(args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"]);
            string dataFile = args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["DataFile"];
            using (var server = new GraphServer(port, dataFile))
            {
                server.Start();
                Console.WriteLine("Graph service stand-in at " + server.BaseUrl);
                if (Console.ReadLine() == null)
                    System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }
    }
}

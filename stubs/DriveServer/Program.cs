// Starts the drive-service stand-in (DriveServer.cs) with the port, client, token lifetime, proxy
// user and certificate of DriveServer.exe.config; stops on Enter, or, started without input, runs
// until it is killed.
namespace DriveServer
{
    using System;
    using System.Configuration;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading;

    public static class Program
    {
        public static void Main()
        {
            var settings = ConfigurationManager.AppSettings;
            var server = new DriveServer(settings["ClientId"], settings["ClientSecret"]);
            server.SignIn.TokenLifetime = int.Parse(settings["TokenLifetime"]);
            if (!string.IsNullOrEmpty(settings["ProxyUser"]))
            {
                server.RequireProxyLogin(settings["ProxyUser"], settings["ProxyPassword"]);
            }

            if (!string.IsNullOrEmpty(settings["CertificateFile"]))
            {
                server.Certificate = new X509Certificate2(settings["CertificateFile"], settings["CertificatePassword"]);
            }

            server.Start(int.Parse(settings["Port"]));
            Console.WriteLine("Drive-service stand-in listening on http://127.0.0.1:" + settings["Port"] + "/");
            if (Console.In.ReadLine() == null)
            {
                Thread.Sleep(Timeout.Infinite);
            }

            server.Stop();
        }
    }
}

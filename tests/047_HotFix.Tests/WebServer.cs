using System.IO;
using Microsoft.Win32;

namespace HotFix.Tests
{
    /// <summary>
    /// Makes the web server that the stand-in in stubs/WebAdministration reads: the InetStp key
    /// and an applicationHost.config with one site.
    /// </summary>
    internal static class WebServer
    {
        private const string Key = @"Software\Microsoft\InetStp";

        public static string Install(Wizard wizard, string site, string state, string bindings)
        {
            string folder = Path.Combine(wizard.Folder, "inetsrv");
            string config = wizard.Write(Path.Combine("inetsrv", "config", "applicationHost.config"),
                "<configuration><system.applicationHost><sites>" +
                "<site name=\"" + site + "\" id=\"1\" state=\"" + state + "\"><bindings>" + bindings + "</bindings></site>" +
                "</sites></system.applicationHost></configuration>");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Key))
            {
                key.SetValue("ProductString", "Web Server 10");
                key.SetValue("MajorVersion", 10, RegistryValueKind.DWord);
                key.SetValue("InstallPath", folder);
            }
            return config;
        }

        public static void Uninstall()
        {
            Registry.LocalMachine.DeleteSubKeyTree(Key);
        }
    }
}

// Test fake of the product's WMI server installer: it registers nothing with WMI; each call is
// recorded as a line "<method> <server path>" in wmi-installer.log beside this library.
using System.IO;

namespace Cyleno.Backup.WmiServer.Core
{
    public class CWmiInstaller
    {
        public void MsiInstall(string wmiServerPath)
        {
            Record("MsiInstall", wmiServerPath);
        }

        public void MsiUninstall(string wmiServerPath)
        {
            Record("MsiUninstall", wmiServerPath);
        }

        private void Record(string method, string wmiServerPath)
        {
            string log = Path.Combine(Path.GetDirectoryName(typeof(CWmiInstaller).Assembly.Location), "wmi-installer.log");
            File.AppendAllText(log, method + " " + wmiServerPath + "\n");
        }
    }
}

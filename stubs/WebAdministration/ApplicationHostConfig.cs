// Stand-in for the web server's configuration store: the applicationHost.config file under the
// server's install folder, which the registry names (HKLM\Software\Microsoft\InetStp, InstallPath).
// Site run states, which the real server keeps in its process manager, are kept in the site's
// "state" attribute here.
using System.IO;
using System.Xml.Linq;
using Microsoft.Win32;

namespace Microsoft.Web.Administration
{
    internal static class ApplicationHostConfig
    {
        public static string FilePath
        {
            get
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\InetStp"))
                {
                    string installPath = key == null ? null : key.GetValue("InstallPath") as string;
                    if (string.IsNullOrEmpty(installPath))
                    {
                        throw new FileNotFoundException("The web server is not installed (no InetStp InstallPath).");
                    }
                    return Path.Combine(Path.Combine(installPath, "config"), "applicationHost.config");
                }
            }
        }

        public static XDocument Load(out string path)
        {
            path = FilePath;
            return XDocument.Load(path);
        }

        public static XElement Sites(XDocument doc)
        {
            return doc.Root.Element("system.applicationHost").Element("sites");
        }
    }
}

using System;
using System.IO;

namespace dradaria.agent.framework.util
{
    /// <summary>
    /// Folders of the remote-support agent (MSPA) that the remote-control maintenance installs: its
    /// settings in Config/MSPA, the installed agent in MSPA under the appliance's base folder.
    /// </summary>
    public static partial class Utility
    {
        public static string GetMSPAConfigFolder()
        {
            return Path.Combine(GetConfigFolder(), "MSPA");
        }

        public static string GetMSPAInstallFolder()
        {
            return Path.Combine(ApplianceBaseDirectory, "MSPA");
        }

        public static string GetMSPAServiceExecutablePath()
        {
            return Path.Combine(GetMSPAInstallFolder(), "MSPAService.exe");
        }

        public static string GetMSPAUninstallerPath()
        {
            return Path.Combine(GetMSPAInstallFolder(), "Uninstall.exe");
        }

        public static bool Is64BitWindows()
        {
            return Environment.Is64BitOperatingSystem;
        }
    }
}

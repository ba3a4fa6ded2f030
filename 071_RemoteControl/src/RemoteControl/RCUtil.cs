using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using dradaria.agent.framework.util;

namespace RemoteControl
{
    public static class RCUtil
    {
        private const string RSM_DISPLAY_NAME = "Remote Support Manager";

        public static void KillProcess(string processName)
        {
            foreach (Process process in Process.GetProcessesByName(processName))
            {
                process.Kill();
                process.WaitForExit(10000);
            }
        }

        public static void DeleteFolder(string path)
        {
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
        }

        /// <summary>
        /// The installed version of the remote support manager (NRM): DisplayVersion of its uninstall
        /// entry; null when it is not installed.
        /// </summary>
        public static Version GetNRMVersion()
        {
            string uninstall = (Utility.Is64BitWindows() ? @"Software\Wow6432Node" : "Software") + @"\Microsoft\Windows\CurrentVersion\Uninstall";
            using (RegistryKey products = Registry.LocalMachine.OpenSubKey(uninstall))
            {
                if (products == null)
                {
                    return null;
                }
                foreach (string name in products.GetSubKeyNames())
                {
                    using (RegistryKey product = products.OpenSubKey(name))
                    {
                        Version version;
                        if (RSM_DISPLAY_NAME.Equals(product.GetValue("DisplayName")) && Version.TryParse(Convert.ToString(product.GetValue("DisplayVersion")), out version))
                        {
                            return version;
                        }
                    }
                }
            }
            return null;
        }
    }
}

using System;
using Microsoft.Win32;

namespace dradaria.agent.FentaTra
{
    /// <summary>
    /// The installer's records of the agent or probe in the registry: its Uninstall entry (the
    /// control panel) and its installer product entry. The new version and date are written to
    /// the entry found.
    /// </summary>
    public class RegistryInstallerEntries : IRegistryInstallerEntries
    {
        private const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        private const string ProductsKey = @"SOFTWARE\Classes\Installer\Products";
        private ILogger _logger;
        private string _productName;

        public RegistryInstallerEntries(ILogger logger, bool isProbe)
        {
            _logger = logger;
            _productName = isProbe ? "Windows Software Probe" : "Windows Agent";
        }

        public bool UpdateVersionAndDate(string registryPath, string newVersion)
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(registryPath, true))
                {
                    key.SetValue("DisplayVersion", newVersion);
                    key.SetValue("InstallDate", DateTime.Now.ToString("yyyyMMdd"));
                }
                _logger.Log("RegistryInstallerEntries.UpdateVersionAndDate: {0} = {1}", registryPath, newVersion);
                return true;
            }
            catch (Exception ex)
            {
                _logger.Log("RegistryInstallerEntries.UpdateVersionAndDate: {0}", ex.Message);
                return false;
            }
        }

        public string FindVersionAndDateInConrolPanel()
        {
            return Find(UninstallKey, "DisplayName");
        }

        public string FindVersionAndDateIn_WMI_Win32_Product()
        {
            return Find(ProductsKey, "ProductName");
        }

        private string Find(string parent, string nameValue)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(parent))
            {
                if (key == null)
                {
                    return null;
                }
                foreach (string sub in key.GetSubKeyNames())
                {
                    using (RegistryKey entry = key.OpenSubKey(sub))
                    {
                        if (entry != null && _productName.Equals(entry.GetValue(nameValue) as string, StringComparison.OrdinalIgnoreCase))
                        {
                            return parent + "\\" + sub;
                        }
                    }
                }
            }
            return null;
        }
    }
}

using Microsoft.Win32;

namespace dradaria.agent.framework.util
{
    public static class RegistryUtil
    {
        private const string SAFE_BOOT_NETWORK_KEY = @"SYSTEM\CurrentControlSet\Control\SafeBoot\Network";

        /// <summary>Takes the service out of the services that start in safe mode with networking.</summary>
        public static void RemoveServiceFromSafeBootWithNetwork(string serviceName)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SAFE_BOOT_NETWORK_KEY, true))
            {
                if (key != null && key.OpenSubKey(serviceName) != null)
                {
                    key.DeleteSubKeyTree(serviceName);
                }
            }
        }
    }
}

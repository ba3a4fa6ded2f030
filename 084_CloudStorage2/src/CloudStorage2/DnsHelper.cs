/*
 * Thin wrappers for DNS settings and lookups: one reads name servers from a registry key under
 * HKEY_LOCAL_MACHINE, and the others delegate to native helpers for the default server and for
 * record queries.
 */
using Microsoft.Win32;
using nsoftware.Sys.Internal.Public;

namespace CloudStorage2
{
    sealed class DnsHelper
    {
        public static string ReadRegistryNameServer(string keyPath)
        {
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keyPath);
            // NameServer takes precedence; DhcpNameServer is read only when NameServer is missing
            // or empty, and an empty string is returned if both are.
            string servers = (string)key.GetValue("NameServer", "");
            if (servers.Length == 0)
            {
                servers = (string)key.GetValue("DhcpNameServer", "");
            }
            key.Close();
            return servers;
        }
        
        /// <summary>
        /// Retrieves the DNS servers configured for this system
        /// </summary>       
        public static string DefaultDnsServer()
        {
            return SystemIPHlpAPI.GetDnsServer();
        }
        public static void QueryDnsRecords(string name, int recordType, CDNSAPIDLL.DNSEntryCallback callback)
        {
            CDNSAPIDLL.GetDNSRecords(name, recordType, callback);
        }
    }
}

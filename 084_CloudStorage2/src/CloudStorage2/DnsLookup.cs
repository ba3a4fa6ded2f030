/*
 * Reads DNS server settings from a registry key or from the system, and runs DNS record queries,
 * each by handing the work to the platform registry API or the wrapper library.
 */
namespace CloudStorage2
{
	internal sealed class DnsLookup
	{
			public static string GetRegistryDnsServer(string a)
			{
				Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(a);
				string text = (string)registryKey.GetValue("NameServer", "");
				// When NameServer is empty it falls back to DhcpNameServer, and if both are
				// missing it returns the empty string.
				if (text.Length == 0)
				{
					text = (string)registryKey.GetValue("DhcpNameServer", "");
				}
				registryKey.Close();
				return text;
			}

			public static string GetSystemDnsServer()
			{
				return nsoftware.Sys.Internal.Public.SystemIPHlpAPI.GetDnsServer();
			}

			public static void QueryDnsRecords(string a, int b, nsoftware.Sys.Internal.Public.CDNSAPIDLL.DNSEntryCallback c)
			{
				nsoftware.Sys.Internal.Public.CDNSAPIDLL.GetDNSRecords(a, b, c);
			}
	}
}

using System.Collections;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace CloudStorage2
{
	/// <summary>The unicast addresses of this machine's network interfaces.</summary>
	internal static class LocalAddressProvider
	{
		/// <summary>The IPv4 addresses and, when includeIPv6 is set, the IPv6 ones (with their scope ids).</summary>
		internal static ArrayList GetAddresses(bool includeIPv6)
		{
			ArrayList result = new ArrayList();
			foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
			{
				foreach (UnicastIPAddressInformation info in nic.GetIPProperties().UnicastAddresses)
				{
					IPAddress address = info.Address;
					if (address.AddressFamily == AddressFamily.InterNetwork || (includeIPv6 && address.AddressFamily == AddressFamily.InterNetworkV6))
					{
						result.Add(address);
					}
				}
			}
			return result;
		}
	}
}

using System.Net;

namespace CloudStorage2
{
	/// <summary>The address a listening socket falls back to when the first one could not be used: the IPv4 wildcard.</summary>
	internal static class AnyAddressProvider
	{
		internal static IPAddress AnyAddress()
		{
			return IPAddress.Any;
		}
	}
}

// Stand-in for the SystemConfiguration framework's reachability of an address: it is reachable
// when a network interface other than the loopback one is up (for the any-address, the default
// route), or when an interface holds the address itself; no connection has to be set up first.
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;

namespace SystemConfiguration
{
	[Flags]
	public enum NetworkReachabilityFlags
	{
		TransientConnection = 1 << 0,
		Reachable = 1 << 1,
		ConnectionRequired = 1 << 2,
		IsLocalAddress = 1 << 16,
		IsDirect = 1 << 17,
	}

	public class NetworkReachability : IDisposable
	{
		readonly IPAddress address;

		public NetworkReachability(IPAddress address)
		{
			this.address = address;
		}

		public bool Schedule()
		{
			return true;
		}

		public bool TryGetFlags(out NetworkReachabilityFlags flags)
		{
			flags = 0;
			var up = NetworkInterface.GetAllNetworkInterfaces().Where(n => n.OperationalStatus == OperationalStatus.Up).ToArray();
			if (up.Any(n => n.GetIPProperties().UnicastAddresses.Any(u => u.Address.Equals(address))))
			{
				flags = NetworkReachabilityFlags.Reachable | NetworkReachabilityFlags.IsLocalAddress | NetworkReachabilityFlags.IsDirect;
			}
			else if (up.Any(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback))
			{
				flags = NetworkReachabilityFlags.Reachable;
			}

			return true;
		}

		public void Dispose()
		{
		}
	}
}

namespace Foundation
{
	public partial class NSArray
	{
		/// <summary>
		/// The handle of the item at the index.
		/// </summary>
		public IntPtr ValueAt(nuint index)
		{
			return GetItem<NSObject>(index).Handle;
		}
	}
}

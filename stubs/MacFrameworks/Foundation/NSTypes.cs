// Stand-in for the macOS Foundation types that the bindings only pass along (NSArray, NSCoder)
// and the host lookup (NSHost) that answers from this machine's name.
using System.Net;

namespace Foundation
{
	public partial class NSArray : NSObject
	{
	}

	public class NSCoder : NSObject
	{
	}

	public class NSHost : NSObject
	{
		public static NSHost Current
		{
			get { return new NSHost(); }
		}

		public string LocalizedName
		{
			get { return Dns.GetHostName(); }
		}
	}
}

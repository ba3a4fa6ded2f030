using System;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage
{
	/// <summary>The firewall or proxy server the component connects through.</summary>
	public class Firewall
	{
		private readonly FirewallSettings value;

		internal Firewall(FirewallSettings value)
		{
			this.value = value;
		}

		internal FirewallSettings Unwrap()
		{
			return value;
		}
	}
}

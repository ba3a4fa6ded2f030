using System;
using CloudStorage2;

namespace nsoftware.CloudStorage
{
	/// <summary>The firewall or proxy server the component connects through.</summary>
	public class Firewall
	{
		private readonly FirewallSettings2 value;

		internal Firewall(FirewallSettings2 value)
		{
			this.value = value;
		}

		internal FirewallSettings2 Unwrap()
		{
			return value;
		}
	}
}

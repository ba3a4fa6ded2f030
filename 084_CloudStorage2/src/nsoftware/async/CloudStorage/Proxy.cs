using System;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage
{
	/// <summary>The HTTP proxy the component sends its requests through.</summary>
	public class Proxy
	{
		private readonly ProxyAuthenticator value;

		internal Proxy(ProxyAuthenticator value)
		{
			this.value = value;
		}

		internal ProxyAuthenticator Unwrap()
		{
			return value;
		}
	}
}

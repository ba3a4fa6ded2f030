using System;
using CloudStorage2;

namespace nsoftware.CloudStorage
{
	/// <summary>The HTTP proxy the component sends its requests through.</summary>
	public class Proxy
	{
		private readonly AuthCredentials value;

		internal Proxy(AuthCredentials value)
		{
			this.value = value;
		}

		internal AuthCredentials Unwrap()
		{
			return value;
		}
	}
}

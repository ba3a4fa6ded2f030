using System;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage
{
	/// <summary>The OAuth settings the component authorizes with.</summary>
	public class OAuthSettings
	{
		private readonly AuthorizationRequest2 value;

		internal OAuthSettings(AuthorizationRequest2 value)
		{
			this.value = value;
		}
	}
}

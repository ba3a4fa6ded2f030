using System;
using CloudStorage2;

namespace nsoftware.CloudStorage
{
	/// <summary>The OAuth settings the component authorizes with.</summary>
	public class OAuthSettings
	{
		private readonly AuthorizationRequest value;

		internal OAuthSettings(AuthorizationRequest value)
		{
			this.value = value;
		}
	}
}

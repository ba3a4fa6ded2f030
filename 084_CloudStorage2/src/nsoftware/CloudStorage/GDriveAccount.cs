using System;
using CloudStorage2;

namespace nsoftware.CloudStorage
{
	/// <summary>The account of the signed-in drive user.</summary>
	public class GDriveAccount
	{
		private readonly SessionRecord value;

		internal GDriveAccount(SessionRecord value)
		{
			this.value = value;
		}
	}
}

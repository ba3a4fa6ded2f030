using System;
using CloudStorage2;

namespace nsoftware.CloudStorage
{
	/// <summary>The account of the signed-in user.</summary>
	public class BoxAccount
	{
		private readonly AccountData value;

		internal BoxAccount(AccountData value)
		{
			this.value = value;
		}
	}
}

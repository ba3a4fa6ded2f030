using System;
using CloudStorage2;

namespace nsoftware.CloudStorage
{
	/// <summary>The account that a B2 authorization gave.</summary>
	public class B2Account
	{
		private readonly AccountInfo value;

		internal B2Account(AccountInfo value)
		{
			this.value = value;
		}
	}
}

using System;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage
{
	/// <summary>The account that a B2 authorization gave.</summary>
	public class B2Account
	{
		private readonly AccountInfo2 value;

		internal B2Account(AccountInfo2 value)
		{
			this.value = value;
		}
	}
}

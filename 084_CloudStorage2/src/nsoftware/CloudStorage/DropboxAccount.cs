using System;
using CloudStorage2;

namespace nsoftware.CloudStorage
{
	/// <summary>The account of the signed-in user.</summary>
	public class DropboxAccount
	{
		private readonly TradeRecord value;

		internal DropboxAccount(TradeRecord value)
		{
			this.value = value;
		}
	}
}

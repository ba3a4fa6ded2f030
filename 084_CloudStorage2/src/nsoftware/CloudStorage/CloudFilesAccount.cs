using System;
using CloudStorage2;

namespace nsoftware.CloudStorage
{
	/// <summary>The account settings the component signs in with.</summary>
	public class CloudFilesAccount
	{
		private readonly ConnectionSettings value;

		internal CloudFilesAccount(ConnectionSettings value)
		{
			this.value = value;
		}

		internal ConnectionSettings Unwrap()
		{
			return value;
		}
	}
}

using System;
using CloudStorage2;

namespace nsoftware.CloudStorage
{
	/// <summary>The settings of a share link.</summary>
	public class ShareFileLink
	{
		private readonly ConnectionState value;

		internal ShareFileLink(ConnectionState value)
		{
			this.value = value;
		}

		internal ConnectionState Unwrap()
		{
			return value;
		}
	}
}

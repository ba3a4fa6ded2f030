using System;
using CloudStorage2;

namespace nsoftware.CloudStorage
{
	/// <summary>The permission settings that are applied to a folder.</summary>
	public class ShareFilePermission
	{
		private readonly FlagSet value;

		internal ShareFilePermission(FlagSet value)
		{
			this.value = value;
		}

		internal FlagSet Unwrap()
		{
			return value;
		}
	}
}

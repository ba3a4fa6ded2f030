using System;
using CloudStorage2;

namespace nsoftware.CloudStorage
{
	/// <summary>The notification settings of a vault.</summary>
	public class GlacierNotification
	{
		private readonly LabeledIndex value;

		internal GlacierNotification(LabeledIndex value)
		{
			this.value = value;
		}

		internal LabeledIndex Unwrap()
		{
			return value;
		}
	}
}

using System;
using CloudStorage2;

namespace nsoftware.CloudStorage
{
	/// <summary>The content summary of a directory.</summary>
	public class HDFSDirSummary
	{
		private readonly Journal value;

		internal HDFSDirSummary(Journal value)
		{
			this.value = value;
		}
	}
}

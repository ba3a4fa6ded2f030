using System;

namespace nsoftware.CloudStorage
{
	/// <summary>
	/// A collection property of the component, over the engine's list of entries. With readOnly
	/// set the component only reports the entries; otherwise they are the ones it sends.
	/// </summary>
	public class S3QueryParamList
	{
		private readonly object items;
		private readonly bool readOnly;

		internal S3QueryParamList(object items, bool readOnly)
		{
			this.items = items;
			this.readOnly = readOnly;
		}
	}
}

using System;

namespace nsoftware.@async.CloudStorage
{
	/// <summary>
	/// A collection property of the component, over the engine's list of entries. With readOnly
	/// set the component only reports the entries; otherwise they are the ones it sends.
	/// </summary>
	public class AzureMetadataList
	{
		private readonly object items;
		private readonly bool readOnly;

		internal AzureMetadataList(object items, bool readOnly)
		{
			this.items = items;
			this.readOnly = readOnly;
		}
	}
}

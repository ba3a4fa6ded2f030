/*
 * Relays transfer callbacks from a CloudFileSystem and turns each listed resource into a directory
 * entry on the CloudStorageClient listener.
 */
namespace CloudStorage2 {
internal sealed class ChangeEventRelay : EventRelayBase, ICloudStorage, IProgressEvents, ISslEvents
{
	private CloudFileSystem source;

	public ChangeEventRelay(CloudStorageClient listener) : base(listener)
	{
	}

	public void SetChangeOptions(CloudFileSystem client)
	{
		source = client;
	}

	protected internal override bool IsSuppressed()
	{
		return source != null && !((TransferEngine)source).IsProgressActive();
	}

	public void FireChangeList(string fileId, string time, bool removed, string driveId, int changeType)
	{
	}

	public void FirePermissionList(string id, int role, int permissionType, string emailAddress, string domain, bool allowFileDiscovery)
	{
	}

	public void FireResourceList(string id, string name, string parentIds, string mimeType, int resourceType, string createdTime, string description, string modifiedTime, long size, bool trashed)
	{
		if (base.Listener != null && !this.source.IsBusy)
		{
			// Skipped while the source is busy. The normalized name comes from the last entry of
			// GetResources(), obtained through TaskHelper.RunSync; with three resources it asks
			// Config for "NormalizedFileName[2]". A resourceType of 1 marks a folder.
			string normalizedName = TaskHelper.RunSync<string>(this.source.Config("NormalizedFileName[" + (this.source.GetResources().Count - 1).ToString() + "]"));
			base.Listener.AddDirectoryEntry(name, resourceType == 1, size, modifiedTime, normalizedName);
		}
	}

	public void FireSharedDriveList(string id, string name, string themeId, bool hidden, int colorIndex, int capabilities)
	{
	}
}
}

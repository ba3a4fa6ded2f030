/*
 * Relays transfer callbacks from a StorageClient and adds each listed resource to the
 * CloudStorageClient listener as a directory entry.
 */
namespace CloudStorage2 {
internal sealed class DriveEventRelay : EventRelayBase, IDriveApi, IProgressEvents, ISslEvents
{
	private StorageClient source;

	public DriveEventRelay(CloudStorageClient listener) : base(listener)
	{
	}

	public void SetDriveOptions(StorageClient client)
	{
		source = client;
	}

	protected internal override bool IsSuppressed()
	{
		return source != null && !source.IsProgressActive();
	}

	public void FireDriveList(string id, string name, string ownerName, int driveType, string quotaTotal, string quotaUsed)
	{
	}

	public void FireResourceList(string id, string name, string parentId, string parentPath, int resourceType, string createdTime, string modifiedTime, long size, string eTag, bool deleted)
	{
		// A resourceType of 1 marks a folder, and entries are added whatever state the source is
		// in.
		if (Listener != null) Listener.AddDirectoryEntry(name, resourceType == 1, size, modifiedTime, "");
	}
}
}

/*
 * Relays transfer callbacks from a FileSyncClient and adds listed resources to the
 * CloudStorageClient listener as directory entries.
 */
namespace CloudStorage2 {
internal sealed class MetadataEventRelay : EventRelayBase, IClientListener, IProgressEvents, ISslEvents
{
	private FileSyncClient source;

	public MetadataEventRelay(CloudStorageClient listener) : base(listener)
	{
	}

	public void SetMetadataOptions(FileSyncClient client)
	{
		source = client;
	}

	protected internal override bool IsSuppressed()
	{
		return source != null && !source.IsProgressActive();
	}

	public void FireMetadataList(string templateKey, string scope, int fieldType, string fieldKey, string displayName, string value)
	{
	}

	public void FireResourceList(string id, string name, string parentId, int resourceType, string createdTime, string modifiedTime, long size, string ownerId, string description, string sha1, bool isShared, string etag)
	{
		// Entries are skipped while the client is syncing. A resourceType of 1 marks a folder, and
		// the modified time is passed on as received.
		if (Listener != null && !source.IsSyncing) Listener.AddDirectoryEntry(name, resourceType == 1, size, modifiedTime, "");
	}
}
}

/*
 * Relays transfer callbacks from a CacheClient and adds each listed resource to the
 * CloudStorageClient listener as a directory entry.
 */
namespace CloudStorage2 {
internal sealed class SharedLinkEventRelay : EventRelayBase, IFileClient, IProgressEvents, ISslEvents
{
	private CacheClient source;

	public SharedLinkEventRelay(CloudStorageClient listener) : base(listener)
	{
	}

	public void SetSharedLinkOptions(CacheClient client)
	{
		this.source = client;
	}

	protected internal override bool IsSuppressed()
	{
		return this.source != null && !this.source.IsProgressActive();
	}

	public void FireResourceList(string id, string name, string path, int resourceType, string modifiedTime, long size, int revision, string contentHash, string sharedLink, bool isDownloadable)
	{
		// The name, not the path, becomes the entry name, and a resourceType of 1 marks a folder.
		// Entries are added regardless of the client's state.
		if (Listener != null) Listener.AddDirectoryEntry(name, resourceType == 1, size, modifiedTime, "");
	}

	public void FireSharedLinkList(string id, string name, string path, string url, int visibility, int accessLevel, string expires)
	{
	}
}
}

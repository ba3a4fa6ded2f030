/*
 * Relays transfer callbacks from a FileStorageClient and adds listed shares and resources to the
 * CloudStorageClient listener. Both kinds are skipped while the client is busy.
 */
namespace CloudStorage2 {
internal sealed class ShareEventRelay : EventRelayBase, IShareListEvents, IProgressEvents, ISslEvents
{
	private FileStorageClient source;

	public ShareEventRelay(CloudStorageClient listener) : base(listener)
	{
	}

	public void SetShareOptions(FileStorageClient client)
	{
		source = client;
	}

	protected internal override bool IsSuppressed()
	{
		return source != null && !((TransferEngine)source).IsProgressActive();
	}

	public void FireResourceList(string name, string path, string parentPath, int resourceType, string eTag, long size, string lastModified)
	{
		// Only the name is used, so the entry gets no time. A resourceType of 1 marks a folder.
		if (Listener != null && !source.IsBusy) Listener.AddDirectoryEntry(name, resourceType == 1, size, "", "");
	}

	public void FireShareList(string name, string eTag, string lastModified, int quota)
	{
		if (Listener != null && !source.IsBusy) Listener.AddDirectoryEntry(name, true, 0L, "", "");
	}
}
}

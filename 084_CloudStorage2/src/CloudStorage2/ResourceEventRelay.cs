/*
 * Relays transfer callbacks from a HadoopDfsFileSystem and adds each listed path to the
 * CloudStorageClient listener as a directory entry.
 */
namespace CloudStorage2 {
internal sealed class ResourceEventRelay : EventRelayBase, IResourceListener, IProgressEvents, ISslEvents
{
	private HadoopDfsFileSystem source;

	public ResourceEventRelay(CloudStorageClient listener) : base(listener)
	{
	}

	public void SetResourceOptions(HadoopDfsFileSystem client)
	{
		source = client;
	}

	protected internal override bool IsSuppressed()
	{
		return source != null && !source.IsProgressActive();
	}

	public void FireResourceList(string path, string owner, int resourceType, long modificationTime, long accessTime, long length, string group, string permission, string blockSize, int replication)
	{
		// The full path becomes the entry name and a resourceType of 1 marks a folder. The source
		// formats the numeric modification time.
		if (Listener != null) Listener.AddDirectoryEntry(path, resourceType == 1, length, source.FormatTimestamp(modificationTime), "");
	}
}
}

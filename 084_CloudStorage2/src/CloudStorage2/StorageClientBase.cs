namespace CloudStorage2 {
/// <summary>
/// Base of the object-store relays: turns bucket, object and prefix listings of one
/// ListingState session into directory entries of the CloudStorageClient, with the listing
/// prefix removed; metadata and part listings are ignored.
/// </summary>
internal abstract class StorageClientBase<TBucket, TObject, TPart> : EventRelayBase
	where TBucket : class where TObject : class where TPart : class
{
	private ListingState<TBucket, TObject, TPart> source;

	public StorageClientBase(CloudStorageClient listener) : base(listener)
	{
	}

	public void SetSource(ListingState<TBucket, TObject, TPart> session)
	{
		source = session;
	}

	/// <summary>
	/// Without a source nothing is suppressed; with one, transfer events pass only while its
	/// progress is active.
	/// </summary>
	protected internal override bool IsSuppressed()
	{
		return source != null && !source.IsProgressActive();
	}

	public void FireBucketList(string bucketName, string creationDate, string ownerId, string ownerName)
	{
		if (Listener != null) Listener.AddDirectoryEntry(bucketName, true, 0L, creationDate, "");
	}

	public void FireMetadataList(string name, string value)
	{
	}

	public void FireObjectList(string bucketName, string objectName, string lastModified, long size, string eTag, string ownerId, string ownerName, string uploadId, string versionId, bool latestVersion, bool deleted)
	{
		AddEntry(objectName, size, lastModified);
	}

	public void FirePartList(int partNumber, string objectName, string lastModified, long size, string eTag, string ownerId, string ownerName)
	{
	}

	public void FirePrefixList(string bucketName, string prefix)
	{
		AddEntry(prefix, 0L, "");
	}

	/// <summary>
	/// With prefix "docs/", "docs/a/" is reported as the folder "a"; the prefix itself is skipped
	/// so a folder does not list itself.
	/// </summary>
	private void AddEntry(string name, long size, string lastModified)
	{
		if (Listener == null) return;
		string prefix = source != null ? source.GetPrefix() : "";
		if (prefix.Length > 0 && name == prefix) return;
		bool isFolder = name.EndsWith("/", System.StringComparison.Ordinal);
		if (isFolder) name = StringUtil.Substring(name, 0, name.Length - 1);
		if (prefix.Length > 0 && name.StartsWith(prefix, System.StringComparison.Ordinal)) name = StringUtil.Substring(name, prefix.Length);
		Listener.AddDirectoryEntry(name, isFolder, size, lastModified, "");
	}
}
}

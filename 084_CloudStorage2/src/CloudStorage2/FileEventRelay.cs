/*
 * Relays transfer callbacks from an ObjectStore and adds listed buckets and files to the
 * CloudStorageClient listener as directory entries. Both kinds are skipped while the store is
 * deleting.
 */
using System;
namespace CloudStorage2 {
internal sealed class FileEventRelay : EventRelayBase, IApiEvents, IProgressEvents, ISslEvents
{
	private ObjectStore source;

	public FileEventRelay(CloudStorageClient listener) : base(listener)
	{
	}

	public void SetFileOptions(ObjectStore client)
	{
		source = client;
	}

	protected internal override bool IsSuppressed()
	{
		return source != null && !source.IsProgressActive();
	}

	public void FireAppKeyList(string keyId, string keyName, string capabilities, string bucketId, string namePrefix, long expirationTimestamp)
	{
	}

	public void FireBucketList(string bucketId, string bucketName, string bucketType, long revision)
	{
		// Buckets always appear as folders with size 0 and no time.
		if (Listener != null && !source.IsDeleting) Listener.AddDirectoryEntry(bucketName, true, 0L, "", "");
	}

	public void FireFileList(string fileId, string fileName, string bucketId, long size, string contentType, long uploadTimestamp, long uploadSequence, string action, string contentSha1)
	{
		if (Listener != null && !source.IsDeleting)
		{
			TextBuilder3 prefix = new TextBuilder3();
			prefix.SetText(source.GetPrefix());
			if (prefix.EqualsText(fileName)) return;
			// Folder status comes from the action text, compared case-sensitively, and only
			// folders lose a trailing slash. With prefix "photos/": "photos/raw/" with action
			// "folder" becomes the folder "raw", and "photos/a.jpg" with any other action becomes
			// the file "a.jpg".
			bool isFolder = action.Equals("folder");
			if (isFolder && fileName.EndsWith("/", System.StringComparison.Ordinal)) fileName = StringUtil.Substring(fileName, 0, fileName.Length - 1);
			if (prefix.Length() > 0 && fileName.StartsWith(prefix.ToText(), System.StringComparison.Ordinal)) fileName = StringUtil.Substring(fileName, prefix.Length());
			// The store's FormatTime turns the numeric upload timestamp into text.
			Listener.AddDirectoryEntry(fileName, isFolder, size, source.FormatTime(uploadTimestamp), "");
		}
	}

	public void FireMetadataList(string fileId, string fileName, string name, string value)
	{
	}

	public void FirePartList(int partNumber, string fileId, long size, long uploadTimestamp, string contentSha1)
	{
	}
}
}

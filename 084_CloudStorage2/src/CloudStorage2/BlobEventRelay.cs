/*
 * Relays listing and transfer callbacks from a RemoteStorageClient to a CloudStorageClient
 * listener as directory entries. SetBlobOptions has to run before any blob or prefix callback,
 * because both read source without a null check. Until source is set, IsSuppressed returns false
 * and transfer events pass straight through.
 */
using System;
namespace CloudStorage2 {
internal sealed class BlobEventRelay : EventRelayBase, IAsyncComponent, IProgressEvents, ISslEvents
{
	private RemoteStorageClient source;

	public BlobEventRelay(CloudStorageClient listener) : base(listener)
	{
	}

	public void SetBlobOptions(RemoteStorageClient client)
	{
		source = client;
	}

	/// <summary>
	/// Mutes the base class's start, end and transfer events while the source reports no active
	/// progress.
	/// </summary>
	protected internal override bool IsSuppressed()
	{
		return source != null && !source.IsProgressActive();
	}

	public void FireBlobList(string name, string snapshot, int blobType, string contentType, long contentLength, string contentMD5, string eTag, string lastModified, string leaseState, bool isCurrentVersion, bool isDeleted, int accessTier)
	{
		// Entries are dropped while the source is busy. With prefix "docs/": the name "docs/" is
		// skipped, "docs/reports/" becomes the folder "reports", and "docs/a.txt" becomes the file
		// "a.txt".
		if (Listener != null && !source.IsBusy)
		{
			TextBuilder3 prefix = new TextBuilder3();
			prefix.SetText(source.GetPrefix());
			if (prefix.EqualsText(name)) return;
			bool isFolder = name.EndsWith("/", System.StringComparison.Ordinal);
			if (isFolder) name = StringUtil.Substring(name, 0, name.Length - 1);
			if (prefix.Length() > 0 && name.StartsWith(prefix.ToText(), System.StringComparison.Ordinal)) name = StringUtil.Substring(name, prefix.Length());
			Listener.AddDirectoryEntry(name, isFolder, contentLength, lastModified, "");
		}
	}

	public void FireBlockList(string name, int size, int blockType)
	{
	}

	public void FireContainerList(string name, string lastModified, string eTag, bool hasLegalHold, int leaseState)
	{
		if (Listener != null) Listener.AddDirectoryEntry(name, true, 0L, lastModified, "");
	}

	public void FireMetadataList(string name, string value, string blobName, string containerName, string snapshot)
	{
	}

	/// <summary>
	/// Names are handled the same way as in FireBlobList, but this callback has no size or modified
	/// time, so 0 and an empty string are passed.
	/// </summary>
	public void FirePrefixList(string name)
	{
		if (Listener != null && !source.IsBusy)
		{
			TextBuilder3 prefix = new TextBuilder3();
			prefix.SetText(source.GetPrefix());
			if (prefix.EqualsText(name)) return;
			bool isFolder = name.EndsWith("/", System.StringComparison.Ordinal);
			if (isFolder) name = StringUtil.Substring(name, 0, name.Length - 1);
			if (prefix.Length() > 0 && name.StartsWith(prefix.ToText(), System.StringComparison.Ordinal)) name = StringUtil.Substring(name, prefix.Length());
			Listener.AddDirectoryEntry(name, isFolder, 0L, "", "");
		}
	}
}
}

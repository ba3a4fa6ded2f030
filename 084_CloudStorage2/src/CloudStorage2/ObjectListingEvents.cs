/*
 * Turns blob, prefix and container listing callbacks into directory entries on the listener.
 * SetListing has to run first, because the blob and prefix events read the provider's QuietListing
 * and CurrentPrefix without a null check. Blobs and prefixes go through the same steps: skip the
 * entry that matches the prefix, treat a trailing slash as a directory and strip the prefix to get
 * a relative name. Containers skip all of that and are always reported as directories.
 * IsSuppressed follows the same provider rule as the other listing classes. The block and metadata
 * callbacks are empty.
 */
using System;

namespace CloudStorage2 {
	internal sealed class ObjectListingEvents : EventRaiserBase, IBlobListEvents, ITransferEvents, ISslEventSink {
		public ObjectListingEvents(CloudTransferClient listener) : base(listener) {
		}

		private AzureBlobProvider provider;

		public void SetListing(AzureBlobProvider request) {
			provider = request;
		}

		protected internal override bool IsSuppressed() {
			// Suppresses start, end and transfer events only when a provider is set and its
			// GetCodePage result isn't true.
			return (provider != null && ((IEngineOptions) provider).GetCodePage() != true);
		}

		#region Event Members
		
		// BlobList Event

		public void FireBlobList(string name, string snapshot, int blobType, string contentType, long contentLength, string contentMD5, string created, string lastModified, string eTag, bool leased, bool deleted, int accessTier) {
			if (Listener != null) {
				if (!provider.QuietListing) {
					TextBuffer filter = new TextBuffer();
					filter.SetTo(provider.CurrentPrefix());

					// Names for which the buffer's EqualsIgnoreCase check holds are skipped entirely.
					if (filter.EqualsIgnoreCase(name)) {
						return;
					}

					// Blob names have no separate folder flag, so a trailing slash alone marks a
					// directory. "trips/" is a directory, while "trips/x.jpg" is a file.
					bool isDir = name.EndsWith("/", StringComparison.Ordinal);
					if (isDir) {
						name = ByteArrayHelper.SubstringBetween(name, 0, (name.Length - 1));
					}
					// Removes the leading part of length CharCount when the name starts with AsString, leaving a
					// relative name. Names that don't match keep their full form.
					if (filter.CharCount() > 0) {
						// For prefix "trips/" and name "trips/rome/", the slash is dropped first,
						// giving "trips/rome", and the strip then leaves "rome".
						if (name.StartsWith(filter.AsString(), StringComparison.Ordinal)) {
							name = ByteArrayHelper.SubstringStartingAt(name, filter.CharCount());
						}
					}
					// lastModified is passed through as the raw string from the callback, without
					// reformatting.
					Listener.HandleDirEntry(name, isDir, contentLength, lastModified, "");
				}
			}
		}

		// BlockList Event
		
		public void FireBlockList(string blockId, int blockType, int size) {
		}

		// ContainerList Event

		public void FireContainerList(string name, string lastModified, string eTag, bool leased, int publicAccess) {
			// Not gated by QuietListing or by the prefix, so every container is reported as a
			// directory with size 0.
			if (Listener != null) {
				Listener.HandleDirEntry(name, true, 0, lastModified, "");
			}
		}
		
		// MetadataList Event

		public void FireMetadataList(string name, string value, string container, string blob, string snapshot) {
		}

		// PrefixList Event

		public void FirePrefixList(string prefix) {
			if (Listener != null) {
				if (!provider.QuietListing) {
					TextBuffer filter = new TextBuffer();
					filter.SetTo(provider.CurrentPrefix());

					if (filter.EqualsIgnoreCase(prefix)) {
						return;
					}

					// Prefixes go through the same filtering as blobs but are reported with size 0
					// and no date.
					bool isDir = prefix.EndsWith("/", StringComparison.Ordinal);
					if (isDir) {
						prefix = ByteArrayHelper.SubstringBetween(prefix, 0, (prefix.Length - 1));
					}
					if (filter.CharCount() > 0) {
						if (prefix.StartsWith(filter.AsString(), StringComparison.Ordinal)) {
							prefix = ByteArrayHelper.SubstringStartingAt(prefix, filter.CharCount());
						}
					}
					Listener.HandleDirEntry(prefix, isDir, 0, "", "");
				}
			}
		}

		#endregion
	}
}

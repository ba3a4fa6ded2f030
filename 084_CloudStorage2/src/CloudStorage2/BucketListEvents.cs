/*
 * Turns bucket and file listing callbacks into directory entries on the CloudTransferClient
 * listener. SetBucketRequest has to run before any listing event, because FireBucketList and
 * FireFileList read the provider without a null check, and the same provider drives IsSuppressed,
 * which the base class checks before start, end and transfer events. File entries are filtered and
 * shortened against the provider's prefix before they are passed on. The app key, metadata and
 * part callbacks do nothing.
 */
using System;

namespace CloudStorage2 {
	internal sealed class BucketListEvents : EventRaiserBase, IAppKeyListEvents, ITransferEvents, ISslEventSink {
		public BucketListEvents(CloudTransferClient listener) : base(listener) {
		}

		/// <summary>
		/// Shared by the listing events, which read QuietListing and the prefix from it, and by
		/// IsSuppressed; it is null until SetBucketRequest is called.
		/// </summary>
		private BackblazeB2Provider provider;

		public void SetBucketRequest(BackblazeB2Provider request) {
			provider = request;
		}

		protected internal override bool IsSuppressed() {
			// With no provider set nothing is suppressed; once one is set, events are held back
			// whenever GetCodePage returns anything other than true.
			return (provider != null && provider.GetCodePage() != true);
		}

		#region Event Members
		
		// AppKeyList Event

		public void FireAppKeyList(string keyId, string keyName, string capabilities, string bucketId, string namePrefix, long expiration) {
		}
		
		// BucketList Event

		public void FireBucketList(string bucketId, string bucketName, string bucketType, long revision) {
			if (Listener != null) {
				// A true QuietListing drops the entry, so a listing can run without reporting
				// entries to the listener.
				if (!provider.QuietListing) {
					// Buckets are always reported as directories, with size 0 and an empty date.
					Listener.HandleDirEntry(bucketName, true, 0, "", "");
				}
			}
		}

		// FileList Event
		
		public void FireFileList(string fileId, string fileName, string bucketId, long size, string contentType, long uploaded, long partSize, string action, string contentSha1) {
			if (Listener != null) {
				if (!provider.QuietListing) {
					TextBuffer filter = new TextBuffer();
					filter.SetTo(provider.GetPrefix());

					// An entry whose name matches the prefix itself under the buffer's
					// EqualsIgnoreCase test is not reported at all.
					if (filter.EqualsIgnoreCase(fileName)) {
						return;
					}

					// Only an exact, case-sensitive "folder" action marks a directory, and only
					// directories lose a trailing slash. For prefix "docs/" and folder "docs/a/",
					// the steps below report "a" as a directory.
					bool isDir = action.Equals("folder");
					if (isDir) {
						if (fileName.EndsWith("/", StringComparison.Ordinal)) {
							fileName = ByteArrayHelper.SubstringBetween(fileName, 0, (fileName.Length - 1));
						}
					}
					// Strips the matching prefix of length CharCount to make the name relative; other
					// names pass through whole.
					if (filter.CharCount() > 0) {
						if (fileName.StartsWith(filter.AsString(), StringComparison.Ordinal)) {
							fileName = ByteArrayHelper.SubstringStartingAt(fileName, filter.CharCount());
						}
					}
					// The uploaded number is turned into the date string by provider.FormatUploadTime.
					Listener.HandleDirEntry(fileName, isDir, size, provider.FormatUploadTime(uploaded), "");
				}
			}
		}

		// MetadataList Event
		
		public void FireMetadataList(string fileId, string fileName, string name, string value) {
		}
		
		// PartList Event

		public void FirePartList(int partNumber, string fileId, long size, long uploaded, string contentSha1) {
		}

		#endregion
	}
}

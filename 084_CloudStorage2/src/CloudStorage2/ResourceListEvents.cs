/*
 * Passes resource listing entries to the listener as directory entries, treating resourceType 1 as
 * a directory and any other value as a file. The provider set by SetResourceRequest is read for a
 * flag before each entry and for IsSuppressed. The metadata callback does nothing.
 */
namespace CloudStorage2 {
	internal sealed class ResourceListEvents : EventRaiserBase, IMetadataListEvents, ITransferEvents, ISslEventSink {
		public ResourceListEvents(CloudTransferClient listener) : base(listener) {
		}

		private SftpProvider provider;

		public void SetResourceRequest(SftpProvider request) {
			provider = request;
		}

		protected internal override bool IsSuppressed() {
			return (provider != null && ((IEngineOptions) provider).GetCodePage() != true);
		}

		#region Event Members
		
		// MetadataList Event

		public void FireMetadataList(string templateId, string field, int fieldType, string value, string path, string resourceId) {
		}
		
		// ResourceList Event

		public void FireResourceList(string id, string name, string path, int resourceType, string created, string modified, long size, string revision, string hash, string parentId, bool shared, string sharingId) {
			if (Listener != null) {
				if (!provider.b) {
					// Size and the modified string are forwarded unchanged, and no prefix
					// filtering happens here.
					Listener.HandleDirEntry(name, (resourceType == 1), size, modified, "");
				}
			}
		}

		#endregion
	}
}

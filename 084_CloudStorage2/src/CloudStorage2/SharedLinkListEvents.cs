/*
 * Passes resource listing entries to the listener as directory entries, with resourceType 1
 * marking a directory. Unlike the other listing classes, no quiet flag is checked, so every entry
 * is forwarded. The provider matters only for IsSuppressed, and the shared-link callback is empty.
 */
namespace CloudStorage2 {
	internal sealed class SharedLinkListEvents : EventRaiserBase, ISharedLinkListEvents, ITransferEvents, ISslEventSink {
		public SharedLinkListEvents(CloudTransferClient listener) : base(listener) {
		}

		private WebDavProvider provider;

		public void SetSharedLinkRequest(WebDavProvider request) {
			provider = request;
		}

		protected internal override bool IsSuppressed() {
			return (provider != null && ((IEngineOptions) provider).GetCodePage() != true);
		}

		#region Event Members
		
		// ResourceList Event

		public void FireResourceList(string id, string name, string path, int resourceType, string modified, long size, int childCount, string mimeType, string parentId, bool shared) {
			if (Listener != null) {
				// Size and modified are forwarded unchanged, and other fields such as childCount
				// are dropped.
				Listener.HandleDirEntry(name, (resourceType == 1), size, modified, "");
			}
		}
		
		// SharedLinkList Event

		public void FireSharedLinkList(string id, string name, string url, string path, int access, int linkType, string expires) {
		}

		#endregion
	}
}

/*
 * Reports shares and resources as directory entries, but only while the provider's LookingUpNames
 * is false. SetShareRequest must supply the provider first, because both events read it without a
 * null check. Shares are always directories with size 0. Resources are directories only when
 * resourceType is 1.
 */
namespace CloudStorage2 {
	internal sealed class ShareListEvents : EventRaiserBase, IShareListEvents, ITransferEvents, ISslEventSink {
		public ShareListEvents(CloudTransferClient listener) : base(listener) {
		}

		private FtpProvider provider;

		public void SetShareRequest(FtpProvider request) {
			provider = request;
		}

		protected internal override bool IsSuppressed() {
			return (provider != null && ((IEngineOptions) provider).GetCodePage() != true);
		}

		#region Event Members
		
		// ResourceList Event

		public void FireResourceList(string name, string id, string parentId, int resourceType, string lastModified, long size, string attributes) {
			if (Listener != null) {
				if (!provider.LookingUpNames) {
					// lastModified is received but not forwarded; the entry gets an empty date.
					Listener.HandleDirEntry(name, (resourceType == 1), size, "", "");
				}
			}
		}
		
		// ShareList Event

		public void FireShareList(string name, string lastModified, string eTag, int quota) {
			if (Listener != null) {
				if (!provider.LookingUpNames) {
					Listener.HandleDirEntry(name, true, 0, "", "");
				}
			}
		}

		#endregion
	}
}

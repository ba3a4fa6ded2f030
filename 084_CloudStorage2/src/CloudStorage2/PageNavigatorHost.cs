namespace CloudStorage2 {
	/// <summary>
	/// Turns the item listings of PageNavigator (the OneDrive provider of CloudTransferClient)
	/// into directory entries; drive listings are not entries.
	/// </summary>
	internal sealed class PageNavigatorHost : EventRaiserBase, IDriveListEvents, ITransferEvents, ISslEventSink {
		private PageNavigator navigator;

		public PageNavigatorHost(CloudTransferClient listener) : base(listener) {
		}

		public void SetNavigator(PageNavigator value) { navigator = value; }

		public void FireDriveList(string id, string description, string name, int driveType, string ownerId, string ownerName) {
		}

		public void FireResourceList(string id, string name, string path, string description, int resourceType, string createdTime, string modifiedTime, long size, string eTag, bool deleted) {
			if (Listener != null && !deleted) Listener.HandleDirEntry(name, resourceType == 1, size, modifiedTime, "");
		}
	}
}

namespace CloudStorage2 {
	/// <summary>
	/// Turns the resource listings of GoogleDriveProvider (the GoogleDrive provider of
	/// CloudTransferClient) into directory entries; the listings made while a path is resolved are
	/// not entries.
	/// </summary>
	internal sealed class GoogleDriveHost : EventRaiserBase, IChangeListEvents, ITransferEvents, ISslEventSink {
		private GoogleDriveProvider provider;

		public GoogleDriveHost(CloudTransferClient listener) : base(listener) {
		}

		public void SetProvider(GoogleDriveProvider value) { provider = value; }

		protected internal override bool IsSuppressed() {
			return (provider != null && ((IEngineOptions) provider).GetCodePage() != true);
		}

		public void FireChangeList(string id, string parentID, bool deleted, string timeString, int time) {
		}

		public void FirePermissionList(string docID, int reason, int role, string timeString, string userID, bool skipped) {
		}

		// DriveClient passes: id, name, owner, description, type (1 folder), drive id, created,
		// modified, size, trashed.
		public void FireResourceList(string id, string name, string owner, string description, int resourceType, string driveId, string createdTime, string modifiedTime, long size, bool trashed) {
			if (Listener != null && !provider.IsBusy) Listener.HandleDirEntry(name, resourceType == 1, size, modifiedTime, "");
		}

		public void FireSharedDriveList(string id, string title, string kind, bool isRoot, int time, int capabilities) {
		}
	}
}

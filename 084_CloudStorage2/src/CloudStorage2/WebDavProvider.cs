namespace CloudStorage2 {
	/// <summary>
	/// The Dropbox provider of CloudTransferClient: the operations of FileServiceClient on paths,
	/// with the listings going to SharedLinkListEvents.
	/// </summary>
	internal sealed class WebDavProvider : FileServiceClient {
		public WebDavProvider(object owner, object syncRoot, CloudTransferClient client) : base(owner, syncRoot) {
		}

		public void o(string path) { ParseStatusCode(path); }
		public void b(string path) { ParseStatusText(path); }

		/// <summary>
		/// Lists the folder, page by page.
		/// </summary>
		public void ListFolderPages(string path) {
			SetLabel("");
			SetLocalCertName("");
			do {
				ListFolderPage(path);
			} while (IsSynchronizeEvents().Length > 0);
		}

		public void MakeFolder(string path) { CreateFolder(path); }
		public new void i(string path) { ParseStatusCode(path); }

		public void RenameInFolder(string path, string newName) {
			string trimmed = (path ?? "").TrimEnd('/');
			int slash = trimmed.LastIndexOf('/');
			MoveResource(path, (slash < 0 ? "/" : trimmed.Substring(0, slash + 1)) + newName);
		}

		public bool Exists(string path) {
			try {
				GetResourceMetadata(path);
				return true;
			} catch (CryptoException) {
				return false;
			}
		}

		public new void y(string path) { UploadFile(path); }
		public void CopyItem(string path, string destination) { CopyResource(path, destination); }
	}
}

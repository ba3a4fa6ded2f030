namespace CloudStorage2 {
	/// <summary>
	/// The AzureFile provider of CloudTransferClient: the operations of AzureFileCore on paths of
	/// the form "share/folder/file", with the listings going to ShareListEvents.
	/// </summary>
	internal sealed class FtpProvider : AzureFileCore {
		/// <summary>
		/// Set while names are looked up internally, so those listings are not reported.
		/// </summary>
		public bool LookingUpNames;

		public FtpProvider(object owner, object syncRoot) : base(owner, syncRoot) {
		}

		public void UseAccount(string account) { SetAccount(account); }
		public void UseAccessKey(string accessKey) { SetAccessKey(accessKey); }

		private static void Split(string path, out string share, out string rest) {
			string trimmed = (path ?? "").Trim('/');
			int slash = trimmed.IndexOf('/');
			share = slash < 0 ? trimmed : trimmed.Substring(0, slash);
			rest = slash < 0 ? "" : trimmed.Substring(slash + 1);
		}

		private string Select(string path) {
			string share, rest;
			Split(path, out share, out rest);
			if (share.Length == 0) throw new CryptoException(604, "RemotePath must be specified.");
			SetShare(share);
			return rest;
		}

		public void DeletePath(string path) { DeleteFile(Select(path)); }
		public void DownloadPath(string path) { DownloadFile(Select(path)); }

		/// <summary>
		/// Lists the shares (no share in the path) or the folder.
		/// </summary>
		public void ListPath(string path) {
			string share, rest;
			Split(path, out share, out rest);
			if (share.Length == 0) {
				ListShares();
				return;
			}
			SetShare(share);
			SetResourceMarker("");
			do {
				ListResources(rest);
			} while (GetResourceMarker().Length > 0);
		}

		/// <summary>
		/// Creates the share (a path of a share only) or the folder.
		/// </summary>
		public void CreatePath(string path) {
			string rest = Select(path);
			if (rest.Length == 0) CreateShare();
			else CreateFolder(rest);
		}

		/// <summary>
		/// Removes the share (a path of a share only) or the folder.
		/// </summary>
		public void RemovePath(string path) {
			string rest = Select(path);
			if (rest.Length == 0) DeleteShare();
			else DeleteFolder(rest);
		}

		public void RenamePath(string path, string newName) {
			string rest = Select(path);
			int slash = rest.LastIndexOf('/');
			RenameFile(rest, (slash < 0 ? "" : rest.Substring(0, slash + 1)) + newName);
		}

		public void UploadPath(string path) { UploadFile(Select(path)); }

		public void CopyPath(string path, string destination) {
			string rest = Select(path);
			string share, destinationRest;
			Split(destination, out share, out destinationRest);
			CopyFile(rest, destinationRest, share);
		}
	}
}

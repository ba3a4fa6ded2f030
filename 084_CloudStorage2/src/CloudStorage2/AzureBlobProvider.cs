namespace CloudStorage2 {
	/// <summary>
	/// The AzureBlob provider of CloudTransferClient: the operations of BlobStorageClient on paths
	/// of the form "container/folder/blob", with the listings going to ObjectListingEvents.
	/// Folders are the "folder/" marker blobs and the prefixes of a listing with the "/"
	/// delimiter.
	/// </summary>
	internal sealed class AzureBlobProvider : BlobStorageClient {
		/// <summary>
		/// Set while names are looked up internally, so those listings are not reported.
		/// </summary>
		public bool QuietListing;

		public AzureBlobProvider(object owner, object syncRoot) : base(owner, syncRoot) {
		}

		public void UseAccount(string account) { SetAccount(account); }
		public void UsePrefix(string prefix) { SetPrefix(prefix); }
		public string CurrentPrefix() { return GetPrefix(); }

		private string Select(string path) {
			string trimmed = (path ?? "").Trim('/');
			int slash = trimmed.IndexOf('/');
			string container = slash < 0 ? trimmed : trimmed.Substring(0, slash);
			if (container.Length == 0) throw new CryptoException(604, "RemotePath must be specified.");
			SetContainer(container);
			return slash < 0 ? "" : trimmed.Substring(slash + 1);
		}

		public void DeletePath(string path) { ConnectTo(Select(path), 0); }
		public void DownloadPath(string path) { DownloadBlob(Select(path)); }

		/// <summary>
		/// Lists the containers (no container in the path) or the folder (all below it when
		/// recursive).
		/// </summary>
		public void ListPath(string path, bool recursive) {
			if ((path ?? "").Trim('/').Length == 0) {
				ListContainers();
				return;
			}
			string rest = Select(path);
			SetThreadCulture(recursive ? "" : "/");
			SetPrefix(rest.Length > 0 ? rest + "/" : "");
			Delete("");
			try {
				do {
					ListBlobs();
				} while (IsWindowsPlatform().Length > 0);
			} finally {
				SetThreadCulture("");
				SetPrefix("");
				Delete("");
			}
		}

		/// <summary>
		/// Creates the container (a path of a container only) or the folder's marker blob.
		/// </summary>
		public new void MakeDirectoryPath(string path) {
			string rest = Select(path);
			if (rest.Length == 0) {
				CreateContainer();
				return;
			}
			SetRequestBody(new byte[0]);
			CreateBlob(rest.TrimEnd('/') + "/", 0, 0);
		}

		/// <summary>
		/// Removes the container (a path of a container only) or the folder's marker blob.
		/// </summary>
		public new void RemoveDirectoryPath(string path) {
			string rest = Select(path);
			if (rest.Length == 0) DeleteContainer();
			else ConnectTo(rest.TrimEnd('/') + "/", 0);
		}

		public new void M(string path) { CreateBlob(Select(path), 0, 0); }

		public void CopyPath(string path, string destination) {
			string rest = Select(path);
			string trimmed = (destination ?? "").Trim('/');
			int slash = trimmed.IndexOf('/');
			CopyBlob(rest, slash < 0 ? "" : trimmed.Substring(slash + 1), slash < 0 ? trimmed : trimmed.Substring(0, slash));
		}
	}
}

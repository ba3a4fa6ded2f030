namespace CloudStorage2 {
	/// <summary>
	/// The Box provider of CloudTransferClient: the operations of BoxApiClient on paths. Box
	/// addresses items by id, so a path is resolved one segment at a time from the root folder
	/// "d:0", listing each parent folder; every child seen is cached with its id on the way, as the
	/// CloudStorage component's Box handler (FileSyncClient) does.
	/// </summary>
	internal sealed class SftpProvider : BoxApiClient {
		/// <summary>
		/// Set while a path is resolved for a listing, so the lookup listings are not reported as
		/// directory entries.
		/// </summary>
		public new bool b;

		private PathIdCache cache = new PathIdCache();

		public SftpProvider(object owner, object syncRoot) : base(owner, syncRoot) {
		}

		private string Resolve(string path) {
			if (cache.Count() == 0) {
				cache.Add("/", "d:0");
			}
			string id = cache.Find(path);
			if (id.Length > 0) return id;
			TextBuffer parent = new TextBuffer();
			TextBuffer name = new TextBuffer();
			SplitPath(path, parent, name, false);
			string parentId = Resolve(parent.AsString());
			string found = "";
			// Every page is read, so no listing marker is left for the next listing.
			do {
				ListFolderItems(parentId);
				for (int index = 0; index < ThrowPendingErrors().Count; index++) {
					BoxItem item = (BoxItem)ThrowPendingErrors()[index];
					string childPath = PathIdCache.Child(parent.AsString(), item.GetName());
					cache.Add(childPath, item.GetId());
					if (found.Length == 0 && childPath == path) found = item.GetId();
				}
			} while (IsMonoRuntime().Length > 0);
			if (found.Length == 0) throw new CryptoException(604, "File not found: " + path);
			return found;
		}

		/// <summary>
		/// Deletes the file at the path.
		/// </summary>
		public new void H(string path) {
			SetSslServerCaCerts(Resolve(path));
			cache.Remove(path, false);
		}

		/// <summary>
		/// Downloads the file at the path (BoxApiClient's download is named GetStringLength).
		/// </summary>
		public void Download(string path) {
			GetStringLength(Resolve(path));
		}

		/// <summary>
		/// Lists the folder at the path, page by page.
		/// </summary>
		public new void ListFolder(string path) {
			string id;
			b = true;
			try {
				id = Resolve(path);
			} finally {
				b = false;
			}
			do {
				ListFolderItems(id);
			} while (IsMonoRuntime().Length > 0);
		}

		public new void MakeFolder(string parent, string name) {
			cache.Add(PathIdCache.Child(parent, name), CreateFolder(name, Resolve(parent)));
		}

		/// <summary>
		/// Removes the folder at the path with its contents.
		/// </summary>
		public new void RemoveFolder(string path) {
			SetSslServerCaCerts(Resolve(path));
			cache.Remove(path, true);
		}

		public new void RenameItem(string path, string newName) {
			string id = Resolve(path);
			CreateFolderAt(id, "", newName);
			cache.Remove(path, false);
			TextBuffer parent = new TextBuffer();
			TextBuffer name = new TextBuffer();
			SplitPath(path, parent, name, false);
			cache.Add(PathIdCache.Child(parent.AsString(), newName), id);
		}

		/// <summary>
		/// Whether an item exists at the path; only "not found" (604) reads as false.
		/// </summary>
		public bool Exists(string path) {
			try {
				Resolve(path);
				return true;
			} catch (CryptoException ex) {
				if (ex.Code() != 604) throw;
				return false;
			}
		}

		/// <summary>
		/// Uploads a new version of the file at the path.
		/// </summary>
		public new void y(string path) {
			string id = Resolve(path);
			BoxItem item = new BoxItem();
			LoadItem(id, item);
			ThrowPendingErrors().Clear();
			ThrowPendingErrors().Add(item);
			UpdateResource(id);
		}

		public new void UploadNew(string parent, string name) {
			cache.Add(PathIdCache.Child(parent, name), UploadNewFile(name, Resolve(parent)));
		}

		/// <summary>
		/// Copies the item at the path to the destination path, which is taken from the root.
		/// </summary>
		public new void CopyItem(string path, string destination) {
			string id = Resolve(path);
			TextBuffer parent = new TextBuffer();
			TextBuffer name = new TextBuffer();
			SplitPath(destination, parent, name, false);
			if (!parent.StartsWithIgnoreCase("/")) parent.SetTo("/" + parent.AsString());
			CopyFile(id, Resolve(parent.AsString()), name.AsString());
		}
	}
}

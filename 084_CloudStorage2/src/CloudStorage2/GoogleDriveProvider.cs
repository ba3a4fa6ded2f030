namespace CloudStorage2 {
	/// <summary>
	/// The GoogleDrive provider of CloudTransferClient: the operations of DriveClient on paths. The
	/// service addresses items by id, so a path is resolved one segment at a time from the root,
	/// listing the children of each parent ("'id' in parents"); every child seen is cached with its
	/// id on the way, as the CloudStorage component's drive handler (CloudFileSystem) does.
	/// </summary>
	internal sealed class GoogleDriveProvider : DriveClient {
		/// <summary>
		/// Set while a path is resolved for a listing, so the lookup listings are not reported as
		/// directory entries.
		/// </summary>
		public bool IsBusy;

		private PathIdCache cache = new PathIdCache();

		public GoogleDriveProvider(object owner, object syncRoot, CloudTransferClient client) : base(owner, syncRoot) {
			IsBusy = false;
		}

		/// <summary>
		/// Lists the children of the folder one page after another, until no page token is left.
		/// </summary>
		private void ListChildren(string folderId) {
			GetFilterList().Clear();
			AddFilterClause("q", "'" + folderId + "' in parents");
			try {
				do {
					ListFiles();
				} while (GetFolderPageToken().Length > 0);
			} finally {
				// The filter goes with every request while it is set, so it is dropped here.
				GetFilterList().Clear();
			}
		}

		private string Resolve(string path) {
			if (cache.Count() == 0) {
				DetailRecord root = new DetailRecord();
				LoadResource("root", "id", root);
				cache.Add("/", root.GetPublisher());
			}
			string id = cache.Find(path);
			if (id.Length > 0) return id;
			TextBuffer parent = new TextBuffer();
			TextBuffer name = new TextBuffer();
			SplitPath(path, parent, name, false);
			string parentId = Resolve(parent.AsString());
			string found = "";
			GetFilterList().Clear();
			AddFilterClause("q", "'" + parentId + "' in parents");
			try {
				do {
					ListFiles();
					for (int index = 0; index < GetResourceList().Count; index++) {
						DetailRecord md = (DetailRecord)GetResourceList()[index];
						string childPath = PathIdCache.Child(parent.AsString(), md.GetVolume());
						cache.Add(childPath, md.GetPublisher());
						if (found.Length == 0 && childPath == path) found = md.GetPublisher();
					}
				} while (GetFolderPageToken().Length > 0);
			} finally {
				GetFilterList().Clear();
			}
			if (found.Length == 0) throw new CryptoException(604, "File not found: " + path);
			return found;
		}

		/// <summary>
		/// Deletes the file at the path.
		/// </summary>
		public new void DeletePath(string path) {
			Delete(Resolve(path));
			cache.Remove(path, false);
		}

		public new void DownloadPath(string path) {
			DownloadFile(Resolve(path), "");
		}

		/// <summary>
		/// Lists the folder at the path.
		/// </summary>
		public void ListPath(string path) {
			string id;
			IsBusy = true;
			try {
				id = Resolve(path);
			} finally {
				IsBusy = false;
			}
			ListChildren(id);
		}

		public void CreateFolderPath(string parent, string name) {
			cache.Add(PathIdCache.Child(parent, name), CreateFolder(name, Resolve(parent)));
		}

		/// <summary>
		/// Removes the folder at the path with its contents.
		/// </summary>
		public new void RemoveFolderPath(string path) {
			Delete(Resolve(path));
			cache.Remove(path, true);
		}

		/// <summary>
		/// Renames the item: its metadata is read, the name changed and the item sent as an update.
		/// </summary>
		public void RenamePath(string path, string newName) {
			string id = Resolve(path);
			DetailRecord md = new DetailRecord();
			LoadResource(id, "*", md);
			md.SetVolume(newName);
			GetResourceList().Clear();
			GetResourceList().Add(md);
			DownloadResource(md.GetPublisher());
			cache.Remove(path, false);
			TextBuffer parent = new TextBuffer();
			TextBuffer name = new TextBuffer();
			SplitPath(path, parent, name, false);
			cache.Add(PathIdCache.Child(parent.AsString(), newName), id);
		}

		/// <summary>
		/// Whether an item exists at the path; only "not found" (604) reads as false.
		/// </summary>
		public new bool ItemExistsAt(string path) {
			try {
				Resolve(path);
				return true;
			} catch (CryptoException ex) {
				if (ex.Code() != 604) throw;
				return false;
			}
		}

		/// <summary>
		/// Uploads a new file into the folder at the parent path; the folder's id goes in as the
		/// parent of the new resource.
		/// </summary>
		public void UploadPath(string parent, string name) {
			DetailRecord folder = new DetailRecord();
			folder.SetKeywords(Resolve(parent));
			GetResourceList().Clear();
			GetResourceList().Add(folder);
			string id = RenameFile(name, "");
			GetResourceList().Clear();
			cache.Add(PathIdCache.Child(parent, name), id);
		}

		/// <summary>
		/// Copies the item at the path to the destination path, which is taken from the root.
		/// </summary>
		public void CopyPath(string path, string destination) {
			string id = Resolve(path);
			TextBuffer parent = new TextBuffer();
			TextBuffer name = new TextBuffer();
			SplitPath(destination, parent, name, false);
			if (!parent.StartsWithIgnoreCase("/")) parent.SetTo("/" + parent.AsString());
			CopyFile(id, name.AsString(), Resolve(parent.AsString()));
		}
	}
}

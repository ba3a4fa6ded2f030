using System.Threading.Tasks;

namespace CloudStorage2
{
	/// <summary>
	/// Keeps a cache of paths and their ids, and finds the id of any slash-separated path by
	/// walking down from the root, listing each parent's children through the base client. Each
	/// public operation resolves its path first and acts only when an id came back.
	/// </summary>
	internal sealed class CloudFileSystem : AsyncDriveClient
	{
		private CloudStorageClient client;

		/// <summary>
		/// Set to true only while PatchAsync resolves its path, and reset in a finally block so an
		/// exception cannot leave it set.
		/// </summary>
		public bool IsBusy;

		/// <summary>
		/// Runs parallel to paths: the entry at index i here is the id of paths[i]. Every add and
		/// remove changes both lists at the same index, so they stay paired.
		/// </summary>
		private StringList ids = new StringList();

		private StringList paths = new StringList();

		public CloudFileSystem(object component, object events, CloudStorageClient owner) : base(component, events)
		{
			client = owner;
			this.IsBusy = false;
		}

		/// <summary>
		/// Passes the change message to the owning client, and does nothing when no owner was
		/// supplied.
		/// </summary>
		protected internal override void OnLocalFileChanged(Message change)
		{
			if (client != null)
			{
				client.SetDescriptionBuffer(change);
			}
		}

		/// <summary>
		/// Clears both lists together, then puts the root in as entry 0, pairing "/" with the id
		/// that LoadMetadataAsync fills into root.
		/// </summary>
		private async Task LoadRootAsync()
		{
			ids.Reset();
			paths.Reset();
			Document root = new Document();
			await this.LoadMetadataAsync("root", "id", root);
			ids.Append(root.Keywords());
			paths.Append("/");
		}

		/// <summary>
		/// Duplicates are skipped by checking the path list only, so the first id cached for a path
		/// is kept.
		/// </summary>
		private void AddPath(string path, string id)
		{
			if (paths.IndexOf(path) < 0)
			{
				paths.Append(path);
				this.ids.Append(id);
			}
		}

		/// <summary>
		/// In recursive mode every cached path that starts with path, ignoring case, is dropped.
		/// For example, "/a" removes both "/a" and "/a/b".
		/// </summary>
		private void RemovePath(string path, bool recursive)
		{
			if (recursive)
			{
				TextBuilder3 current = new TextBuilder3();
				for (int index = 0; index < paths.Size(); index++)
				{
					current.SetTo(paths.ItemAt(index));
					if (current.StartsWithIgnoreCase(path))
					{
						paths.RemoveAt(index);
						this.ids.RemoveAt(index);
						// RemoveAt shifts the next entry into this index, so index is stepped back
						// and that entry is checked on the next pass.
						index--;
					}
				}
				return;
			}
			int position = paths.IndexOf(path);
			if (position > -1)
			{
				paths.RemoveAt(position);
				this.ids.RemoveAt(position);
			}
		}

		/// <summary>
		/// An empty path counts as the root. If the path is not cached, id is left untouched, so
		/// callers that pass an empty builder get an empty id back.
		/// </summary>
		private void LookupId(string path, TextBuilder3 id)
		{
			if (GetCharCount(path) == 0)
			{
				path = "/";
			}
			int position = paths.IndexOf(path);
			if (position > -1)
			{
				id.SetTo(this.ids.ItemAt(position));
			}
		}

		/// <summary>
		/// Resolves recursively. If path is not cached, its parent is resolved first, which in turn
		/// resolves its own parent, down to the root. The parent's children are then listed, and
		/// each one is cached on the way. Passing shouldCreate rebuilds the cache from the root.
		/// </summary>
		private async Task ResolvePathAsync(string path, TextBuilder3 id, bool shouldCreate)
		{
			if (shouldCreate || this.paths.Size() == 0)
			{
				await this.LoadRootAsync();
			}
			this.LookupId(path, id);
			if (id.CharCount() == 0)
			{
				TextBuilder3 parent = new TextBuilder3();
				TextBuilder3 name = new TextBuilder3();
				TextBuilder3 current = new TextBuilder3();
				TransferEngine.SplitPath(path, parent, name, false);
				await this.ResolvePathAsync(parent.AsString(), id, false);
				// An empty parent id means there is nothing to list, so the method returns with id
				// still empty.
				if (id.CharCount() > 0)
				{
					TextBuilder3 query = new TextBuilder3();
					base.GetTrashedItems().Clear();
					query.AppendCharacter('\'');
					query.Add(id.AsString());
					query.Add("' in parents");
					await this.AddQueryParam("q", query.AsString());
					bool found = false;
					do
					{
						await this.ListFilesPageAsync();
						for (int index = 0; index < base.GetPermissions().Count; index++)
						{
							Document document = (Document)base.GetPermissions()[index];
							current.SetTo(parent.AsString());
							current.AppendCharacter('/');
							current.Add(document.Header());
							// Every child seen on a page is cached, not only the one that matches,
							// so later lookups of its siblings need no listing.
							this.AddPath(current.AsString(), document.Keywords());
							if (current.EqualsNoCase(path))
							{
								id.SetTo(document.Keywords());
								found = true;
								// This break leaves only the inner for loop. The outer loop keeps
								// fetching pages while GetCharCount(GetUserEmail()) > 0, so those
								// pages are cached as well.
								break;
							}
						}
					}
					while (GetCharCount(base.GetUserEmail()) > 0);
					if (!found)
					{
						// The parent was found but the child was not, so id is cleared and error
						// 604 is thrown.
						id.Reset();
						TextBuilder3 message = new TextBuilder3();
						message.SetTo("File not found: ");
						message.Add(path);
						throw new CodecException(604, message.AsString());
					}
				}
			}
		}

		// The names under which CloudStorageClient calls the operations.
		public Task ListDirectoryAsync(string path) { return PatchAsync(path); }
		public Task CreateDirectoryAsync(string parent, string name) { return AddHeaderIfNotEmpty(parent, name); }
		public Task P(string path) { return RemoveTreeAsync(path); }
		public Task N(string path, string newName) { return UploadAsync(path, newName); }
		public Task DownloadObjectAsync(string path) { return HeadAsync(path); }
		// The resources list and a config setting read, as ChangeEventRelay names them.
		public ObjectList2 GetResources() { return GetPermissions(); }
		public Task<string> Config(string setting) { return GetConfigValueAsync(setting); }

		public async Task DeleteEntryAsync(string path)
		{
			TextBuilder3 id = new TextBuilder3();
			await this.ResolvePathAsync(path, id, false);
			if (id.CharCount() > 0)
			{
				await this.DeleteRevision(id.AsString());
				this.RemovePath(path, false);
			}
		}

		public async Task HeadAsync(string path)
		{
			TextBuilder3 id = new TextBuilder3();
			await this.ResolvePathAsync(path, id, false);
			if (id.CharCount() > 0)
			{
				await this.DownloadFile(id.AsString(), "");
			}
		}

		/// <summary>
		/// Reports whether the path resolves. A CodecException, such as the not-found error, yields
		/// false, but other exceptions still propagate.
		/// </summary>
		public async Task<bool> ReadTextAsync(string path)
		{
			TextBuilder3 id = new TextBuilder3();
			try
			{
				await this.ResolvePathAsync(path, id, false);
			}
			catch (CodecException)
			{
			}
			return id.CharCount() > 0;
		}

		public async Task PatchAsync(string path)
		{
			TextBuilder3 id = new TextBuilder3();
			TextBuilder3 query;
			try
			{
				this.IsBusy = true;
				await this.ResolvePathAsync(path, id, false);
			}
			finally
			{
				this.IsBusy = false;
			}
			// Lists the folder's children page by page. Unlike ResolvePathAsync, it does not add
			// them to the path cache.
			if (id.CharCount() > 0)
			{
				query = new TextBuilder3();
				base.GetTrashedItems().Clear();
				query.AppendCharacter('\'');
				query.Add(id.AsString());
				query.Add("' in parents");
				await this.AddQueryParam("q", query.AsString());
				do
				{
					await this.ListFilesPageAsync();
				}
				while (GetCharCount(base.GetUserEmail()) > 0);
			}
		}

		/// <summary>
		/// Creates a folder named name under the resolved path. It then caches path + "/" + the
		/// name from the new folder's loaded metadata, not the name argument.
		/// </summary>
		public async Task AddHeaderIfNotEmpty(string path, string name)
		{
			TextBuilder3 id = new TextBuilder3();
			string text;
			Document document;
			TextBuilder3 childPath;
			await this.ResolvePathAsync(path, id, false);
			if (id.CharCount() > 0)
			{
				document = new Document();
				childPath = new TextBuilder3();
				text = await this.CreateFolderUnderAsync(name, id.AsString());
				await this.LoadMetadataAsync(text, "*", document);
				childPath.SetTo(path);
				childPath.AppendCharacter('/');
				childPath.Add(document.Header());
				this.AddPath(childPath.AsString(), document.Keywords());
			}
		}

		public async Task RemoveTreeAsync(string path)
		{
			TextBuilder3 id = new TextBuilder3();
			await this.ResolvePathAsync(path, id, false);
			if (id.CharCount() > 0)
			{
				await this.DeleteRevision(id.AsString());
				this.RemovePath(path, true);
			}
		}

		/// <summary>
		/// Gives the item a new name, content, through UpdateResource, with the loaded document as
		/// the only entry in the shared list. The cache entry for the old path is then swapped for
		/// the parent split from path + "/" + the new name.
		/// </summary>
		public async Task UploadAsync(string path, string content)
		{
			TextBuilder3 id = new TextBuilder3();
			TextBuilder3 parent;
			Document document;
			TextBuilder3 name;
			await this.ResolvePathAsync(path, id, false);
			if (id.CharCount() > 0)
			{
				document = new Document();
				parent = new TextBuilder3();
				name = new TextBuilder3();
				await this.LoadMetadataAsync(id.AsString(), "*", document);
				document.Header(content);
				base.GetPermissions().Clear();
				base.GetPermissions().Add(document);
				await this.UpdateResource(document.Keywords());
				this.RemovePath(path, false);
				TransferEngine.SplitPath(path, parent, name, false);
				parent.AppendCharacter('/');
				parent.Add(document.Header());
				this.AddPath(parent.AsString(), document.Keywords());
			}
		}

		public async Task UploadFileAsync(string path, string fileName)
		{
			TextBuilder3 id = new TextBuilder3();
			base.SetIsTransferring(true);
			// 5242880 is 5 × 1024 × 1024.
			base.SetFragmentSize(5242880);
			await this.ResolvePathAsync(path, id, false);
			if (id.CharCount() > 0)
			{
				Document folder = new Document();
				Document uploaded = new Document();
				TextBuilder3 childPath = new TextBuilder3();
				// A document whose destination is the parent id is placed alone in the shared list
				// for CreateFolderNamed. The list is cleared again afterwards, so it no longer
				// holds that document.
				base.GetPermissions().Clear();
				folder.Destination(id.AsString());
				base.GetPermissions().Add(folder);
				string text = await this.CreateFolderNamed(fileName, "");
				string value = text;
				base.GetPermissions().Clear();
				await this.LoadMetadataAsync(value, "*", uploaded);
				childPath.SetTo(path);
				childPath.AppendCharacter('/');
				childPath.Add(uploaded.Header());
				this.AddPath(childPath.AsString(), uploaded.Keywords());
			}
		}

		/// <summary>
		/// Copies the item under the last part of newName into the folder given by its leading
		/// part, with "/" put in front. The path cache is not updated.
		/// </summary>
		public async Task RenameAsync(string path, string newName)
		{
			TextBuilder3 id = new TextBuilder3();
			TextBuilder3 targetId = new TextBuilder3();
			await this.ResolvePathAsync(path, id, false);
			if (id.CharCount() > 0)
			{
				TextBuilder3 parent = new TextBuilder3();
				TextBuilder3 name = new TextBuilder3();
				TransferEngine.SplitPath(newName, parent, name, false);
				parent.SetFormatted("/%s", parent.AsString());
				await this.ResolvePathAsync(parent.AsString(), targetId, false);
				await this.CopyFile(id.AsString(), name.AsString(), targetId.AsString());
			}
		}
	}
}

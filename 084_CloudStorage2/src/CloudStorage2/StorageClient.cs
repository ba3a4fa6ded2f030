using System.Threading.Tasks;

namespace CloudStorage2
{
	/// <summary>
	/// The CloudStorage component's OneDrive handler: the operations of AsyncOneDriveClient on paths
	/// under the drive's root, which the service addresses directly ("/drive/root:/a/b").
	/// </summary>
	internal sealed class StorageClient : AsyncOneDriveClient
	{
		private CloudStorageClient client;

		public StorageClient(object owner, object context, CloudStorageClient owner2) : base(owner, context)
		{
			client = owner2;
		}

		protected internal override void OnLocalFileChanged(Message message)
		{
			if (client != null) client.SetDescriptionBuffer(message);
		}

		// Selects the item at the path (the root for "" or "/") for the operations that act on
		// the selected resource.
		private void Select(string path)
		{
			SetRemoteId("");
			SetRemotePath((path ?? "").Trim('/').Length == 0 ? "" : path);
		}

		/// <summary>
		/// Lists the folder's children page by page, until no next link is left.
		/// </summary>
		public async Task ListDirectoryAsync(string path)
		{
			Select(path);
			SetChildrenNextLink("");
			do
			{
				await ListChildrenAsync();
			} while (GetCharCount(GetChildrenNextLink()) > 0);
		}

		public async Task DownloadObjectAsync(string path)
		{
			Select(path);
			await DownloadResourceAsync();
		}

		// The names under which CloudStorageClient calls the other operations.
		public Task CreateDirectoryAsync(string parent, string name) { return CreateFolderAtAsync(parent, name); }
		public Task DeleteAtAsync(string path) { return DeleteItemAtAsync(path); }
		public Task RenameAtAsync(string path, string newName) { return RenameItemAtAsync(path, newName); }
		public Task RenameAsync(string path, string destination) { return CopyItemAtAsync(path, destination); }
	}
}

using System.Threading.Tasks;

namespace CloudStorage2
{
	// The path operations that StorageClient (the CloudStorage component's OneDrive handler) needs
	// and this generation held no body for: delete, create folder, rename and copy of the item at
	// a path ("/drive/root:/a/b"), as the other generation's OneDrive client does them.
	internal partial class AsyncOneDriveClient
	{
		private void BuildItemPath(string itemPath, string action, TextBuilder3 url)
		{
			BuildResourcePath(action, "", (itemPath ?? "").Trim('/').Length == 0 ? "" : itemPath, "", "", url);
		}

		/// <summary>
		/// The id of the item at the path (the drive's root for "" or "/").
		/// </summary>
		private async Task<string> GetItemIdAtAsync(string itemPath)
		{
			TextBuilder3 url = new TextBuilder3();
			BuildItemPath(itemPath, "", url);
			AddCustomHeader("$select", "id");
			await SendFileAsync(url.AsString(), 1, "");
			ReadTextAsync("/json/id");
			return ((XmlQueryRunner)this).GetEncryptionKey();
		}

		public async Task DeleteItemAtAsync(string itemPath)
		{
			TextBuilder3 url = new TextBuilder3();
			BuildItemPath(itemPath, "", url);
			await SendFileAsync(url.AsString(), 6, "");
		}

		public async Task CreateFolderAtAsync(string parentPath, string folderName)
		{
			RequireValue(folderName, "FolderName must be specified when calling this method.");
			TextBuilder3 url = new TextBuilder3();
			BuildItemPath(parentPath, "children", url);
			((XmlQueryRunner)this).GetStartByte();
			await Staging.WriteStartObjectAsync();
			await Staging.WriteStringAsync("name", folderName, 2);
			await Staging.WritePropertyNameAsync("folder");
			await Staging.WriteStartObjectAsync();
			await Staging.WriteEndObjectAsync();
			await Staging.WriteEndObjectAsync();
			await SendFileAsync(url.AsString(), 2, Staging.GetJson());
		}

		public async Task RenameItemAtAsync(string itemPath, string newName)
		{
			TextBuilder3 url = new TextBuilder3();
			BuildItemPath(itemPath, "", url);
			((XmlQueryRunner)this).GetStartByte();
			await Staging.WriteStartObjectAsync();
			await Staging.WriteStringAsync("name", newName, 2);
			await Staging.WriteEndObjectAsync();
			await SendFileAsync(url.AsString(), 7, Staging.GetJson());
		}

		/// <summary>
		/// Copies the item to the target path (its parent folder and new name); the service copies
		/// in the background.
		/// </summary>
		public async Task CopyItemAtAsync(string itemPath, string targetPath)
		{
			string target = (targetPath ?? "").TrimEnd('/');
			int slash = target.LastIndexOf('/');
			string parentId = await GetItemIdAtAsync(slash < 0 ? "" : target.Substring(0, slash));
			TextBuilder3 url = new TextBuilder3();
			BuildItemPath(itemPath, "copy", url);
			((XmlQueryRunner)this).GetStartByte();
			await Staging.WriteStartObjectAsync();
			await Staging.WritePropertyNameAsync("parentReference");
			await Staging.WriteStartObjectAsync();
			await Staging.WriteStringAsync("id", parentId, 2);
			await Staging.WriteEndObjectAsync();
			await Staging.WriteStringAsync("name", target.Substring(slash + 1), 2);
			await Staging.WriteEndObjectAsync();
			await SendFileAsync(url.AsString(), 2, Staging.GetJson());
		}
	}
}

using System.Threading.Tasks;

namespace CloudStorage2
{
	// The path operations that CacheClient (the CloudStorage component's Dropbox handler) calls and
	// that this generation held no body for: delete, download and one page of a folder listing,
	// done as the other generation's FileServiceClient does them.
	partial class DropboxClient
	{
		public ObjectList2 GetResources() { return fileEntries; }

		// The cursor of a folder listing that has more pages waiting (empty after the last page).
		public string GetListCursor() { return path.AsString(); }

		public async Task DeleteFileAsync(string resource)
		{
			TextBuilder3 parameters = new TextBuilder3();
			ValidatePathParameter("Resource", resource, true, true, true, false, false, parameters);
			GetStartByte();
			await Staging.Nq();
			await WriteValueAsync("path", parameters.AsString());
			await WriteNamedValueAsync("parent_rev", revisionId.AsString(), 2);
			await Staging.NA();
			await SendFileAsync(isRecursive ? "https://api.dropboxapi.com/2/files/permanently_delete" : "https://api.dropboxapi.com/2/files/delete_v2", 2, Staging.y());
		}

		public async Task ListFolderAsync(string folder)
		{
			TextBuilder3 parameters = new TextBuilder3();
			ValidatePathParameter("FolderResource", folder, true, true, true, false, true, parameters);
			await ListFilesAsync(0, parameters.AsString(), "");
		}

		/// <summary>
		/// Downloads a file (an exported format for cloud documents), or a folder as a zip archive
		/// when AllowFolderDownloads is set. An item already in the Resources list needs no metadata
		/// call.
		/// </summary>
		public async Task DownloadFileAsync(string resource)
		{
			TextBuilder3 parameters = new TextBuilder3();
			ValidatePathParameter("Resource", resource, true, true, true, true, false, parameters);
			Track info = new Track();
			await FindOrFetchEntryAsync(parameters.AsString(), info);
			bool isFolder = info.SampleRate() == 1;
			if (isFolder && !isCancelled) throw new CodecException(607, "The AllowFolderDownloads configuration setting must be enabled before attempting to download a folder resource.");
			bool isExport = !isFolder && GetCharCount(info.Artist()) > 0;
			GetStartByte();
			await Staging.Nq();
			await WriteValueAsync("path", parameters.AsString());
			await Staging.NA();
			AddCustomHeader("arg", Staging.y());
			if (isFolder) await ListFolderContinueAsync("https://content.dropboxapi.com/2/files/download_zip", false);
			else await ListFolderContinueAsync(isExport ? "https://content.dropboxapi.com/2/files/export" : "https://content.dropboxapi.com/2/files/download", !isExport);
		}
	}
}

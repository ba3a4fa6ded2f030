using System;
using System.Threading.Tasks;

namespace CloudStorage2
{
	/// <summary>
	/// The AzureFile engine of this generation, under the CloudStorage component's AzureFile
	/// handler (FileStorageClient): shares, directories and files of the storage account's file
	/// service. Requests go through BlobClient's pipeline, which signs an Azure storage request
	/// with the account's shared key (or sends the authorization set) whatever the service host;
	/// its error reply reader serves both services. Listings go to an IShareListEvents owner.
	/// </summary>
	internal class FileClientBase : BlobClient
	{
		private IShareListEvents shareEvents = null;
		private TextBuilder3 share = new TextBuilder3();
		private TextBuilder3 shareMarker = new TextBuilder3();
		private TextBuilder3 resourceMarker = new TextBuilder3();
		private ByteBuffer4 fileData = new ByteBuffer4();

		public FileClientBase(object owner, object context) : base(owner, context)
		{
			if (owner is IShareListEvents) shareEvents = (IShareListEvents)owner;
		}

		// The account (CloudStorageClient's user name) and its access key (the password).
		public new void GetAsync(string account) { SetAccount(account); }
		public void UseAccessKey(string accessKey) { SetAccessKey(accessKey); }

		public string GetShare() { return share.AsString(); }
		public void SetShare(string value) { share.SetTo(value); }
		public string GetShareMarker() { return shareMarker.AsString(); }
		public string GetResourceMarker() { return resourceMarker.AsString(); }

		/// <summary>
		/// "http(s)://account.file.core.windows.net/share/path"; an empty share gives the account's
		/// address (share listings).
		/// </summary>
		private void BuildFileUrl(string shareName, string path, TextBuilder3 url)
		{
			if (GetCharCount(GetAccount()) == 0) throw new CodecException(603, "Account must be set.");
			url.SetTo(IsHttps() ? "https://" : "http://");
			url.Add(GetAccount());
			url.Add(".file");
			url.Add(GetEndpoint());
			url.AppendCharacter('/');
			if (GetCharCount(shareName) > 0)
			{
				url.Add(shareName);
				string rest = (path ?? "").Trim('/');
				if (rest.Length > 0)
				{
					url.AppendCharacter('/');
					PathEncoder.AppendPercentEncoded(rest, url);
				}
			}
		}

		private void RequireShare()
		{
			if (share.CharCount() == 0) throw new CodecException(604, "Share must be specified.");
		}

		private async Task SendAsync(string path, int method, string restype)
		{
			RequireShare();
			TextBuilder3 url = new TextBuilder3();
			BuildFileUrl(share.AsString(), path, url);
			AddHeader("restype", restype);
			await SendFileAsync(url.AsString(), method, "");
		}

		public Task CreateShareAsync() { return SendAsync("", 5, "share"); }
		public Task DeleteShareAsync() { return SendAsync("", 6, "share"); }
		public Task MakeFolderAsync(string path) { return SendAsync(path, 5, "directory"); }
		public Task RemoveFolderAsync(string path) { return SendAsync(path, 6, "directory"); }
		public Task DeleteShareFileAsync(string path) { return SendAsync(path, 6, ""); }
		public Task GetFileInfoAsync(string path) { return SendAsync(path, 3, ""); }

		/// <summary>
		/// One page of the account's shares; the marker of the next page is kept (empty after the
		/// last page).
		/// </summary>
		public async Task ListSharesAsync()
		{
			TextBuilder3 url = new TextBuilder3();
			BuildFileUrl("", "", url);
			AddCustomHeader("comp", "list");
			AddHeader("marker", shareMarker.AsString());
			await SendFileAsync(url.AsString(), 1, "");
			base.GetAsync("/EnumerationResults/Shares");
			int count = ((XmlNavigatorBase)this).GetStatusKind();
			for (int index = 1; index <= count; index++)
			{
				MoveToIndex("/EnumerationResults/Shares", index);
				string entry = ((XmlNavigatorBase)this).GetEncryptionKey();
				string name = await MoveConcatAsync(entry, "/Name") ? ((XmlNavigatorBase)this).GetProgressStep() : "";
				string eTag = await MoveConcatAsync(entry, "/Properties/Etag") ? ((XmlNavigatorBase)this).GetProgressStep() : "";
				string lastModified = await MoveConcatAsync(entry, "/Properties/Last-Modified") ? ((XmlNavigatorBase)this).GetProgressStep() : "";
				int quota = await MoveConcatAsync(entry, "/Properties/Quota") ? (int)GetBodyMode() : 0;
				if (shareEvents != null) shareEvents.FireShareList(name, eTag, lastModified, quota);
			}
			if (!await ConditionalMoveAsync("/EnumerationResults/NextMarker", shareMarker)) shareMarker.Clear();
		}

		/// <summary>
		/// One page of the directory at the path (the share's root when empty); the marker of the
		/// next page is kept (empty after the last page). Directories are reported with type 1.
		/// </summary>
		public async Task ListFolderAsync(string path)
		{
			RequireShare();
			string folder = (path ?? "").Trim('/');
			TextBuilder3 url = new TextBuilder3();
			BuildFileUrl(share.AsString(), folder, url);
			AddCustomHeader("restype", "directory");
			AddCustomHeader("comp", "list");
			AddHeader("marker", resourceMarker.AsString());
			await SendFileAsync(url.AsString(), 1, "");
			base.GetAsync("/EnumerationResults/Entries");
			int count = ((XmlNavigatorBase)this).GetStatusKind();
			for (int index = 1; index <= count; index++)
			{
				MoveToIndex("/EnumerationResults/Entries", index);
				int type = CompareOrdinal("Directory", GetElementName()) == 0 ? 1 : 0;
				string entry = ((XmlNavigatorBase)this).GetEncryptionKey();
				string name = await MoveConcatAsync(entry, "/Name") ? ((XmlNavigatorBase)this).GetProgressStep() : "";
				long size = await MoveConcatAsync(entry, "/Properties/Content-Length") ? GetBodyMode() : 0L;
				string eTag = await MoveConcatAsync(entry, "/Properties/Etag") ? ((XmlNavigatorBase)this).GetProgressStep() : "";
				string lastModified = await MoveConcatAsync(entry, "/Properties/Last-Modified") ? ((XmlNavigatorBase)this).GetProgressStep() : "";
				string itemPath = folder.Length > 0 ? folder + "/" + name : name;
				if (shareEvents != null) shareEvents.FireResourceList(name, itemPath, folder, type, eTag, size, lastModified);
			}
			if (!await ConditionalMoveAsync("/EnumerationResults/NextMarker", resourceMarker)) resourceMarker.Clear();
		}

		/// <summary>
		/// Downloads the file into the local file, stream or data, as BlobClient downloads a blob.
		/// </summary>
		public async Task FetchFileAsync(string path)
		{
			RequireShare();
			TextBuilder3 url = new TextBuilder3();
			BuildFileUrl(share.AsString(), path, url);
			try
			{
				PrepareResume(true);
				BeginTransfer(true);
				await SendDataAsync(url.AsString(), 1, "", false);
			}
			finally
			{
				RestartTransfer();
			}
			await ProcessDataAsync(fileData, true);
		}

		/// <summary>
		/// Creates the file at its full size and writes the upload stream or local file into it in
		/// ranges of 4 MB (the largest range the service takes).
		/// </summary>
		public async Task PutFileAsync(string path)
		{
			RequireShare();
			byte[] data;
			if (UploadStream != null)
			{
				System.IO.MemoryStream copy = new System.IO.MemoryStream();
				byte[] buffer = new byte[65536];
				int read;
				while ((read = await UploadStream.ReadAsync(buffer, 0, buffer.Length)) > 0) copy.Write(buffer, 0, read);
				data = copy.ToArray();
			}
			else
			{
				string localFile = ((TransferEngine)this).GetLocalFilePath();
				if (GetCharCount(localFile) == 0) throw new CodecException(611, "Please specify a local file for upload.");
				data = System.IO.File.ReadAllBytes(localFile);
			}
			TextBuilder3 url = new TextBuilder3();
			BuildFileUrl(share.AsString(), path, url);
			AddHeader2("x-ms-type", "file");
			AddHeader2("x-ms-content-length", data.Length.ToString());
			await SendFileAsync(url.AsString(), 5, "");
			for (int offset = 0; offset < data.Length; offset += 4194304)
			{
				int length = Math.Min(4194304, data.Length - offset);
				byte[] range = new byte[length];
				Buffer.BlockCopy(data, offset, range, 0, length);
				AddCustomHeader("comp", "range");
				AddHeader2("x-ms-range", "bytes=" + offset + "-" + (offset + length - 1));
				AddHeader2("x-ms-write", "update");
				await UploadFragment(url.AsString(), 5, range, length, false);
			}
		}

		/// <summary>
		/// Copies a file of the share into the target share (the current one when empty).
		/// </summary>
		public async Task CopyShareFileAsync(string path, string targetPath, string targetShare)
		{
			RequireShare();
			TextBuilder3 source = new TextBuilder3();
			TextBuilder3 url = new TextBuilder3();
			BuildFileUrl(share.AsString(), path, source);
			BuildFileUrl(GetCharCount(targetShare) > 0 ? targetShare : share.AsString(), targetPath, url);
			AddHeader2("x-ms-copy-source", source.AsString());
			await SendFileAsync(url.AsString(), 5, "");
		}

		/// <summary>
		/// Renames (moves) a file within the share.
		/// </summary>
		public async Task MoveFileAsync(string path, string newPath)
		{
			RequireShare();
			TextBuilder3 source = new TextBuilder3();
			TextBuilder3 url = new TextBuilder3();
			BuildFileUrl(share.AsString(), path, source);
			BuildFileUrl(share.AsString(), newPath, url);
			AddCustomHeader("comp", "rename");
			AddHeader2("x-ms-file-rename-source", source.AsString());
			AddHeader2("x-ms-file-rename-replace-if-exists", GetOverwrite() ? "true" : "false");
			await SendFileAsync(url.AsString(), 5, "");
		}
	}
}

using System.Threading.Tasks;

namespace CloudStorage2 {

	/// <summary>
	/// Operations 3 (upload) and 6 (delete file) of RunPipelineAsync. This generation holds no body
	/// for them; they follow the sync CloudTransferClient's ExecuteUpload and ExecuteDeleteFile
	/// step by step, with each handler's own method for the job (the handlers' method names are
	/// shuffled, so the comments name what each call does). Provider 4 (OneDrive) has no upload case
	/// yet: its handler, StorageClient, has no upload by parent and name.
	/// </summary>
	internal sealed partial class CloudStorageClient {

		private async Task UploadFileAsync() {
			TextBuilder3 fullPath = new TextBuilder3();
			if (this.RemoteFile.GetLength() == 0) throw new CodecException(604, "Please specify a remote file for upload.");
			// Unlike a download, an upload always needs a source, even with AllowTransferEventOnly.
			if (this.Description.GetLength() == 0 && this.CurrentFile == null) throw new CodecException(611, "Please specify a local file for upload.");
			this.NormalizePath(this.RemoteFile.GetValue(), this.RemotePath.GetValue(), fullPath);
			string path = fullPath.GetValue();
			switch (this.ServiceProvider) {
				// Bucket-based providers: the key is probed first when Overwrite is off; a probe that
				// throws counts as "absent".
				case 0:
					await this.UploadObjectAsync(this.SettingsHandler, path);
					break;
				case 8:
					await this.UploadObjectAsync(this.RecursiveListHandler, path);
					break;
				case 7:
					await this.UploadObjectAsync(this.ProviderTrashHandler, path);
					break;
				case 6:
					await this.RetrieveHandler.SetOutputStreamAsync(this.CurrentFile);
					this.RetrieveHandler.SetStartByte(0L);
					// Checks Overwrite itself, then creates the blob.
					await this.RetrieveHandler.GetAsync(path);
					break;
				case 11:
					await this.ListHandler.SetOutputStreamAsync(this.CurrentFile);
					this.ListHandler.SetStartByte(0L);
					// Checks Overwrite itself (an existing file is deleted first), then uploads.
					await this.ListHandler.UploadFileAsync(path);
					break;
				case 12:
					await this.UploadHandler.SetOutputStreamAsync(this.CurrentFile);
					this.UploadHandler.SetStartByte(0L);
					await this.UploadHandler.CreateItemAsync(path, this.Overwrite);
					break;
				case 1: {
					TextBuilder3 parent = new TextBuilder3();
					TextBuilder3 name = new TextBuilder3();
					bool newVersion = false;
					// An existing item needs Overwrite. With NewVersionOnOverwrite its content is
					// replaced as a new version; otherwise it is deleted and uploaded anew.
					if (await this.DownloadHandler.GetAsync(path)) {
						if (!this.Overwrite) throw new CodecException(608, "Item with the same name already exists.");
						if (this.NewVersionOnOverwrite) newVersion = true;
						else await this.DownloadHandler.SetPostData(path);
					}
					await this.DownloadHandler.SetOutputStreamAsync(this.CurrentFile);
					this.DownloadHandler.SetStartByte(0L);
					if (newVersion) {
						// Reads the item's record and submits it with the new content.
						await this.DownloadHandler.HeadAsync(path);
					} else {
						TransferEngine.SplitPath(path, parent, name, false);
						await this.DownloadHandler.UploadFileAsync2(parent.GetValue(), name.GetValue());
					}
					break;
				}
				case 2:
					// PatchAsync reports whether the path exists.
					if (!this.Overwrite && await this.DeleteHandler.PatchAsync(path)) throw new CodecException(608, "Item with the same name already exists.");
					await this.DeleteHandler.SetOutputStreamAsync(this.CurrentFile);
					this.DeleteHandler.SetStartByte(0L);
					await this.DeleteHandler.SourcePath(path);
					break;
				case 3: {
					TextBuilder3 parent = new TextBuilder3();
					TextBuilder3 name = new TextBuilder3();
					// An existing item is removed first when Overwrite is on.
					if (await this.RenameHandler.ReadTextAsync(path)) {
						if (!this.Overwrite) throw new CodecException(608, "Item with the same name already exists.");
						await this.RenameHandler.DeleteEntryAsync(path);
					}
					await this.RenameHandler.SetOutputStreamAsync(this.CurrentFile);
					this.RenameHandler.SetStartByte(0L);
					TransferEngine.SplitPath(path, parent, name, false);
					await this.RenameHandler.UploadFileAsync(parent.GetValue(), name.GetValue());
					break;
				}
				case 9:
					await this.AllowEventHandler.SetOutputStreamAsync(this.CurrentFile);
					this.AllowEventHandler.SetStartByte(0L);
					await this.AllowEventHandler.CreateItem(path, this.Overwrite);
					break;
				case 10:
					// PostAsync reports whether the path exists; PatchAsync creates the file.
					if (!this.Overwrite && await this.MkdirHandler.PostAsync(path)) throw new CodecException(608, "Item with the same name already exists.");
					await this.MkdirHandler.SetOutputStreamAsync(this.CurrentFile);
					this.MkdirHandler.SetStartByte(0L);
					await this.MkdirHandler.PatchAsync(path);
					break;
				case 13:
					await this.ProviderKindHandler.SetOutputStreamAsync(this.CurrentFile);
					this.ProviderKindHandler.SetStartByte(0L);
					await this.ProviderKindHandler.CreateEntryAsync(path, this.Overwrite);
					break;
				case 14:
					await this.ProviderStatusHandler.SetOutputStreamAsync(this.CurrentFile);
					this.ProviderStatusHandler.SetStartByte(0L);
					await this.ProviderStatusHandler.CreateItem(path, this.Overwrite);
					break;
			}
		}

		private async Task UploadObjectAsync(ListingState<TextRecord2, StorageObject, BlockEntry> handler, string path) {
			TextBuilder3 bucket = new TextBuilder3();
			TextBuilder3 key = new TextBuilder3();
			TransferEngine.SplitPath(path, bucket, key, true);
			this.ValidateRemotePath(bucket);
			handler.SetStartByte(0L);
			handler.SetContainer(bucket.GetValue());
			if (!this.Overwrite) {
				bool exists = false;
				try {
					await handler.GetObjectInfo(key.GetValue());
					exists = true;
				} catch (CodecException) {
				}
				if (exists) throw new CodecException(608, "Item with the same name already exists.");
			}
			await handler.SetOutputStreamAsync(this.CurrentFile);
			await handler.CreateObject(key.GetValue());
		}

		private async Task DeleteRemoteFileAsync(string name) {
			TextBuilder3 fullPath = new TextBuilder3();
			this.NormalizePath(name, this.RemotePath.GetValue(), fullPath);
			string path = fullPath.GetValue();
			switch (this.ServiceProvider) {
				case 0:
					await this.DeleteObjectAsync(this.SettingsHandler, path);
					break;
				case 8:
					await this.DeleteObjectAsync(this.RecursiveListHandler, path);
					break;
				case 7:
					await this.DeleteObjectAsync(this.ProviderTrashHandler, path);
					break;
				case 6:
					// Deletes the blob.
					await this.RetrieveHandler.ReadTextAsync(path);
					break;
				case 11:
					await this.ListHandler.RemoveFileAsync(path);
					break;
				case 12:
					// Deletes the file's versions.
					await this.UploadHandler.SetSourceHash(path);
					break;
				case 1:
					// Deletes the item.
					await this.DownloadHandler.SetPostData(path);
					break;
				case 2:
					// Deletes the item.
					await this.DeleteHandler.FetchValueAsync(path);
					break;
				case 3:
					await this.RenameHandler.DeleteEntryAsync(path);
					break;
				case 9:
					// Deletes the object.
					await this.AllowEventHandler.CreateFolder(path);
					break;
				case 10:
					// Sends the DELETE operation.
					await this.MkdirHandler.SetDelegationToken(path);
					break;
				case 13:
					await this.ProviderKindHandler.DeleteFileAsync(path);
					break;
				case 4:
					await this.AppendHandler.DeleteItemAtAsync(path);
					break;
				case 14:
					// Deletes the object.
					await this.ProviderStatusHandler.CreateFolder(path);
					break;
			}
		}

		private async Task DeleteObjectAsync(ListingState<TextRecord2, StorageObject, BlockEntry> handler, string path) {
			TextBuilder3 bucket = new TextBuilder3();
			TextBuilder3 key = new TextBuilder3();
			TransferEngine.SplitPath(path, bucket, key, true);
			this.ValidateRemotePath(bucket);
			handler.SetContainer(bucket.GetValue());
			await handler.DeleteObject(key.GetValue());
		}
	}
}

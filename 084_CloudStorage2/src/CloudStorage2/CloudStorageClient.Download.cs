/*
 * Runs a download: it checks the remote and local targets, builds the full remote path, then hands
 * the download to one handler chosen by ServiceProvider. Every check that fails throws a
 * CodecException with a numeric code before any handler is called. Each branch first passes
 * PendingFile to its handler through SetInputStreamAsync and then calls DownloadObjectAsync. For
 * providers 0, 7 and 8 the path is first split into a container and an object name, and the
 * container is checked and set on the handler before the download starts.
 */
using System;
using System.Threading.Tasks;

namespace CloudStorage2 {

	internal sealed partial class CloudStorageClient : ITimeoutSettings, IStorageProvider, ISslEvents {

		/// <summary>
		/// The result goes to Description, to PendingFile, or only to the Transfer event when
		/// AllowTransferEventOnly is set; the method itself returns no data.
		/// </summary>
		private async Task DownloadFileAsync() {
			TextBuilder3 remoteFile = new TextBuilder3();
			// An empty RemoteFile fails at once with code 604, whatever RemotePath holds.
			if (this.RemoteFile.GetLength() == 0) {
				throw new CodecException(604, "Please specify a remote file for download.");
			}
			// With AllowTransferEventOnly set the data goes to the Transfer event only, so no local file
			// or stream is required.
			if (this.AllowTransferEventOnly == false) {
				// The check fails only when both targets are missing, so either a local file name
				// or a pending stream is enough.
				if (this.Description.GetLength() == 0 && this.PendingFile == null) {
					throw new CodecException(611, "Please specify a local file for download");
				}
			}
			// A fresh download with StartByte 0 refuses to replace an existing local file unless
			// Overwrite is set.
			if ((this.StartByte == 0L) && (this.Description.GetLength() > 0)) {
				// IsLocalUrl returning true counts here as the local file already being present.
				if ((this.IsLocalUrl(this.Description) == true) && (this.Overwrite == false)) {
					throw new CodecException(608, "LocalFile already exists and Overwrite is False.");
				}
			}
			// A resume with StartByte > 0 needs the local file to exist, but only when no stream is pending
			// and EncryptionPassword, EncryptionKey and EncryptionIV are all empty.
			if ((this.StartByte > 0L) && (this.PendingFile == null) && (this.EncryptionPassword.GetLength() == 0) && (this.EncryptionKey.GetLength() == 0) && (this.EncryptionIV.GetLength() == 0)) {
				// When any encryption setting is given, this existence check is skipped.
				if (this.IsLocalUrl(this.Description) == false) {
					throw new CodecException(611, "Local file does not exist and StartByte > 0.");
				}
			}
			// remoteFile, built from RemoteFile and RemotePath, is the path every branch below
			// uses.
			this.NormalizePath(this.RemoteFile.GetValue(), this.RemotePath.GetValue(), remoteFile);
			// A ServiceProvider value with no matching case falls through with no download and no
			// error.
			switch (this.ServiceProvider) {
				case 0:
				TextBuilder3 primaryContainer = new TextBuilder3();
				TextBuilder3 primaryObject = new TextBuilder3();
				// The stream is set before the path is split, so a null PendingFile reaches the
				// handler too.
				await this.SettingsHandler.SetInputStreamAsync(this.PendingFile);
				TransferEngine.SplitPath(remoteFile.GetValue(), primaryContainer, primaryObject, true);
				// The container is checked and set before DownloadObjectAsync, because that call
				// gets only the object name.
				this.ValidateRemotePath(primaryContainer);
				this.SettingsHandler.SetContainer(primaryContainer.GetValue());
				await this.SettingsHandler.DownloadObjectAsync(primaryObject.GetValue());
				break;
				case 6:
				// Providers like this one take the whole normalized path, with no container split.
				await this.RetrieveHandler.SetInputStreamAsync(this.PendingFile);
				await this.RetrieveHandler.DownloadObjectAsync(remoteFile.GetValue());
				break;
				case 11:
				await this.ListHandler.SetInputStreamAsync(this.PendingFile);
				await this.ListHandler.DownloadObjectAsync(remoteFile.GetValue());
				break;
				case 12:
				await this.UploadHandler.SetInputStreamAsync(this.PendingFile);
				await this.UploadHandler.DownloadObjectAsync(remoteFile.GetValue());
				break;
				case 1:
				await this.DownloadHandler.SetInputStreamAsync(this.PendingFile);
				await this.DownloadHandler.DownloadObjectAsync(remoteFile.GetValue());
				break;
				case 8:
				TextBuilder3 blobContainer = new TextBuilder3();
				TextBuilder3 blobObject = new TextBuilder3();
				await this.RecursiveListHandler.SetInputStreamAsync(this.PendingFile);
				// Same split, check and SetContainer order as provider 0.
				TransferEngine.SplitPath(remoteFile.GetValue(), blobContainer, blobObject, true);
				this.ValidateRemotePath(blobContainer);
				this.RecursiveListHandler.SetContainer(blobContainer.GetValue());
				await this.RecursiveListHandler.DownloadObjectAsync(blobObject.GetValue());
				break;
				case 2:
				await this.DeleteHandler.SetInputStreamAsync(this.PendingFile);
				await this.DeleteHandler.DownloadObjectAsync(remoteFile.GetValue());
				break;
				case 3:
				await this.RenameHandler.SetInputStreamAsync(this.PendingFile);
				await this.RenameHandler.DownloadObjectAsync(remoteFile.GetValue());
				break;
				case 9:
				await this.AllowEventHandler.SetInputStreamAsync(this.PendingFile);
				await this.AllowEventHandler.DownloadObjectAsync(remoteFile.GetValue());
				break;
				case 10:
				await this.MkdirHandler.SetInputStreamAsync(this.PendingFile);
				await this.MkdirHandler.DownloadObjectAsync(remoteFile.GetValue());
				break;
				case 13:
				await this.ProviderKindHandler.SetInputStreamAsync(this.PendingFile);
				await this.ProviderKindHandler.DownloadObjectAsync(remoteFile.GetValue());
				break;
				case 14:
				await this.ProviderStatusHandler.SetInputStreamAsync(this.PendingFile);
				await this.ProviderStatusHandler.DownloadObjectAsync(remoteFile.GetValue());
				break;
				case 4:
				await this.AppendHandler.SetInputStreamAsync(this.PendingFile);
				await this.AppendHandler.DownloadObjectAsync(remoteFile.GetValue());
				break;
				case 7:
				TextBuilder3 objectContainer = new TextBuilder3();
				TextBuilder3 objectName = new TextBuilder3();
				await this.ProviderTrashHandler.SetInputStreamAsync(this.PendingFile);
				// Same split, check and SetContainer order as provider 0, done on
				// ProviderTrashHandler.
				TransferEngine.SplitPath(remoteFile.GetValue(), objectContainer, objectName, true);
				this.ValidateRemotePath(objectContainer);
				this.ProviderTrashHandler.SetContainer(objectContainer.GetValue());
				await this.ProviderTrashHandler.DownloadObjectAsync(objectName.GetValue());
				break;
			}
		}
	}
}

using System;
using System.Threading.Tasks;

namespace CloudStorage2
{
	internal sealed partial class CloudStorageClient : ITimeoutSettings, IStorageProvider, ISslEvents
	{
		private async Task RunListDirectoryAsync()
		{
			await this.RunPipelineAsync(7, "");
		}

		private async Task RunMakeDirectoryAsync(string input)
		{
			await this.RunPipelineAsync(1, input);
		}

		private async Task RunRemoveDirectoryAsync(string payload)
		{
			await this.RunPipelineAsync(2, payload);
		}

		private async Task RunRenameFileAsync(string payload)
		{
			await this.RunPipelineAsync(5, payload);
		}


		private async Task RunUploadAsync()
		{
			await this.RunPipelineAsync(3, "");
		}

		/// <summary>
		/// Records the stream as pending. Null clears it and leaves the description unchanged.
		/// </summary>
		private async Task SetPendingFileAsync(ContentStream session)
		{
			this.PendingFile = session;

			if (session != null) this.SetDescription("");
		}

		/// <summary>
		/// Records the stream as current. Null clears it and leaves the description unchanged.
		/// </summary>
		private async Task SetCurrentFileAsync(ContentStream session)
		{
			this.CurrentFile = session;

			if (session != null) this.SetDescription("");
		}

		/// <summary>
		/// Runs one operation chosen by value (1 to 8): 1 make directory, 2 remove directory,
		/// 3 upload, 4 download, 5 rename file, 6 delete file, 7 list directory, 8 move. Any other
		/// value runs nothing, but the busy flag is still cleared.
		/// </summary>
		private async Task RunPipelineAsync(int value, string key)
		{
			// EnsureNotBusy runs before BusyState is set, so an overlapping call is rejected
			// before it can overwrite the running operation's value.
			this.EnsureNotBusy();
			this.BusyState = value;
			// The handler of the selected provider is readied first, so the operation runs with
			// the current settings.
			try
			{
				await this.BuildAsync();
				switch (this.BusyState)
				{
					case 1:
						await this.MakeDirectoryAsync(key);
						break;
					case 2:
						await this.RemoveDirectoryAsync(key);
						break;
					case 3:
						await this.UploadFileAsync();
						break;
					case 4:
						await this.DownloadFileAsync();
						break;
					case 5:
						await this.RenameFileAsync(key);
						break;
					case 6:
						await this.DeleteRemoteFileAsync(key);
						break;
					case 7:
						await this.ListDirectoryAsync();
						break;
					case 8:
						await this.RenameAsync(key);
						break;
				}
			}
			finally
			{
				// BusyState returns to 0 even when the operation throws, so the next call passes
				// EnsureNotBusy.
				this.BusyState = 0;
			}
		}
	}
}

using System;
using System.Threading.Tasks;

namespace CloudStorage2
{
	internal sealed partial class CloudStorageClient : ITimeoutSettings, IStorageProvider, ISslEvents
	{
		private async Task FlushAsync()
		{
			await this.SendCommandAsync(7, "");
		}

		private async Task PutFileAsync(string input)
		{
			await this.SendCommandAsync(1, input);
		}

		private async Task GetFileAsync(string payload)
		{
			await this.SendCommandAsync(2, payload);
		}

		private async Task DeleteFileAsync(string payload)
		{
			await this.SendCommandAsync(5, payload);
		}


		private async Task ListAsync()
		{
			await this.SendCommandAsync(3, "");
		}

		/// <summary>
		/// Records the stream as pending. Null clears it and leaves the description unchanged.
		/// </summary>
		private async Task AssignPrimarySessionAsync(ContentStream session)
		{
			this.PendingFile = session;

			if (session != null) this.SetDescription("");
		}

		/// <summary>
		/// Records the stream as current. Null clears it and leaves the description unchanged.
		/// </summary>
		private async Task DownloadAsync(ContentStream session)
		{
			this.CurrentFile = session;

			if (session != null) this.SetDescription("");
		}

		/// <summary>
		/// Runs one queued operation chosen by value (1 to 8). Any other value runs nothing, but
		/// the busy flag is still cleared.
		/// </summary>
		private async Task RunPipelineAsync(int value, string key)
		{
			// EnsureNotBusy runs before BusyState is set, so an overlapping call is rejected
			// before it can overwrite the running operation's value.
			this.EnsureNotBusy();
			this.BusyState = value;
			// The service's answer is awaited first, so the chosen operation runs only after that
			// response.
			await this.ReceiveResponseAsync();
			try
			{
				switch (this.BusyState)
				{
					case 1:
						await this.RemoveDirectoryAsync(key);
						break;
					case 2:
						await this.ChangeDirectoryAsync(key);
						break;
					case 3:
						await this.QuitAsync();
						break;
					case 4:
						await this.AbortAsync();
						break;
					case 5:
						await this.AppendFileAsync(key);
						break;
					case 6:
						await this.RenameFileAsync(key);
						break;
					case 7:
						await this.ReadResponseAsync();
						break;
					case 8:
						await this.RenameDirectoryAsync(key);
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

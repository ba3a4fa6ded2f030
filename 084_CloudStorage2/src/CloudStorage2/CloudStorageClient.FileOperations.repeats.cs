using System;
using System.Threading;
using System.Threading.Tasks;

namespace CloudStorage2 {
  partial class CloudStorageClient {

		private async Task MakeDirectoryAsync(string key)
		{
			await this.SendCommandAsync(8, key);
		}

  }
}

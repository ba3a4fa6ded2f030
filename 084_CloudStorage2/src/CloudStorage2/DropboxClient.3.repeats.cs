using System;
using System.Threading;
using System.Threading.Tasks;

namespace CloudStorage2 {
  partial class DropboxClient {

        private async Task ProcessEntryAsync(string Path, Track Options)
        {
            this.GetStartByte();
            await this.Staging.Nq();
            await this.WriteValueAsync("path", Path);
            await this.WriteBoolAsync("include_deleted", this.allowsExpiry);
            await this.Staging.NA();
            await this.SendFileAsync("https://api.dropboxapi.com/2/files/get_metadata", 2, this.Staging.y());
            // Metadata is read back from the response rather than from the requested path.
            await this.CheckEntryAsync("/json", Options);
        }

  }
}

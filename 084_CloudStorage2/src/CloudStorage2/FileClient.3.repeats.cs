using System;
using System.Threading;
using System.Threading.Tasks;

namespace CloudStorage2 {
  partial class FileClient {
    
    public async Task GetCurrentUserAsync() {
      this.isLoading = true;
      this.AddCustomHeader("fields", this.userFieldList.GetText());
      await this.SendFileAsync("https://api.box.com/2.0/users/me", 1, "");
      // Settings are cleared first so values from an earlier user do not remain after the new ones
      // are read.
      this.clientSettings.Reset();
      await this.SendParametersAsync(this.clientSettings);
    }

  }
}

using System;
using System.Threading;
using System.Threading.Tasks;

namespace CloudStorage2 {
  partial class FileClient {
		/// <summary>
		/// Retrieves the metadata of an item.
		/// </summary>
		internal async Task GetMetadataAsync(string itemId, string scope, string template)
		{
			ValidateParameter("ResourceId", itemId, true, true, false);
			// Empty scope and template default to "global" and "properties".
			await SyncFolderAsync(itemId, GetCharCount(scope) > 0 ? scope : "global", GetCharCount(template) > 0 ? template : "properties", true);
		}

  }
}

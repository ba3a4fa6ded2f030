using System.Threading.Tasks;

namespace CloudStorage2
{
	// The names under which the request files of AsyncOneDriveClient call its own members and the
	// authorization header of the base.
	internal partial class AsyncOneDriveClient
	{
		private Task DownloadFromAsync(long size) { return DownloadRangeAsync(size); }
		private Task ListDeltaAsync() { return ListChangesAsync(); }
		private Task ReadDriveListAsync() { return ParseDriveListAsync(); }
		private Task ReadResourceListAsync() { return ParseResourceListAsync(); }
		private Task PatchItemAsync(HashState item) { return UpdateItemAsync(item); }
		private Task WriteChunkAsync(long size, string url) { return UploadSmallFileAsync(size, url); }
		private void SetBaseAccessToken(string value) { base.SetAuthorizationHeader(value); }
		private string GetBaseAccessToken() { return base.GetAuthorization(); }
	}
}

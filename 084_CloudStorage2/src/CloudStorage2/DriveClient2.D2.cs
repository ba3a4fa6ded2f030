using System.Threading.Tasks;

namespace CloudStorage2
{
	// The names under which the request files of AsyncOneDriveClient call its own members and the
	// authorization header of the base.
	internal partial class AsyncOneDriveClient
	{
		private Task ThrottleAsync(long size) { return DownloadRangeAsync(size); }
		private Task ListChildrenAsync() { return FireResources(); }
		private Task CancelAsync2() { return ParseDriveListAsync(); }
		private Task RefreshTokenAsync() { return ParseResourceListAsync(); }
		private Task ValidateAsync(HashState item) { return UpdateItemAsync(item); }
		private Task WriteChunkAsync(long size, string url) { return UploadSmallFileAsync(size, url); }
		private void SetBaseAccessToken(string value) { base.SetAuthorizationHeader(value); }
		private string GetBaseAccessToken() { return base.GetAuthorization(); }
	}
}

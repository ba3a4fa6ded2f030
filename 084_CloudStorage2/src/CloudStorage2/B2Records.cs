namespace CloudStorage2 {
	/// <summary>
	/// The authorized B2 account: its id, token, restrictions (bucket id and name, name prefix,
	/// capabilities) and part sizes, as the authorization reply gives them.
	/// </summary>
	internal sealed class AccountInfo2 {
		private string accountId = "", authorizationToken = "", allowedBucketId = "", allowedBucketName = "", allowedPrefix = "", capabilities = "";
		private long recommendedPartSize, minimumPartSize;

		public void Reset() {
			accountId = authorizationToken = allowedBucketId = allowedBucketName = allowedPrefix = capabilities = "";
			recommendedPartSize = minimumPartSize = 0;
		}

		public string GetAccountId() { return accountId; }
		public string CurrentAccountId() { return accountId; }
		public void SetAccountId(string value) { accountId = value ?? ""; }
		public string GetAllowedBucketId() { return allowedBucketId; }
		public void SetAllowedBucketId(string value) { allowedBucketId = value ?? ""; }
		public string GetAllowedBucketName() { return allowedBucketName; }
		public void SetAllowedBucketName(string value) { allowedBucketName = value ?? ""; }
		public string GetAllowedPrefix() { return allowedPrefix; }
		public void SetAllowedPrefix(string value) { allowedPrefix = value ?? ""; }
		public string GetAuthorizationToken() { return authorizationToken; }
		public void SetAuthorizationToken(string value) { authorizationToken = value ?? ""; }
		public string GetCapabilities() { return capabilities; }
		public void SetCapabilities(string value) { capabilities = value ?? ""; }
		public long GetMinimumPartSize() { return minimumPartSize; }
		public void SetMinimumPartSize(long value) { minimumPartSize = value; }
		public long GetRecommendedPartSize() { return recommendedPartSize; }
		public void SetRecommendedPartSize(long value) { recommendedPartSize = value; }
	}

	/// <summary>
	/// One name/value entry of a file's or bucket's info.
	/// </summary>
	internal sealed class FileInfoEntry {
		private string name = "", value = "";

		public string GetName() { return name; }
		public void SetName(string text) { name = text ?? ""; }
		public string GetValue() { return value; }
		public void SetValue(string text) { value = text ?? ""; }
	}

	/// <summary>
	/// A listed bucket.
	/// </summary>
	internal sealed class BucketEntry {
		private string bucketId = "", bucketName = "", bucketType = "";
		private long revision;

		public string GetBucketId() { return bucketId; }
		public string CurrentBucketId() { return bucketId; }
		public void SetBucketId(string value) { bucketId = value ?? ""; }
		public string GetBucketName() { return bucketName; }
		public string CurrentBucketName() { return bucketName; }
		public void SetBucketName(string value) { bucketName = value ?? ""; }
		public string GetBucketType() { return bucketType; }
		public void SetBucketType(string value) { bucketType = value ?? ""; }
		public long GetRevision() { return revision; }
		public void SetRevision(long value) { revision = value; }
	}

	/// <summary>
	/// A listed part of a large file.
	/// </summary>
	internal sealed class PartRecord {
		private int partNumber;
		private long contentLength, uploadTimestamp;
		private string contentSha1 = "", contentMd5 = "";

		public int GetPartNumber() { return partNumber; }
		public void SetPartNumber(int value) { partNumber = value; }
		public long GetContentLength() { return contentLength; }
		public void SetContentLength(long value) { contentLength = value; }
		public long GetUploadTimestamp() { return uploadTimestamp; }
		public void SetUploadTimestamp(long value) { uploadTimestamp = value; }
		public string GetContentSha1() { return contentSha1; }
		public void SetContentSha1(string value) { contentSha1 = value ?? ""; }
		public string GetContentMd5() { return contentMd5; }
		public void SetContentMd5(string value) { contentMd5 = value ?? ""; }
	}

	/// <summary>
	/// A listed application key.
	/// </summary>
	internal sealed class KeyRecord {
		private string keyId = "", keyName = "", capabilities = "", bucketId = "", namePrefix = "";
		private long expirationTimestamp;

		public string GetKeyId() { return keyId; }
		public void SetKeyId(string value) { keyId = value ?? ""; }
		public string GetKeyName() { return keyName; }
		public void SetKeyName(string value) { keyName = value ?? ""; }
		public string GetCapabilities() { return capabilities; }
		public void SetCapabilities(string value) { capabilities = value ?? ""; }
		public string GetBucketId() { return bucketId; }
		public void SetBucketId(string value) { bucketId = value ?? ""; }
		public string GetNamePrefix() { return namePrefix; }
		public void SetNamePrefix(string value) { namePrefix = value ?? ""; }
		public long GetExpirationTimestamp() { return expirationTimestamp; }
		public void SetExpirationTimestamp(long value) { expirationTimestamp = value; }
	}
}

namespace CloudStorage2 {
	/// <summary>
	/// The authorized B2 account: its id, token, restrictions (bucket id and name, name prefix,
	/// capabilities) and part sizes, as the authorization reply gives them.
	/// </summary>
	internal sealed class AccountInfo2 {
		private string accountId = "", authorizationToken = "", allowedBucketId = "", allowedBucketName = "", allowedPrefix = "", capabilities = "";
		private long recommendedPartSize, minimumPartSize;

		public void o() {
			accountId = authorizationToken = allowedBucketId = allowedBucketName = allowedPrefix = capabilities = "";
			recommendedPartSize = minimumPartSize = 0;
		}

		public string GetAccountId() { return accountId; }
		public string b() { return accountId; }
		public void i(string value) { accountId = value ?? ""; }
		public string W() { return allowedBucketId; }
		public void y(string value) { allowedBucketId = value ?? ""; }
		public string GetAllowedBucketName() { return allowedBucketName; }
		public void D(string value) { allowedBucketName = value ?? ""; }
		public string GetAllowedPrefix() { return allowedPrefix; }
		public void u(string value) { allowedPrefix = value ?? ""; }
		public string GetAuthorizationToken() { return authorizationToken; }
		public void J(string value) { authorizationToken = value ?? ""; }
		public string GetCapabilities() { return capabilities; }
		public void NT(string value) { capabilities = value ?? ""; }
		public long GetMinimumPartSize() { return minimumPartSize; }
		public void NN(long value) { minimumPartSize = value; }
		public long GetRecommendedPartSize() { return recommendedPartSize; }
		public void Nm(long value) { recommendedPartSize = value; }
	}

	/// <summary>
	/// One name/value entry of a file's or bucket's info.
	/// </summary>
	internal sealed class FileInfoEntry {
		private string name = "", value = "";

		public string GetName() { return name; }
		public void H(string text) { name = text ?? ""; }
		public string GetValue() { return value; }
		public void Q(string text) { value = text ?? ""; }
	}

	/// <summary>
	/// A listed bucket.
	/// </summary>
	internal sealed class BucketEntry {
		private string bucketId = "", bucketName = "", bucketType = "";
		private long revision;

		public string GetBucketId() { return bucketId; }
		public string R() { return bucketId; }
		public void SetBucketId(string value) { bucketId = value ?? ""; }
		public string GetBucketName() { return bucketName; }
		public string n() { return bucketName; }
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

		public string Q() { return keyId; }
		public void W(string value) { keyId = value ?? ""; }
		public string b() { return keyName; }
		public void t(string value) { keyName = value ?? ""; }
		public string M() { return capabilities; }
		public void R(string value) { capabilities = value ?? ""; }
		public string D() { return bucketId; }
		public void v(string value) { bucketId = value ?? ""; }
		public string R() { return namePrefix; }
		public void i(string value) { namePrefix = value ?? ""; }
		public long f() { return expirationTimestamp; }
		public void l(long value) { expirationTimestamp = value; }
	}
}

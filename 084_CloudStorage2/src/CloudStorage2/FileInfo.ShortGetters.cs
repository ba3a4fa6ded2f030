namespace CloudStorage2
{
	internal sealed partial class FileInfo
	{
		public string BucketId() { return bucketId; }
		public long ContentLength() { return contentLength; }
		public string ContentType() { return contentType; }
		public long UploadTimestamp() { return uploadTimestamp; }
		public long SourceModified() { return sourceModified; }
		public string ContentSha1() { return contentSha1; }
	}
}

namespace CloudStorage2
{
	internal sealed partial class FileInfo
	{
		public string l() { return bucketId; }
		public long J() { return contentLength; }
		public string v() { return contentType; }
		public long H() { return uploadTimestamp; }
		public long K() { return sourceModified; }
		public string D() { return contentSha1; }
	}
}

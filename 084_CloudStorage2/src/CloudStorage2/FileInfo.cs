using System;

namespace CloudStorage2
{
	/// <summary>One file version of a B2 bucket: its id, name, action, content type, hashes, size and times.</summary>
	internal sealed partial class FileInfo
	{
		private string action = "";
		private string bucketId = "";
		private long contentLength = 0;
		private string contentMd5 = "";
		private string contentSha1 = "";
		private string contentType = "";
		private string fileId = "";
		private string fileName = "";
		private long uploadTimestamp = 0;
		private long sourceModified = 0;

		public string GetAction() { return action; }
		public void SetAction(string value) { action = value; }
		public string GetBucketId() { return bucketId; }
		public void SetBucketId(string value) { bucketId = value; }
		public long GetContentLength() { return contentLength; }
		public void SetContentLength(long value) { contentLength = value; }
		public string GetContentMd5() { return contentMd5; }
		public void SetContentMd5(string value) { contentMd5 = value; }
		public string GetContentSha1() { return contentSha1; }
		public void SetContentSha1(string value) { contentSha1 = value; }
		public string GetContentType() { return contentType; }
		public void SetContentType(string value) { contentType = value; }
		public string GetFileId() { return fileId; }
		public void SetFileId(string value) { fileId = value; }
		public string GetFileName() { return fileName; }
		public void SetFileName(string value) { fileName = value; }
		public long GetUploadTimestamp() { return uploadTimestamp; }
		public void SetUploadTimestamp(long value) { uploadTimestamp = value; }
		public void SetSourceModified(long value) { sourceModified = value; }

		public string Action() { return action; }
		public string FileId() { return fileId; }
		public string FileName() { return fileName; }
	}
}

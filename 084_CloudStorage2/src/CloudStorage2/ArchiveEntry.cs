namespace CloudStorage2
{
	/// <summary>A part of a Glacier multipart upload as ListParts returns it.</summary>
	internal sealed class ArchiveEntry
	{
		private string fileName = "";
		private string folderPath = "";
		private string checksum = "";
		private long size = 0;
		private long timestamp = 0;
		private string extension = "";
		private string comment = "";

		public void SetFileName(string value) { fileName = value ?? ""; }
		public string GetFileName() { return fileName; }
		public void SetFolderPath(string value) { folderPath = value ?? ""; }
		public string GetFolderPath() { return folderPath; }
		public void SetChecksum(string value) { checksum = value ?? ""; }
		public string GetChecksum() { return checksum; }
		public void SetSize(long value) { size = value; }
		public long GetSize() { return size; }
		public void SetTimestamp(long value) { timestamp = value; }
		public long GetTimestamp() { return timestamp; }
		public void SetExtension(string value) { extension = value ?? ""; }
		public string GetExtension() { return extension; }
		public void SetComment(string value) { comment = value ?? ""; }
		public string GetComment() { return comment; }
	}
}

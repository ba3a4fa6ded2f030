namespace CloudStorage2
{
	/// <summary>
	/// One entry of a directory listing: name, time text, folder flag, size, and the provider's
	/// extra text (the normalized file name that provider 3 reports).
	/// </summary>
	internal sealed class DirectoryListEntry
	{
		private string fileName;
		private string fileTime;
		private bool isDir;
		private long fileSize;
		private string comment;

		public DirectoryListEntry(string fileName, string fileTime, bool isDir, long fileSize, string comment)
		{
			this.fileName = fileName ?? "";
			this.fileTime = fileTime ?? "";
			this.isDir = isDir;
			this.fileSize = fileSize;
			this.comment = comment ?? "";
		}

		public string GetComment()
		{
			return comment;
		}
	}
}

namespace CloudStorage2
{
	/// <summary>A Glacier multipart upload as ListMultipartUploads returns it.</summary>
	internal sealed class BookInfo
	{
		private string title = "";
		private string author = "";
		private string publisher = "";
		private string summary = "";
		private int edition = 0;

		public void SetTitle(string value) { title = value ?? ""; }
		public string GetTitle() { return title; }
		public void SetAuthor(string value) { author = value ?? ""; }
		public string GetAuthor() { return author; }
		public void SetPublisher(string value) { publisher = value ?? ""; }
		public string GetPublisher() { return publisher; }
		public void SetSummary(string value) { summary = value ?? ""; }
		public string GetSummary() { return summary; }
		public void SetEdition(int value) { edition = value; }
		public int GetEdition() { return edition; }
	}
}

namespace CloudStorage2
{
	/// <summary>A Glacier retrieval or inventory job as DescribeJob and ListJobs return it.</summary>
	internal sealed class ServerSettings
	{
		private int priority = 0;
		private string name = "";
		private long size = 0;
		private string address = "";
		private bool enabled = false;
		private string region = "";
		private string owner = "";
		private long timestamp = 0;
		private string category = "";
		private string label = "";
		private string note = "";
		private string comment = "";
		private int count = 0;
		private string path = "";
		private string token = "";

		public void SetPriority(int value) { priority = value; }
		public int GetPriority() { return priority; }
		public void SetName(string value) { name = value ?? ""; }
		public string GetName() { return name; }
		public void SetSize(long value) { size = value; }
		public long GetSize() { return size; }
		public void SetAddress(string value) { address = value ?? ""; }
		public string GetAddress() { return address; }
		public void SetEnabled(bool value) { enabled = value; }
		public bool IsEnabled() { return enabled; }
		public void SetRegion(string value) { region = value ?? ""; }
		public string GetRegion() { return region; }
		public void SetOwner(string value) { owner = value ?? ""; }
		public string GetOwner() { return owner; }
		public void SetTimestamp(long value) { timestamp = value; }
		public long GetTimestamp() { return timestamp; }
		public void SetCategory(string value) { category = value ?? ""; }
		public string GetCategory() { return category; }
		public void SetLabel(string value) { label = value ?? ""; }
		public string GetLabel() { return label; }
		public void SetNote(string value) { note = value ?? ""; }
		public string GetNote() { return note; }
		public void SetComment(string value) { comment = value ?? ""; }
		public string GetComment() { return comment; }
		public void SetCount(int value) { count = value; }
		public int GetCount() { return count; }
		public void SetPath(string value) { path = value ?? ""; }
		public string GetPath() { return path; }
		public void SetToken(string value) { token = value ?? ""; }
		public string GetToken() { return token; }
	}
}

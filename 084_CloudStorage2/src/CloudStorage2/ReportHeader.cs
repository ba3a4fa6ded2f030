namespace CloudStorage2
{
	/// <summary>A Glacier vault as DescribeVault and ListVaults return it.</summary>
	internal sealed class ReportHeader
	{
		private string subject = "";
		private string status = "";
		private string code = "";
		private string kind = "";
		private int version = 0;
		private long stamp = 0;

		public void SetSubject(string value) { subject = value ?? ""; }
		public string GetSubject() { return subject; }
		public void SetStatus(string value) { status = value ?? ""; }
		public string GetStatus() { return status; }
		public void SetCode(string value) { code = value ?? ""; }
		public string GetCode() { return code; }
		public void SetKind(string value) { kind = value ?? ""; }
		public string GetKind() { return kind; }
		public void SetVersion(int value) { version = value; }
		public int GetVersion() { return version; }
		public void SetStamp(long value) { stamp = value; }
		public long GetStamp() { return stamp; }
	}
}

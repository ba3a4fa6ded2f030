using System;

namespace CloudStorage2
{
	/// <summary>The descriptive fields and times of a document.</summary>
	internal sealed class DocumentProfile
	{
		private long startTicks = 0;
		private string author = "";
		private string category = "";
		private int flags = 0;
		private long lastTicks = 0;
		private string note = "";
		private long offsetTicks = 0;
		private string owner = "";
		private int retryCount = 0;
		private string source = "";
		private string tag = "";
		private string target = "";
		private string title = "";
		private string version = "";

		public long GetStartTicks() { return startTicks; }
		public void SetStartTicks(long value) { startTicks = value; }
		public void SetAuthor(string value) { author = value; }
		public void SetCategory(string value) { category = value; }
		public void SetFlags(int value) { flags = value; }
		public void SetLastTicks(long value) { lastTicks = value; }
		public void SetNote(string value) { note = value; }
		public void SetOffsetTicks(long value) { offsetTicks = value; }
		public void SetOwner(string value) { owner = value; }
		public void SetRetryCount(int value) { retryCount = value; }
		public void SetSource(string value) { source = value; }
		public void SetTag(string value) { tag = value; }
		public void SetTarget(string value) { target = value; }
		public void SetTitle(string value) { title = value; }
		public void SetVersion(string value) { version = value; }

		public void Reset()
		{
			startTicks = 0;
			author = "";
			category = "";
			flags = 0;
			lastTicks = 0;
			note = "";
			offsetTicks = 0;
			owner = "";
			retryCount = 0;
			source = "";
			tag = "";
			target = "";
			title = "";
			version = "";
		}
	}
}

namespace CloudStorage2
{
	/// <summary>A range of a page blob as the page-range listing returns it: start, end, and whether it is cleared.</summary>
	internal sealed class PageRange
	{
		private long start = 0, end = 0;
		private bool cleared = false;

		public void W(long value) { start = value; }
		public void SetStart(long value) { start = value; }
		public long GetStart() { return start; }
		public void M(long value) { end = value; }
		public void SetEnd(long value) { end = value; }
		public long GetEnd() { return end; }
		public void D(bool value) { cleared = value; }
		public void SetCleared(bool value) { cleared = value; }
		public bool W() { return cleared; }
		public bool IsCleared() { return cleared; }
	}
}

using System;

namespace CloudStorage2
{
	/// <summary>A content summary: its times and counts, and the quota and use of each storage type.</summary>
	internal sealed class PlaybackCursor
	{
		private long endTime = 0;
		private long markerTime = 0;
		private long offset = 0;
		private long rate = 0;
		private long selectionEnd = 0;
		private long startTime = 0;

		public void SetEndTime(long value) { endTime = value; }
		public void SetMarkerTime(long value) { markerTime = value; }
		public void SetOffset(long value) { offset = value; }
		public void SetRate(long value) { rate = value; }
		public void SetSelectionEnd(long value) { selectionEnd = value; }
		public void SetStartTime(long value) { startTime = value; }

		public void Reset()
		{
			endTime = 0;
			markerTime = 0;
			offset = 0;
			rate = 0;
			selectionEnd = 0;
			startTime = 0;
			entries.Clear();
		}

		private readonly System.Collections.Generic.List<object[]> entries = new System.Collections.Generic.List<object[]>();

		/// <summary>Adds the quota and the consumed space of one storage type.</summary>
		public void AddEntry(long quota, string type, long consumed)
		{
			entries.Add(new object[] { type, quota, consumed });
		}
	}
}

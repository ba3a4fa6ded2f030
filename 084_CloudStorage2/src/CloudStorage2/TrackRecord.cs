using System;

namespace CloudStorage2
{
	/// <summary>One entry of a directory listing: its name (Artist), path (SortKey) and status fields.</summary>
	internal sealed class TrackRecord
	{
		private string album = "";
		private string artist = "";
		private long duration = 0;
		private int flags = 0;
		private string genre = "";
		private int kind = 0;
		private long size = 0;
		private string sortKey = "";
		private long startValue = 0;
		private string title = "";
		private string comment = "";
		private long endValue = 0;
		private long stepValue = 0;

		public string GetAlbum() { return album; }
		public void SetAlbum(string value) { album = value; }
		public string GetArtist() { return artist; }
		public void SetArtist(string value) { artist = value; }
		public long GetDuration() { return duration; }
		public void SetDuration(long value) { duration = value; }
		public int GetFlags() { return flags; }
		public void SetFlags(int value) { flags = value; }
		public string GetGenre() { return genre; }
		public void SetGenre(string value) { genre = value; }
		public int GetKind() { return kind; }
		public void SetKind(int value) { kind = value; }
		public long GetSize() { return size; }
		public void SetSize(long value) { size = value; }
		public string GetSortKey() { return sortKey; }
		public void SetSortKey(string value) { sortKey = value; }
		public long GetStartValue() { return startValue; }
		public void SetStartValue(long value) { startValue = value; }
		public string GetTitle() { return title; }
		public void SetTitle(string value) { title = value; }
		public void SetComment(string value) { comment = value; }
		public void SetEndValue(long value) { endValue = value; }
		public void SetStepValue(long value) { stepValue = value; }

		public void CopyFrom(TrackRecord other)
		{
			album = other.album;
			artist = other.artist;
			duration = other.duration;
			flags = other.flags;
			genre = other.genre;
			kind = other.kind;
			size = other.size;
			sortKey = other.sortKey;
			startValue = other.startValue;
			title = other.title;
			comment = other.comment;
			endValue = other.endValue;
			stepValue = other.stepValue;
		}

		/// <summary>Sets the path to the folder followed by the entry's name; the folder ends with '/'.</summary>
		public void ApplySortKey(string folder)
		{
			sortKey = folder + artist;
		}
	}
}

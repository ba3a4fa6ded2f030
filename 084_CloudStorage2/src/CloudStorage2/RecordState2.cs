namespace CloudStorage2 {
	internal class RecordState2 :System.ICloneable {
		private long ticks;
		private long checkpoint;
		private int revision;
		private long length;
		private int flags;
		private long offset;
		/// <summary>
		/// Field initializers run before the constructor body, so every builder exists by the time
		/// Reset calls TextBuilder3.Reset on it.
		/// </summary>
		private CloudStorage2.TextBuilder3 title = new CloudStorage2.TextBuilder3();
		private CloudStorage2.TextBuilder3 author = new CloudStorage2.TextBuilder3();
		private CloudStorage2.TextBuilder3 source = new CloudStorage2.TextBuilder3();
		private CloudStorage2.TextBuilder3 comment = new CloudStorage2.TextBuilder3();
		private CloudStorage2.TextBuilder3 tag = new CloudStorage2.TextBuilder3();
		public RecordState2() {
			Reset();
		}
		/// <summary>
		/// Zeroes the six numeric fields and calls Reset on each of the five builders, so the
		/// builder objects are reused rather than replaced.
		/// </summary>
		public void Reset() {
			ticks = 0;
			checkpoint = 0;
			revision = 0;
			length = 0;
			flags = 0;
			offset = 0;
			title.Reset();
			author.Reset();
			source.Reset();
			comment.Reset();
			tag.Reset();
		}
		public long GetTicks() {
			return ticks;
		}
		public void SetTicks(long a) {
			ticks = a;
		}
		public string GetTitle() {
			return title.AsString();
		}
		public void SetTitle(string a) {
			title.SetTo(a);
		}
		public string GetAuthor() {
			return author.AsString();
		}
		public void SetAuthor(string a) {
			author.SetTo(a);
		}
		public string GetSource() {
			return source.AsString();
		}
		public void SetSource(string a) {
			source.SetTo(a);
		}
		public string GetComment() {
			return comment.AsString();
		}
		public void SetComment(string a) {
			comment.SetTo(a);
		}
		public string GetTag() {
			return tag.AsString();
		}
		public void SetTag(string a) {
			tag.SetTo(a);
		}
		public long GetCheckpoint() {
			return checkpoint;
		}
		public void SetCheckpoint(long a) {
			checkpoint = a;
		}
		public int GetRevision() {
			return revision;
		}
		public void SetRevision(int a) {
			revision = a;
		}
		public long GetLength() {
			return length;
		}
		public void SetLength(long a) {
			length = a;
		}
		public int GetFlags() {
			return flags;
		}
		public void SetFlags(int a) {
			flags = a;
		}
		public long GetOffset() {
			return offset;
		}
		public void SetOffset(long a) {
			offset = a;
		}
		/// <summary>
		/// Text fields are copied through AsString and SetTo rather than by assigning the builder
		/// references, so this instance keeps its own five builders. A null argument throws
		/// NullReferenceException at the first getter, after nothing has been changed.
		/// </summary>
		public void CopyFrom(RecordState2 a) {
			SetTicks(a.GetTicks());
			this.SetTitle(a.GetTitle());
			SetAuthor(a.GetAuthor());
			this.SetSource(a.GetSource());
			SetComment(a.GetComment());
			this.SetTag(a.GetTag());
			SetCheckpoint(a.GetCheckpoint());
			this.SetRevision(a.GetRevision());
			this.SetLength(a.GetLength());
			SetFlags(a.GetFlags());
			SetOffset(a.GetOffset());
		}
		/// <summary>
		/// MemberwiseClone is shallow: the numeric fields are copied, but the clone's five builder
		/// fields point at the same TextBuilder3 objects as the original. A later SetTitle or Reset
		/// on either instance changes the text seen by both. Use a new instance plus CopyFrom to
		/// get separate builders.
		/// </summary>
		public virtual object Clone() {
			return MemberwiseClone();
		}
	}
}

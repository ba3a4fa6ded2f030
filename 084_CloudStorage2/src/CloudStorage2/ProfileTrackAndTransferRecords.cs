using System;

namespace CloudStorage2
{
	/// <summary>
	/// Each record keeps its text values in TextBuilder3 objects created once per instance and its
	/// numbers and flags in plain fields. Clone copies the fields, so a clone refers to the same
	/// TextBuilder3 objects as the instance it came from.
	/// </summary>
	internal sealed class Profile2 : ICloneable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so every builder exists by the time
        /// Reset calls TextBuilder3.Reset on it.
        /// </summary>
        private TextBuilder3 title = new TextBuilder3();
        private TextBuilder3 artist = new TextBuilder3();
        private TextBuilder3 album = new TextBuilder3();
        private TextBuilder3 genre = new TextBuilder3();
        private TextBuilder3 comment = new TextBuilder3();
        private TextBuilder3 path = new TextBuilder3();
        private TextBuilder3 url = new TextBuilder3();
        private TextBuilder3 label = new TextBuilder3();
        private TextBuilder3 code = new TextBuilder3();
        private TextBuilder3 tag = new TextBuilder3();
        private TextBuilder3 owner = new TextBuilder3();
        private TextBuilder3 note = new TextBuilder3();
        /// <summary>
        /// The numeric fields start at zero through Reset. Nothing here checks their range or how
        /// they relate, so a start offset above the end offset is stored as given.
        /// </summary>
        private long startOffset;
        private long endOffset;
        private long totalSize;
        private int retryCount;
        private long lastModified;

		/// <summary>
		/// All fields are set to default values when an instance is created.
		/// </summary>
		public Profile2()
		{
            // Reset is the single place that defines the defaults, so the constructor and a later
            // reset always give the same starting state.
            Reset();
		}
        /// <summary>
        /// All fields are set to default values.
		/// </summary>
		public void Reset()
		{
            // Every numeric field goes back to zero here. A field added to the class must also be
            // added to this list, or it keeps its old value across a reset.
            startOffset = 0;
			endOffset = 0;
			totalSize = 0;
			retryCount = 0;
			lastModified = 0;
			// The builders are cleared in place rather than replaced. A clone made earlier holds
			// the same builder objects, so whatever Reset changes in them is seen through that clone
			// as well.
			title.Reset();
            artist.Reset();
            album.Reset();
			genre.Reset();
			comment.Reset();
			path.Reset();
			url.Reset();
			label.Reset();
			code.Reset();
			tag.Reset();
			owner.Reset();
			note.Reset();
		}
        /// <summary>
        /// Returns <b>Title</b> as a Unicode string.
		/// </summary>
		public string Title()
		{
			// The text goes through the builder rather than being held as a string field. Each
			// getter reads whatever the shared builder holds at the time of the call.
			return title.AsString();
		}
        /// <summary>
		/// Sets <b>Title</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
        public void Title(string value)
		{
			// The value is handed to the builder unchanged. Any handling of null or empty text is
			// left to TextBuilder3.SetTo.
			title.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Artist</b> as a Unicode string.
		/// </summary>
        public string Artist()
		{
            return artist.AsString();
		}
        ///<summary>
        /// Sets <b>Artist</b> from a Unicode string.
		/// <returns>None</returns>
		///</summary>
        public void Artist(string value)
		{
			artist.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Album</b> as a Unicode string.
		/// </summary>
        public string Album()
		{
			return album.AsString();
		}
        /// <summary>
        /// Sets <b>Album</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
        public void Album(string value)
		{
			album.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Genre</b> as a Unicode string.
		/// </summary>
        public string Genre()
		{
            return genre.AsString();
		}
        /// <summary>
        /// Sets <b>Genre</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
        public void Genre(string value)
		{
            genre.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Comment</b> as a Unicode string.
		/// </summary>
        public string Comment()
		{
            return comment.AsString();
		}
        /// <summary>
        /// Sets <b>Comment</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
        public void Comment(string value)
		{
            comment.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Path</b> as a Unicode string.
		/// </summary>
        public string Path()
		{
            return path.AsString();
		}
        /// <summary>
        /// Sets <b>Path</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
        public void Path(string value)
		{
            path.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Url</b> as a Unicode string.
		/// </summary>
        public string Url()
		{
            return url.AsString();
		}
        /// <summary>
        /// Sets <b>Url</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
        public void Url(string value)
		{
            url.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Label</b> as a Unicode string.
		/// </summary>
        public string Label()
		{
            return label.AsString();
		}
        /// <summary>
        /// Sets <b>Label</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
        public void Label(string value)
		{
            label.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Code</b> as a Unicode string.
		/// </summary>
        public string Code()
		{
            return code.AsString();
		}
        /// <summary>
        /// Sets <b>Code</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
        public void Code(string value)
		{
            code.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Tag</b> as a Unicode string.
		/// </summary>
        public string Tag()
		{
            return tag.AsString();
		}
        /// <summary>
        /// Sets <b>Tag</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
        public void Tag(string value)
		{
            tag.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Owner</b> as a Unicode string.
		/// </summary>
        public string Owner()
		{
            return owner.AsString();
		}
        /// <summary>
        /// Sets <b>Owner</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
        public void Owner(string value)
		{
            owner.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Note</b> as a Unicode string.
		/// </summary>
        public string Note()
		{
            return note.AsString();
		}
        /// <summary>
        /// Sets <b>Note</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
        public void Note(string value)
		{
            note.SetTo(value);
		}
        /// <summary>
        /// Returns <b>StartOffset</b> as a 64-bit signed integer.
		/// </summary>
        public long StartOffset()
		{
            // The numeric getters and setters do no checking: negative values and any 64-bit value
            // are stored and returned exactly.
            return startOffset;
		}
        /// <summary>
        /// Sets <b>StartOffset</b> from a 64-bit signed integer.
		/// <returns>None</returns>
		/// </summary>
        public void StartOffset(long value)
		{
            startOffset = value;
        }
        /// <summary>
        /// Returns <b>EndOffset</b> as a 64-bit signed integer.
		/// </summary>
        public long EndOffset()
		{
            return endOffset;
		}
        /// <summary>
        /// Sets <b>EndOffset</b> from a 64-bit signed integer.
		/// <returns>None</returns>
		/// </summary>
        public void EndOffset(long value)
		{
            endOffset = value;
        }
        /// <summary>
        /// Returns <b>TotalSize</b> as a 64-bit signed integer.
		/// </summary>
        public long TotalSize()
		{
            return totalSize;
		}
        /// <summary>
        /// Sets <b>TotalSize</b> from a 64-bit signed integer.
		/// <returns>None</returns>
		/// </summary>
        public void TotalSize(long value)
		{
            totalSize = value;
        }
        /// <summary>
        /// Returns <b>RetryCount</b> as a signed integer.
		/// </summary>
        public int RetryCount()
		{
            return retryCount;
		}
        /// <summary>
        /// Sets <b>RetryCount</b> from a signed integer.
		/// <returns>None</returns>
		/// </summary>
        public void RetryCount(int value)
		{
            // RetryCount is an int, unlike the long offsets and sizes. Values beyond the int range
            // have to be narrowed by the caller before they get here.
            retryCount = value;
        }
        /// <summary>
        /// Returns <b>LastModified</b> as a 64-bit signed integer.
		/// </summary>
        public long LastModified()
		{
            return lastModified;
		}
        /// <summary>
        /// Sets <b>LastModified</b> from a 64-bit signed integer.
		/// <returns>None</returns>
		/// </summary>
        public void LastModified(long value)
		{
            lastModified = value;
        }

        /// <summary>
        /// Returns an object that is a copy of this instance.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone is a shallow copy. The five numeric fields are copied by value, but
            // all twelve TextBuilder3 fields still point at the same objects as the original.
            // Setting Title on the clone writes into the builder that the original also reads.
            return MemberwiseClone();
        }  
    }

    /// <summary>
    /// Same layout as Profile2: numbers and a flag held as plain fields, text held in per-instance
    /// builders. This type alone also offers CopyFrom, which copies every value without sharing the
    /// builders.
    /// </summary>
    internal sealed class Track : ICloneable
	{
        private bool flagged;
        private int number;
        private int sampleRate;
        private long durationTicks;
        /// <summary>
        /// delimiters is static, so all Track instances share one array. Reset, Clone and CopyFrom
        /// never touch it. It stays null until something outside this class assigns it.
        /// </summary>
        internal static char[] delimiters;
        private TextBuilder3 name = new TextBuilder3();
        private TextBuilder3 artist = new TextBuilder3();
        private TextBuilder3 album = new TextBuilder3();
        private TextBuilder3 genre = new TextBuilder3();
        private TextBuilder3 comment = new TextBuilder3();
        private TextBuilder3 composer = new TextBuilder3();
        private TextBuilder3 publisher = new TextBuilder3();
        private TextBuilder3 lyrics = new TextBuilder3();
        private TextBuilder3 credits = new TextBuilder3();
        private TextBuilder3 notes = new TextBuilder3();

		/// <summary>
		/// All fields are set to default values when an instance is created.
        /// </summary>
		public Track()
		{
			// Calling Reset from the constructor keeps the defaults in one place, so a new Track
			// equals a reset Track.
			Reset();
		}
        /// <summary>
        /// All fields are set to default values.
       	/// </summary>
		public void Reset()
		{
            // The fields are listed in a different order than in CopyFrom. When adding a field,
            // check both lists.
            this.number = 0;
            flagged = false;
			durationTicks = 0;
			sampleRate = 0;
			// The builders are cleared in place. A Track produced by Clone before this call shares
			// them and sees the cleared text too.
			name.Reset();
            artist.Reset();
            album.Reset();
			genre.Reset();
			comment.Reset();
			composer.Reset();
            publisher.Reset();
			lyrics.Reset();
			credits.Reset();
            notes.Reset();
        }
        /// <summary>
        /// Returns <b>Number</b> as a signed integer.
        /// </summary>
        public int Number()
		{
            return number;
		}
        /// <summary>
        /// Sets <b>Number</b> from a signed integer.
		/// <returns>None</returns>
		/// </summary>
        public void Number(int value)
		{
            number = value;
        }
        /// <summary>
        /// Returns <b>Name</b> as a Unicode string.
        /// </summary>
        public string Name()
		{
            return name.AsString();
		}
        /// <summary>
        /// Sets <b>Name</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
        public void Name(string value)
		{
            // The text goes through the builder unchanged. Null and empty values are handled by
            // TextBuilder3.SetTo.
            name.SetTo(value);
        }
        /// <summary>
        /// Returns <b>Flagged</b> as a boolean.
        /// </summary>
        public bool Flagged()
		{
            return flagged;
        }
        /// <summary>
        /// Sets <b>Flagged</b> from a boolean.
		/// <returns>None</returns>
		/// </summary>
        public void Flagged(bool value)
		{
            flagged = value;
        }
        /// <summary>
        /// Returns <b>Artist</b> as a Unicode string.
        /// </summary>
        public string Artist()
		{
            return artist.AsString();
		}
        /// <summary>
        /// Sets <b>Artist</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
        public void Artist(string value)
		{
            artist.SetTo(value);
        }
        /// <summary>
        /// Returns <b>Album</b> as a Unicode string.
        /// </summary>
        public string Album()
		{
            return album.AsString();
		}
        /// <summary>
        /// Sets <b>Album</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
        public void Album(string value)
		{
            album.SetTo(value);
        }
        /// <summary>
        /// Returns <b>Genre</b> as a Unicode string.
        /// </summary>
        public string Genre()
        {
            return genre.AsString();
        }
        /// <summary>
        /// Sets <b>Genre</b> from a Unicode string.
        /// <returns>None</returns>
        /// </summary>
        public void Genre(string value)
        {
            genre.SetTo(value);
        }
        /// <summary>
        /// Returns <b>Comment</b> as a Unicode string.
        /// </summary>
        public string Comment()
        {
            return comment.AsString();
        }
        /// <summary>
        /// Sets <b>Comment</b> from a Unicode string.
        /// <returns>None</returns>
        /// </summary>
        public void Comment(string value)
        {
            comment.SetTo(value);
        }
        /// <summary>
        /// Returns <b>Composer</b> as a Unicode string.
        /// </summary>
        public string Composer()
        {
            return composer.AsString();
        }
        /// <summary>
        /// Sets <b>Composer</b> from a Unicode string.
        /// <returns>None</returns>
        /// </summary>
        public void Composer(string value)
        {
            composer.SetTo(value);
        }
        /// <summary>
        /// Returns <b>Publisher</b> as a Unicode string.
        /// </summary>
        public string Publisher()
        {
            return publisher.AsString();
        }
        /// <summary>
        /// Sets <b>Publisher</b> from a Unicode string.
        /// <returns>None</returns>
        /// </summary>
        public void Publisher(string value)
        {
            publisher.SetTo(value);
        }
        /// <summary>
        /// Returns <b>Lyrics</b> as a Unicode string.
        /// </summary>
        public string Lyrics()
		{
            return lyrics.AsString();
		}
        /// <summary>
        /// Sets <b>Lyrics</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
        public void Lyrics(string value)
		{
            lyrics.SetTo(value);
        }
        /// <summary>
        /// Returns <b>Credits</b> as a Unicode string.
        /// </summary>
        public string Credits()
		{
            return credits.AsString();
		}
        /// <summary>
        /// Sets <b>Credits</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
        public void Credits(string value)
		{
            credits.SetTo(value);
        }
        /// <summary>
        /// Returns <b>Notes</b> as a Unicode string.
        /// </summary>
        public string Notes()
        {
            return notes.AsString();
        }
        /// <summary>
        /// Sets <b>Notes</b> from a Unicode string.
        /// <returns>None</returns>
        /// </summary>
        public void Notes(string value)
        {
            notes.SetTo(value);
        }
        /// <summary>
        /// Returns <b>DurationTicks</b> as a 64-bit signed integer.
        /// </summary>
        public long DurationTicks()
		{
            return durationTicks;
		}
        /// <summary>
        /// Sets <b>DurationTicks</b> from a 64-bit signed integer.
		/// <returns>None</returns>
		/// </summary>
        public void DurationTicks(long value)
		{
            // DurationTicks is stored without checks. Negative values and zero are kept as given.
            durationTicks = value;
        }
        /// <summary>
        /// Returns <b>SampleRate</b> as a signed integer.
        /// </summary>
        public int SampleRate()
		{
            return sampleRate;
		}
        /// <summary>
        /// Sets <b>SampleRate</b> from a signed integer.
		/// <returns>None</returns>
		/// </summary>
        public void SampleRate(int value)
		{
            sampleRate = value;
        }
        /// <summary>
        /// Returns an object that is a copy of this instance.
        /// </summary>
        public object Clone()
        {
            // This is a shallow copy: the clone shares all ten TextBuilder3 objects with the
            // original. To get an independent Track, create a new one and call CopyFrom, which
            // copies the text values into the new instance's own builders.
            return MemberwiseClone();
        }

        /// <summary>
        /// Sets all fields of this instance from fields of an instance.
		/// <returns>None</returns>
		/// </summary>
		public void CopyFrom( Track source )
		{
            // The copy goes through the public getters and setters, so text moves as strings into
            // this instance's own builders and nothing is shared with source afterwards. A null
            // source throws a NullReferenceException on this first call, before any field has
            // changed.
            Number( source.Number() );
			Name( source.Name() );
			// The fields are copied one at a time. If a setter throws partway through, the values
			// copied before it stay set and the rest keep their old values.
			Flagged( source.Flagged() );
			Artist( source.Artist() );
			Album( source.Album() );
          	Genre( source.Genre() );
			Comment( source.Comment() );
			Composer( source.Composer() );
			Publisher( source.Publisher() );
			Lyrics( source.Lyrics() );
			Credits( source.Credits() );
            // All fourteen instance values are copied, matching the fields reset in Reset. The
            // static delimiters array is not an instance value and is left alone.
            Notes( source.Notes() );
			DurationTicks( source.DurationTicks() );
			// Passing this instance as source copies each value onto itself and leaves the record
			// unchanged.
			SampleRate( source.SampleRate() );
        }
    }

	/// <summary>
	/// A draft record with one flag, five text values in builders and two integer counters. Clone
	/// shares the builders.
	/// </summary>
	internal sealed class Draft : ICloneable
	{
        private bool active;
        private TextBuilder3 title = new TextBuilder3();
        private TextBuilder3 summary = new TextBuilder3();
        private TextBuilder3 body = new TextBuilder3();
        private TextBuilder3 footer = new TextBuilder3();
        private TextBuilder3 signature = new TextBuilder3();
        private int priority;
        private int revision;

		/// <summary>
		/// All fields are set to default values when an instance is created.
		/// </summary>
        public Draft()
		{
			// The constructor relies on Reset for every default, so both paths start from the same
			// state.
			Reset();
		}
		/// <summary>
		/// All fields are set to default values.
		/// </summary>
		public void Reset()
		{
			// The flag and counters go to false and zero, and the builders are cleared in place. A
			// clone made earlier shares those builders and sees them cleared.
			active = false;
            title.Reset();
            summary.Reset();
            body.Reset();
            footer.Reset();
            signature.Reset();
			priority = 0;
			revision = 0;
		}

        /// <summary>
        /// Returns <b>Active</b> as a boolean.
		/// </summary>
		public bool Active()
		{
			return active;
		}
        /// <summary>
        /// Sets <b>Active</b> from a boolean.
		/// <returns>None</returns>
		/// </summary>
		public void Active(bool value)
		{
			active = value;
		}
        /// <summary>
        /// Returns <b>Title</b> as a Unicode string.
		/// </summary>
		public string Title()
		{
            return title.AsString();
		}
        /// <summary>
        /// Sets <b>Title</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
		public void Title(string value)
		{
            // The text goes through the builder unchanged, with null handling left to
            // TextBuilder3.SetTo.
            title.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Summary</b> as a Unicode string.
		/// </summary>
		public string Summary()
		{
            return summary.AsString();
		}
        /// <summary>
        /// Sets <b>Summary</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
		public void Summary(string value)
		{
            summary.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Body</b> as a Unicode string.
		/// </summary>
		public string Body()
		{
			return body.AsString();
		}
        /// <summary>
        /// Sets <b>Body</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
		public void Body(string value)
		{
			body.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Footer</b> as a Unicode string.
		/// </summary>
		public string Footer()
		{
            return footer.AsString();
		}
        /// <summary>
        /// Sets <b>Footer</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
		public void Footer(string value)
		{
            footer.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Signature</b> as a Unicode string.
		/// </summary>
		public string Signature()
        {
            return signature.AsString();
        }
        /// <summary>
        /// Sets <b>Signature</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
		public void Signature(string value)
		{
            signature.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Priority</b> as a signed integer.
		/// </summary>
		public int Priority()
		{
			return priority;
		}
        /// <summary>
        /// Sets <b>Priority</b> from a signed integer.
		/// <returns>None</returns>
		/// </summary>
		public void Priority(int value)
		{
			// Priority and Revision take any int, including negative values. Nothing orders or
			// limits them here.
			priority = value;
		}
        /// <summary>
        /// Returns <b>Revision</b> as a signed integer.
		/// </summary>
		public int Revision()
		{
			return revision;
		}
        /// <summary>
        /// Sets <b>Revision</b> from a signed integer.
		/// <returns>None</returns>
		/// </summary>
		public void Revision(int value)
		{
			revision = value;
		}

        /// <summary>
        /// Returns an object that is a copy of this instance.
        /// </summary>
        public object Clone()
        {
            // This is a shallow copy: the five TextBuilder3 fields of the clone are the same
            // objects as in the original, so text set on one shows up on both.
            return MemberwiseClone();
        }   
    }

	/// <summary>
	/// Unlike the other records, Transfer's numeric defaults are -1, not zero. A caller reading a
	/// byte count or offset must treat -1 as a separate value from a real zero.
	/// </summary>
	internal sealed class Transfer : ICloneable
	{
		private TextBuilder3 sender = new TextBuilder3();
		private TextBuilder3 recipient = new TextBuilder3();
		private TextBuilder3 subject = new TextBuilder3();
		private bool isComplete;
		private long bytesSent;
		private long bytesReceived;
		private long offset;
		private long deadline;

        /// <summary>
		/// All fields are set to default values when an instance is created.
		/// </summary>
		public Transfer()
		{
			// All defaults, including the -1 values, come from Reset, so a new Transfer and a
			// reset one read the same.
			Reset();
		}
		/// <summary>
		/// All fields are set to default values.
        /// </summary>
		public void Reset()
		{
			isComplete = false;
			// The chained assignment gives bytesSent and bytesReceived the same value, -1. For
			// example, a fresh Transfer returns -1 from both BytesSent and BytesReceived, whereas
			// after a call to BytesSent(0) it returns 0.
			bytesReceived = bytesSent = -1;
			// offset and deadline also start at -1, not zero. Changing this default changes what
			// every reader of Offset and Deadline sees before a value is set.
			offset = deadline = -1;
			// The builders are cleared in place, so a clone made before Reset loses its text as
			// well.
			sender.Reset();
            recipient.Reset();
            subject.Reset();
		}

        /// <summary>
        /// Returns <b>IsComplete</b> as a boolean.
		/// </summary>
		public bool IsComplete()
		{
			return isComplete;
		}
        /// <summary>
        /// Sets <b>IsComplete</b> from a boolean.
		/// <returns>None</returns>
		/// </summary>
		public void IsComplete(bool value)
		{
			isComplete = value;
		}
        /// <summary>
        /// Returns <b>BytesSent</b> as a 64-bit signed integer.
		/// </summary>
		public long BytesSent()
		{
			return bytesSent;
		}
        /// <summary>
        /// Sets <b>BytesSent</b> from a 64-bit signed integer.
		/// <returns>None</returns>
		/// </summary>
		public void BytesSent(long value)
		{
			// No check keeps bytesSent at or above -1, and the -1 default can also be set back
			// explicitly.
			bytesSent = value;
		}
        /// <summary>
        /// Returns <b>Sender</b> as a Unicode string.
		/// </summary>
        public string Sender()
		{
			return sender.AsString();
		}
        /// <summary>
        /// Sets <b>Sender</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
		public void Sender(string value)
		{
			sender.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Recipient</b> as a Unicode string.
		/// </summary>
		public string Recipient()
		{
			return recipient.AsString();
		}
        /// <summary>
        /// Sets <b>Recipient</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
		public void Recipient(string value)
		{
			recipient.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Subject</b> as a Unicode string.
		/// </summary>
		public string Subject()
		{
			return subject.AsString();
		}
        /// <summary>
        /// Sets <b>Subject</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
		public void Subject(string value)
		{
			subject.SetTo(value);
		}
        /// <summary>
        /// Returns <b>BytesReceived</b> as a 64-bit signed integer.
		/// </summary>
        public long BytesReceived()
		{
			return bytesReceived;
		}
        /// <summary>
        /// Sets <b>BytesReceived</b> from a 64-bit signed integer.
		/// <returns>None</returns>
		/// </summary>
		public void BytesReceived(long value)
		{
			bytesReceived = value;
		}
        /// <summary>
        /// Returns <b>Offset</b> as a 64-bit signed integer.
		/// </summary>
		public long Offset()
		{
			return offset;
		}
        /// <summary>
        /// Sets <b>Offset</b> from a 64-bit signed integer.
		/// <returns>None</returns>
		/// </summary>
		public void Offset(long value)
		{
			offset = value;
		}
        /// <summary>
        /// Returns <b>Deadline</b> as a 64-bit signed integer.
		/// </summary>
		public long Deadline()
		{
			return deadline;
		}
        /// <summary>
        /// Sets <b>Deadline</b> from a 64-bit signed integer.
		/// <returns>None</returns>
		/// </summary>
		public void Deadline(long value)
		{
			deadline = value;
		}

        /// <summary>
        /// Returns an object that is a copy of this instance.
        /// </summary>
        public object Clone()
        {
            // This is a shallow copy: the numbers and the flag are copied, but sender, recipient
            // and subject stay the same TextBuilder3 objects in the clone and the original.
            return MemberwiseClone();
        }     
    }

	/// <summary>
	/// A small record with three text values in builders, an attempt counter and a flag. Clone
	/// shares the builders.
	/// </summary>
	internal sealed class Checkpoint : ICloneable
	{
        private TextBuilder3 identifier = new TextBuilder3();
        private TextBuilder3 location = new TextBuilder3();
        private TextBuilder3 reference = new TextBuilder3();
        private int attempts;
        private bool isVerified;

		/// <summary>
		/// All fields are set to default values when an instance is created.
		/// </summary>
		public Checkpoint()
		{
            // Reset sets every default, so the constructor adds nothing of its own.
            this.Reset();
		}

		/// <summary>
		/// All fields are set to default values.
		/// </summary>
		public void Reset()
		{
			// The counter and flag go to zero and false, and the builders are cleared in place,
			// which also clears them for any earlier clone.
			this.attempts = 0;
            isVerified = false;
            identifier.Reset();
            location.Reset();
            reference.Reset();
		}

        /// <summary>
        /// Returns <b>Identifier</b> as a Unicode string.
		/// </summary>
		public string Identifier()
		{
            return identifier.AsString();
		}
        /// <summary>
        /// Sets <b>Identifier</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
		public void Identifier(string value)
		{
            identifier.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Location</b> as a Unicode string.
		/// </summary>
		public string Location()
		{
            return location.AsString();
		}
        /// <summary>
        /// Sets <b>Location</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
		public void Location(string value)
		{
            location.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Reference</b> as a Unicode string.
		/// </summary>
		public string Reference()
		{
            return reference.AsString();
		}
        /// <summary>
        /// Sets <b>Reference</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
		public void Reference(string value)
		{
            reference.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Attempts</b> as a signed integer.
		/// </summary>
		public int Attempts()
		{
			return attempts;
		}
        /// <summary>
        /// Sets <b>Attempts</b> from a signed integer.
		/// <returns>None</returns>
		/// </summary>
		public void Attempts(int value)
		{
			// Attempts is stored as given. Negative values are not rejected and nothing here
			// increments the count.
			attempts = value;
		}
        /// <summary>
        /// Returns <b>IsVerified</b> as a boolean.
		/// </summary>
		public bool IsVerified()
		{
			return isVerified;
		}
        /// <summary>
        /// Sets <b>IsVerified</b> from a boolean.
		/// <returns>None</returns>
		/// </summary>
		public void IsVerified(bool value)
		{
			isVerified = value;
		}

        /// <summary>
        /// Returns an object that is a copy of this instance.
        /// </summary>
        public object Clone()
        {
            // This is a shallow copy: identifier, location and reference are shared with the
            // original instance.
            return MemberwiseClone();
        }
    }

	/// <summary>
	/// A record with a flag, three text values in builders and three integers. Nothing relates
	/// votes to quota or threshold; each is stored on its own.
	/// </summary>
	internal sealed class Ballot : ICloneable
	{
        private bool isSealed;
        private TextBuilder3 candidate = new TextBuilder3();
        private TextBuilder3 voter = new TextBuilder3();
        private TextBuilder3 region = new TextBuilder3();
        private int votes;
        private int quota;
        private int threshold;

        /// <summary>
        /// All fields are set to default values when an instance is created.
		/// </summary>
        public Ballot()
		{
            // The defaults come from Reset, so a new Ballot equals a reset one.
            Reset();
        }
		/// <summary>
		/// All fields are set to default values.
		/// </summary>
		public void Reset()
		{
            // isSealed is a stored flag only. None of the setters here check it, so values can
            // still change after it is set to true.
            this.isSealed = false;
			this.votes = 0;
			quota = 0;
			threshold = 0;
			// The builders are cleared in place, so clones made earlier share the cleared text.
			candidate.Reset();
            voter.Reset();
            region.Reset();
		}

        /// <summary>
        /// Returns <b>IsSealed</b> as a boolean.
		/// </summary>
		public bool IsSealed()
		{
			return isSealed;
		}
        /// <summary>
        /// Sets <b>IsSealed</b> from a boolean.
		/// <returns>None</returns>
		/// </summary>
		public void IsSealed(bool value)
		{
            isSealed = value;
		}
        /// <summary>
        /// Returns <b>Candidate</b> as a Unicode string.
		/// </summary>
		public string Candidate()
		{
			return candidate.AsString();
		}
        /// <summary>
        /// Sets <b>Candidate</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
		public void Candidate(string value)
		{
			candidate.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Voter</b> as a Unicode string.
		/// </summary>
		public string Voter()
		{
			return voter.AsString();
		}
        /// <summary>
        /// Sets <b>Voter</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
		public void Voter(string value)
		{
			voter.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Region</b> as a Unicode string.
		/// </summary>
		public string Region()
		{
			return region.AsString();
		}
        /// <summary>
        /// Sets <b>Region</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
		public void Region(string value)
		{
			region.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Votes</b> as a signed integer.
		/// </summary>
		public int Votes()
		{
			return this.votes;
		}
        /// <summary>
        /// Sets <b>Votes</b> from a signed integer.
		/// <returns>None</returns>
		/// </summary>
		public void Votes(int value)
		{
			// Votes takes any int, including values below zero or above Quota and Threshold.
			this.votes = value;
		}
        /// <summary>
        /// Returns <b>Quota</b> as a signed integer.
		/// </summary>
		public int Quota()
		{
			return quota;
		}
        /// <summary>
        /// Sets <b>Quota</b> from a signed integer.
		/// <returns>None</returns>
		/// </summary>
		public void Quota(int value)
		{
			quota = value;
		}
        /// <summary>
        /// Returns <b>Threshold</b> as a signed integer.
		/// </summary>
		public int Threshold()
		{
			return threshold;
		}
        /// <summary>
        /// Sets <b>Threshold</b> from a signed integer.
		/// <returns>None</returns>
		/// </summary>
		public void Threshold(int value)
		{
			threshold = value;
		}

        /// <summary>
        /// Returns an object that is a copy of this instance.
        /// </summary>
        public object Clone()
        {
            // This is a shallow copy: candidate, voter and region are the same TextBuilder3
            // objects in the clone and the original.
            return MemberwiseClone();
        } 
    }
}

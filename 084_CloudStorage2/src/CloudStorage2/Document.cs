using System;

namespace CloudStorage2
{
	/// <summary>
	/// The largest record: sixteen text values held in builders, plus flags, a size and a version.
	/// Clone copies the fields, so the builders are shared between copies.
	/// </summary>
	internal sealed class Document : ICloneable
	{
        private TextBuilder3 title = new TextBuilder3();
        private TextBuilder3 author = new TextBuilder3();
        private TextBuilder3 editor = new TextBuilder3();
        private TextBuilder3 category = new TextBuilder3();
        private TextBuilder3 keywords = new TextBuilder3();
        private TextBuilder3 summary = new TextBuilder3();
        private TextBuilder3 body = new TextBuilder3();
        private TextBuilder3 footer = new TextBuilder3();
        private TextBuilder3 header = new TextBuilder3();
        private TextBuilder3 language = new TextBuilder3();
        private TextBuilder3 encoding = new TextBuilder3();
        private TextBuilder3 source = new TextBuilder3();
        private TextBuilder3 destination = new TextBuilder3();
        private TextBuilder3 reference = new TextBuilder3();
        private TextBuilder3 owner = new TextBuilder3();
        private TextBuilder3 comment = new TextBuilder3();
        /// <summary>
        /// The flags, size and version start at false and zero through Reset. Nothing keeps them
        /// consistent with each other; for example, isLocked and isArchived can both be true.
        /// </summary>
        private bool isPublished;
        private long size;
        private bool isLocked;
        private bool isArchived;
        private int version;
        private bool isShared;

        /// <summary>
        /// All fields are set to default values when an instance is created.
        /// </summary>
        public Document()
        {
            // Putting the defaults in Reset means the constructor and later resets produce the
            // same state.
            Reset();
        }
		/// <summary>
		/// All fields are set to default values.
		/// </summary>
		public void Reset()
		{
            // Every scalar field is listed here. A field added to the class must be added to this
            // list too, or a reset leaves its old value in place.
            isPublished = false;
			size = 0;
			isLocked = false;
			isArchived = false;
			version = 0;
			isShared = false;
			// The sixteen builders are cleared in place rather than replaced. A clone taken
			// earlier shares them and sees the cleared text.
			title.Reset();
            author.Reset();
            editor.Reset();
			category.Reset();
			keywords.Reset();
			summary.Reset();
            body.Reset();
            footer.Reset();
			header.Reset();
			language.Reset();
			encoding.Reset();
			source.Reset();
			destination.Reset();
			reference.Reset();
			owner.Reset();
			comment.Reset();
		}

        /// <summary>
        /// Returns <b>IsPublished</b> as a boolean.
		/// </summary>
		public bool IsPublished()
		{
            return isPublished;
		}
        /// <summary>
        /// Sets <b>IsPublished</b> from a boolean.
		/// <returns>None</returns>
		/// </summary>
		public void IsPublished(bool value)
		{
            isPublished = value;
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
            // The value is passed to the builder unchanged. Null and empty handling belongs to
            // TextBuilder3.SetTo.
            title.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Author</b> as a Unicode string.
		/// </summary>
		public string Author()
		{
            return author.AsString();
		}
        /// <summary>
        /// Sets <b>Author</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
		public void Author(string value)
		{
            author.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Editor</b> as a Unicode string.
		/// </summary>
		public string Editor()
		{
            return editor.AsString();
		}
        /// <summary>
        /// Sets <b>Editor</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
		public void Editor(string value)
		{
            editor.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Category</b> as a Unicode string.
		/// </summary>
		public string Category()
		{
            return category.AsString();
		}
        /// <summary>
        /// Sets <b>Category</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
		public void Category(string value)
		{
            category.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Keywords</b> as a Unicode string.
		/// </summary>
		public string Keywords()
		{
            return keywords.AsString();
		}
        /// <summary>
        /// Sets <b>Keywords</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
		public void Keywords(string value)
		{
            keywords.SetTo(value);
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
        /// Returns <b>Header</b> as a Unicode string.
		/// </summary>
        public string Header()
        {
            return header.AsString();
        }
        /// <summary>
        /// Sets <b>Header</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
		public void Header(string value)
		{
            header.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Language</b> as a Unicode string.
		/// </summary>
		public string Language()
		{
            return language.AsString();
		}
        /// <summary>
        /// Sets <b>Language</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
		public void Language(string value)
		{
            language.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Encoding</b> as a Unicode string.
		/// </summary>
		public string Encoding()
		{
            return encoding.AsString();
		}
        /// <summary>
        /// Sets <b>Encoding</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
		public void Encoding(string value)
		{
            encoding.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Source</b> as a Unicode string.
		/// </summary>
		public string Source()
		{
            return source.AsString();
		}
        /// <summary>
        /// Sets <b>Source</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
		public void Source(string value)
		{
            source.SetTo(value);
		}
        /// <summary>
        /// Returns <b>Destination</b> as a Unicode string.
		/// </summary>
		public string Destination()
		{
            return destination.AsString();
		}
        /// <summary>
        /// Sets <b>Destination</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
		public void Destination(string value)
		{
            destination.SetTo(value);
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
        /// Returns <b>Size</b> as a 64-bit signed integer.
		/// </summary>
		public long Size()
		{
            return size;
		}
        /// <summary>
        /// Sets <b>Size</b> from a 64-bit signed integer.
		/// <returns>None</returns>
		/// </summary>
		public void Size(long value)
		{
            // Size is a 64-bit value stored without checks, so negative sizes are kept as given.
            size = value;
		}
        /// <summary>
        /// Returns <b>IsLocked</b> as a boolean.
		/// </summary>
		public bool IsLocked()
		{
            return isLocked;
		}
        /// <summary>
        /// Sets <b>IsLocked</b> from a boolean.
		/// <returns>None</returns>
		/// </summary>
		public void IsLocked(bool value)
		{
            isLocked = value;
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
        /// Returns <b>IsArchived</b> as a boolean.
		/// </summary>
		public bool IsArchived()
		{
            return isArchived;
		}
        /// <summary>
        /// Sets <b>IsArchived</b> from a boolean.
		/// <returns>None</returns>
		/// </summary>
		public void IsArchived(bool value)
		{
            isArchived = value;
		}
        /// <summary>
        /// Returns <b>Version</b> as a signed integer.
		/// </summary>
		public int Version()
		{
            return version;
		}
        /// <summary>
        /// Sets <b>Version</b> from a signed integer.
		/// <returns>None</returns>
		/// </summary>
		public void Version(int value)
		{
            // Version is stored as given. Nothing here increments it when other values change.
            version = value;
		}
        /// <summary>
        /// Returns <b>IsShared</b> as a boolean.
		/// </summary>
		public bool IsShared()
		{
            return isShared;
		}
        /// <summary>
        /// Sets <b>IsShared</b> from a boolean.
		/// <returns>None</returns>
		/// </summary>
		public void IsShared(bool value)
		{
            isShared = value;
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
        /// Returns an object that is a copy of this instance.
        /// </summary>
        public object Clone()
        {
            // This is a shallow copy: all sixteen TextBuilder3 fields are shared with the
            // original, and only the flags, size and version are copied by value. Text set through
            // one instance is read back through the other.
            return MemberwiseClone();
        }
    }

	/// <summary>
	/// A small record with three text values in builders, two integers and a flag. Clone shares the
	/// builders.
	/// </summary>
	internal sealed class Badge2 : ICloneable
	{
        private TextBuilder3 title = new TextBuilder3();
        private TextBuilder3 description = new TextBuilder3();
        private TextBuilder3 tag = new TextBuilder3();
        private int count;
        private bool isEnabled;
        private int level;

		/// <summary>
		/// All fields are set to default values when an instance is created.
		/// </summary>
		public Badge2()
		{
            // The defaults live in Reset, so construction and reset give the same state.
            Reset();
        }
		/// <summary>
		/// All fields are set to default values.
		/// </summary>
		public void Reset()
		{
            // The integers and the flag go to zero and false, and the builders are cleared in
            // place, which also clears them for any clone that shares them.
            count = 0;
			isEnabled = false;
			level = 0;
			title.Reset();
            description.Reset();
            tag.Reset();
		}

        /// <summary>
        /// Returns <b>Count</b> as a signed integer.
		/// </summary>
		public int Count()
		{
			return count;
		}
        /// <summary>
        /// Sets <b>Count</b> from a signed integer.
		/// <returns>None</returns>
		/// </summary>
		public void Count(int value)
		{
			// Count and Level take any int, including negative values. Nothing relates Count to
			// Level.
			count = value;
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
			title.SetTo(value);
		}
        /// <summary>
        /// Returns <b>IsEnabled</b> as a boolean.
		/// </summary>
		public bool IsEnabled()
		{
			return isEnabled;
		}
        /// <summary>
        /// Sets <b>IsEnabled</b> from a boolean.
		/// <returns>None</returns>
		/// </summary>
		public void IsEnabled(bool value)
		{
			isEnabled = value;
		}
        /// <summary>
        /// Returns <b>Description</b> as a Unicode string.
		/// </summary>
		public string Description()
		{
            return description.AsString();
		}
        /// <summary>
        /// Sets <b>Description</b> from a Unicode string.
		/// <returns>None</returns>
		/// </summary>
		public void Description(string value)
		{
            description.SetTo(value);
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
        /// Returns <b>Level</b> as a signed integer.
		/// </summary>
		public int Level()
		{
			return level;
		}
        /// <summary>
        /// Sets <b>Level</b> from a signed integer.
		/// <returns>None</returns>
		/// </summary>
		public void Level(int value)
		{
			level = value;
		}

        /// <summary>
        /// Returns an object that is a copy of this instance.
        /// </summary>
        public object Clone()
        {
            // This is a shallow copy: title, description and tag are shared with the original.
            // Only count, isEnabled and level are separate copies.
            return MemberwiseClone();
        } 
    }
}

namespace CloudStorage2
{
	/// <summary>
	/// The properties of one container: name (category), etag (name), last change (description),
	/// lease state (level), public access (limit), legal hold and immutability policy, lease status
	/// and duration, deletion, and the deleted version (note).
	/// </summary>
	internal sealed class RequestOptions
	{
		private string name = "";
		private string category = "";
		private string description = "";
		private string note = "";
		private int level;
		private int limit;
		private bool dirty;
		private bool locked;
		private bool hidden;
		private bool readOnly;
		private bool pinned;

		public void Reset()
		{
			name = "";
			category = "";
			description = "";
			note = "";
			level = 0;
			limit = 0;
			dirty = false;
			locked = false;
			hidden = false;
			readOnly = false;
			pinned = false;
		}

		public string GetName() { return name; }
		public void SetName(string value) { name = value ?? ""; }
		public string GetCategory() { return category; }
		public void SetCategory(string value) { category = value ?? ""; }
		public string GetDescription() { return description; }
		public void SetDescription(string value) { description = value ?? ""; }
		public void SetNote(string value) { note = value ?? ""; }
		public int GetLevel() { return level; }
		public void SetLevel(int value) { level = value; }
		public void SetLimit(int value) { limit = value; }
		public void SetDirty(bool value) { dirty = value; }
		public void SetLocked(bool value) { locked = value; }
		public bool IsHidden() { return hidden; }
		public void SetHidden(bool value) { hidden = value; }
		public void SetReadOnly(bool value) { readOnly = value; }
		public void SetPinned(bool value) { pinned = value; }
	}
}

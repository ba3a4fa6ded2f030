namespace CloudStorage2 {
	/// <summary>
	/// One listed item of CloudTransferClient: its name, time, kind, size and the provider's
	/// normalized name.
	/// </summary>
	internal sealed class DirectoryEntry {
		private readonly string name, modified, normalizedName;
		private readonly bool isDir;
		private readonly long size;

		public DirectoryEntry(string name, string modified, bool isDir, long size, string normalizedName) {
			this.name = name ?? "";
			this.modified = modified ?? "";
			this.isDir = isDir;
			this.size = size;
			this.normalizedName = normalizedName ?? "";
		}

		public string GetName() { return name; }
		public string GetModified() { return modified; }
		public bool IsDir() { return isDir; }
		public long GetSize() { return size; }
		public string NormalizedName() { return normalizedName; }
	}
}

namespace CloudStorage2 {
	/// <summary>
	/// The path-to-item-id cache of CloudTransferClient's providers for services that address items
	/// by id only (Box, GoogleDrive): two parallel lists, paths and ids, where the id at each index
	/// belongs to the path at the same index; every add and remove touches both lists.
	/// </summary>
	internal sealed class PathIdCache {
		private ValueList paths = new ValueList();
		private ValueList ids = new ValueList();

		public int Count() {
			return paths.GetCount();
		}

		/// <summary>
		/// Only the first id seen for a path is kept; a duplicate path is ignored.
		/// </summary>
		public void Add(string path, string id) {
			if (paths.FindIndex(path) < 0) {
				paths.AddText(path);
				ids.AddText(id);
			}
		}

		/// <summary>
		/// With recursive set, every cached path that starts with the given one goes too, so the
		/// children of a removed folder are not found later.
		/// </summary>
		public void Remove(string path, bool recursive) {
			for (int index = paths.GetCount() - 1; index >= 0; index--) {
				string cached = paths.GetText(index);
				if (cached == path || (recursive && cached.StartsWith(path, System.StringComparison.Ordinal))) {
					paths.RemoveItem(index);
					ids.RemoveItem(index);
				}
			}
		}

		/// <summary>
		/// The id cached for the path, or "" when there is none. An empty path is the root.
		/// </summary>
		public string Find(string path) {
			int index = paths.FindIndex(string.IsNullOrEmpty(path) ? "/" : path);
			return index > -1 ? ids.GetText(index) : "";
		}

		/// <summary>
		/// The path of a child: "" (the root) with "a" gives "/a", "/a" with "b" gives "/a/b".
		/// </summary>
		public static string Child(string parent, string name) {
			return (parent == "/" ? "" : parent) + "/" + name;
		}
	}
}

/*
 * Carries one directory-listing entry to handlers: code in the assembly sets the internal fields,
 * and subscribers read them through getter-only properties.
 */
using System;
using nsoftware.CloudStorage;

namespace nsoftware.CloudStorage {
	public class CloudFilesDirListEventArgs : EventArgs {
		internal String Charset = null;
		internal String _FileName = null;
		/// <summary>
		/// Stays false until set.
		/// </summary>
		internal Boolean _IsDir = false;
		internal Int64 _FileSize = 0;
		internal String _FileTime = null;

		public CloudFilesDirListEventArgs() {}

		public String FileName {
			get { return _FileName; }
		}

		public Boolean IsDir {
			get { return _IsDir; }
		}

		public Int64 FileSize {
			get { return _FileSize; }
		}

		public String FileTime {
			get { return _FileTime; }
		}
	}
}

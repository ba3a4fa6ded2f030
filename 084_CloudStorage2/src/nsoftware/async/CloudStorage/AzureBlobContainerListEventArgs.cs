/*
 * Carries one listed container's name, modified time, ETag and lease details to handlers as
 * read-only properties over internal fields set within the assembly.
 */
using System;

namespace nsoftware.@async.CloudStorage {
	public class AzureBlobContainerListEventArgs : System.EventArgs {

		internal string Charset = null;

		internal string _Name = null;
		public string Name {
			get { return _Name; }
		}

		internal string _ModifiedTime = null;
		public string ModifiedTime {
			get { return _ModifiedTime; }
		}

		internal string _ETag = null;
		public string ETag {
			get { return _ETag; }
		}

		internal bool _IsLeased = false;
		public bool IsLeased {
			get { return _IsLeased; }
		}

		internal int _LeaseState = 0;
		public int LeaseState {
			get { return _LeaseState; }
		}

	}
}

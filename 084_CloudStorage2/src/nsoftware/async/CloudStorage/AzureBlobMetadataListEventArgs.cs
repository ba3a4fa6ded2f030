/*
 * Carries one metadata name and value pair to handlers, along with the container, blob and
 * snapshot it belongs to, as read-only properties over internal fields.
 */
using System;

namespace nsoftware.@async.CloudStorage {
	public class AzureBlobMetadataListEventArgs : System.EventArgs {

		internal string Charset = null;

		internal string _Container = null;
		public string Container {
			get { return _Container; }
		}

		internal string _Blob = null;
		public string Blob {
			get { return _Blob; }
		}

		internal string _Snapshot = null;
		public string Snapshot {
			get { return _Snapshot; }
		}

		internal string _Name = null;
		public string Name {
			get { return _Name; }
		}

		internal string _Value = null;
		public string Value {
			get { return _Value; }
		}

	}
}

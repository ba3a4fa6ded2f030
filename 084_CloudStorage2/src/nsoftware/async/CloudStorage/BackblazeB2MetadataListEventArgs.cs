/*
 * Event data for one metadata name and value pair, tied to a bucket and a file by their IDs; each
 * field stays null until code in the assembly assigns it.
 */
using System;

using nsoftware.CloudStorage;

namespace nsoftware.async.CloudStorage {
	public class BackblazeB2MetadataListEventArgs : EventArgs
	{
		public string BucketId {
			get { return _BucketId;}
		}

		public string FileId {
			get { return _FileId;}
		}

		public string Name {
			get { return _Name;}
		}

		public string Value {
			get { return _Value;}
		}

		internal string Charset = null;
		internal string _BucketId = null;
		internal string _FileId = null;
		internal string _Name = null;
		internal string _Value = null;
	}
}

/*
 * Event data for one listed bucket: the public properties only read internal fields, so only code
 * inside the assembly can set the values, and Revision reads 0 until then.
 */
using System;

using nsoftware.CloudStorage;

namespace nsoftware.async.CloudStorage {
	public class BackblazeB2BucketListEventArgs : EventArgs
	{
		public string Id {
			get { return _Id;}
		}

		public string Name {
			get { return _Name;}
		}

		public string Kind {
			get { return _Kind;}
		}

		public long Revision {
			get { return _Revision;}
		}

		internal string Charset = null;
		internal string _Id = null;
		internal string _Name = null;
		internal string _Kind = null;
		internal long _Revision = 0;
	}
}

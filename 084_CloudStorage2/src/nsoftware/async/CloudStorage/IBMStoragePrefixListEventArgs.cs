/*
 * Passes a bucket name and one prefix to prefix-listing handlers as read-only strings. Both stay
 * null unless the component assigns the internal fields.
 */
using System;

// *************************************************************
// **** NOTE: this file is auto-generated -- do not modify. ****
// *************************************************************

namespace nsoftware.@async.CloudStorage {
	public class IBMStoragePrefixListEventArgs : EventArgs {
		// fields
		internal string Charset = null;

		internal string _BucketName = null;
		internal string _Prefix = null;

		// properties
		public string BucketName {
			get { return _BucketName; }
		}

		public string Prefix {
			get { return _Prefix; }
		}
	}
}

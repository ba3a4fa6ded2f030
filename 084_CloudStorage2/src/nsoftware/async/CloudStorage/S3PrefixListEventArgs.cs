/*
 * Read-only event data pairing a bucket name with one prefix found in it.
 */
using System;

namespace nsoftware.@async.CloudStorage {
	public class S3PrefixListEventArgs : EventArgs {

		public string BucketName { get { return _BucketName; } }

		public string Prefix { get { return _Prefix; } }

		internal string Charset = null;

		internal string _BucketName = null;

		internal string _Prefix = null;

}

	}

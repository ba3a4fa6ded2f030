/*
 * Passes a bucket name and one prefix from a listing to a handler. Both are read-only strings that
 * start null.
 */
using System;

namespace nsoftware.CloudStorage {
	public class DigitalOceanPrefixListEventArgs : EventArgs {
		internal string Charset = null;

		public string BucketName {
			get {return _BucketName;}
		}
		internal string _BucketName = null;

		public string Prefix {
			get {return _Prefix;}
		}
		internal string _Prefix = null;


		public DigitalOceanPrefixListEventArgs() : base() { }
	}

}

/*
 * Passes an error's numeric code and its description to handlers through read-only properties over
 * internal fields.
 */
using System;

namespace nsoftware.@async.CloudStorage {
	public class AzureBlobErrorEventArgs : System.EventArgs {

		internal string Charset = null;

		internal int _ErrorCode = 0;
		public int ErrorCode {
			get { return _ErrorCode; }
		}

		internal string _Description = null;
		public string Description {
			get { return _Description; }
		}

	}
}

/*
 * Read-only event data for a single header, holding its field name and value.
 */
using System;

namespace nsoftware.@async.CloudStorage {
	public class S3HeaderEventArgs : EventArgs {

		public string Field { get { return _Field; } }

		public string Value { get { return _Value; } }

		internal string Charset = null;

		internal string _Field = null;

		internal string _Value = null;

}

	}

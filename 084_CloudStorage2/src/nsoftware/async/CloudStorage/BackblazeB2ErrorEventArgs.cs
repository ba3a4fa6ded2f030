/*
 * Event data for an error, made of a numeric code and a text description that callers can read but
 * only the assembly can set.
 */
using System;

using nsoftware.CloudStorage;

namespace nsoftware.async.CloudStorage {
	public class BackblazeB2ErrorEventArgs : EventArgs
	{
		public int ErrorCode {
			get { return _ErrorCode;}
		}

		public string Description {
			get { return _Description;}
		}

		internal string Charset = null;
		internal int _ErrorCode = 0;
		internal string _Description = null;
	}
}

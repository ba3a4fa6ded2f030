/*
 * Event data holding a single status message, which callers can read and only the assembly can
 * set.
 */
using System;

using nsoftware.CloudStorage;

namespace nsoftware.async.CloudStorage {
	public class BackblazeB2SSLStatusEventArgs : EventArgs
	{
		public string Message {
			get { return _Message;}
		}

		internal string Charset = null;
		internal string _Message = null;
	}
}

/*
 * Passes a single SSL status message to handlers as a read-only property.
 */
using System;

namespace nsoftware.@async.CloudStorage {
	public class AzureBlobSSLStatusEventArgs : System.EventArgs {

		internal string Charset = null;

		internal string _Message = null;
		public string Message {
			get { return _Message; }
		}

	}
}

/*
 * Hands an SSL status message to handlers; Message is null until the assembly assigns it.
 */
using System;
using nsoftware.CloudStorage;

namespace nsoftware.CloudStorage {
	public class CloudFilesSSLStatusEventArgs : EventArgs {
		internal String Charset = null;
		internal String _Message = null;

		public CloudFilesSSLStatusEventArgs() {}

		public String Message {
			get { return _Message; }
		}
	}
}

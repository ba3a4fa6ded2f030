/*
 * Hands an SSL status message to handlers as a read-only string, null until set internally.
 */
using System;

namespace nsoftware.CloudStorage {
	public class GoogleDriveSSLStatusEventArgs : System.EventArgs { 
		public string Message {
			get { return _Message; }
		}
	
		internal string Charset = null;
		
		internal string _Message = null;
		
		public GoogleDriveSSLStatusEventArgs() : base()
		{
		}
	}
}

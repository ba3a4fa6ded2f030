/*
 * Passes an error code and description to error handlers as read-only values, which stay 0 and
 * null until set internally.
 */
using System;

namespace nsoftware.CloudStorage {
	public class GoogleDriveErrorEventArgs : System.EventArgs { 
		public int ErrorCode {
			get { return _ErrorCode; }
		}
	
		public string Description {
			get { return _Description; }
		}
	
		internal string Charset = null;
		
		internal int _ErrorCode = 0;
		internal string _Description = null;
		
		public GoogleDriveErrorEventArgs() : base()
		{
		}
	}
}

/*
 * Carries one log entry to event handlers; its properties are read-only, so only code in this
 * assembly sets the backing fields.
 */
using System;

namespace nsoftware.CloudStorage {
	public class GoogleDriveLogEventArgs : System.EventArgs { 
		public int LogLevel {
			get { return _LogLevel; }
		}
	
		public string Message {
			get { return _Message; }
		}
	
		public string LogType {
			get { return _LogType; }
		}
	
		internal string Charset = null;
		
		internal int _LogLevel = 0;
		internal string _Message = null;
		internal string _LogType = null;
		
		public GoogleDriveLogEventArgs() : base()
		{
		}
	}
}

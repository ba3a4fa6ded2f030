/*
 * Hands a log entry's level, message and type to handlers; the properties are read-only and backed
 * by internal fields set inside the assembly.
 */
using System;

namespace nsoftware.@async.CloudStorage {
	public class AzureBlobLogEventArgs : System.EventArgs {

		internal string Charset = null;

		internal int _LogLevel = 0;
		public int LogLevel {
			get { return _LogLevel; }
		}

		internal string _Message = null;
		public string Message {
			get { return _Message; }
		}

		internal string _LogType = null;
		public string LogType {
			get { return _LogType; }
		}

	}
}

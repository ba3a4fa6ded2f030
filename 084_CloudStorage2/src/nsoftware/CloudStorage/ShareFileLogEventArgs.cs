/*
 * Exposes a log entry's level, message and type as read-only event data; only code in the same
 * assembly can set these fields.
 */
using System;

namespace nsoftware.CloudStorage {
	public class ShareFileLogEventArgs:EventArgs {

		public int LogLevel { get { return _LogLevel; } }

		public string Message { get { return _Message; } }

		public string LogType { get { return _LogType; } }

		internal string Charset = null;
		internal int	_LogLevel = 0; 
		internal string	_Message = null; 
		internal string	_LogType = null; 

		public ShareFileLogEventArgs() 
		{
		}

	}
}

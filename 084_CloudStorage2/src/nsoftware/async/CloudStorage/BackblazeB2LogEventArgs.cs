/*
 * Event data for a log entry, giving its level, message text and log type through getters over
 * internal fields.
 */
using System;

using nsoftware.CloudStorage;

namespace nsoftware.async.CloudStorage {
	public class BackblazeB2LogEventArgs : EventArgs
	{
		public int LogLevel {
			get { return _LogLevel;}
		}

		public string Message {
			get { return _Message;}
		}

		public string LogType {
			get { return _LogType;}
		}

		internal string Charset = null;
		internal int _LogLevel = 0;
		internal string _Message = null;
		internal string _LogType = null;
	}
}

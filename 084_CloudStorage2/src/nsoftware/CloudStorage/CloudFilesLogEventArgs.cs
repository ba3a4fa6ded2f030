/*
 * Delivers one log entry (level, message and type) to handlers as read-only values set from inside
 * the assembly.
 */
using System;
using nsoftware.CloudStorage;

namespace nsoftware.CloudStorage {
	public class CloudFilesLogEventArgs : EventArgs {
		internal String Charset = null;
		/// <summary>
		/// Defaults to 0 until assigned.
		/// </summary>
		internal Int32 _LogLevel = 0;
		internal String _Message = null;
		internal String _LogType = null;

		public CloudFilesLogEventArgs() {}

		public Int32 LogLevel {
			get { return _LogLevel; }
		}

		public String Message {
			get { return _Message; }
		}

		public String LogType {
			get { return _LogType; }
		}
	}
}

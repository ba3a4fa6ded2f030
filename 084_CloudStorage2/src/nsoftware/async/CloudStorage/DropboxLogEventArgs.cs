/*
 * Carries one log entry's level, message and type to event handlers. Code in the same assembly
 * fills the internal fields, and subscribers read them through the get-only properties.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
namespace nsoftware.async.CloudStorage {
	public class DropboxLogEventArgs : EventArgs {
		internal string Charset = null;

		internal int _LogLevel = 0;
		public int LogLevel {
			get {
				return _LogLevel;
			}
		}

		internal string _Message = null;
		public string Message {
			get {
				return _Message;
			}
		}

		internal string _LogType = null;
		public string LogType {
			get {
				return _LogType;
			}
		}
	}
}

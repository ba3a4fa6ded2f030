namespace nsoftware.CloudStorage {
	using System;
	using System.Windows.Forms;
	using System.Drawing.Design;

	/// <summary>
	/// Handlers get read-only values; the internal fields let this assembly fill them before
	/// raising the event.
	/// </summary>
	public class BoxLogEventArgs : System.EventArgs {
		/// <summary>Shows the type of log entry.</summary>
		public int LogLevel { 
			get { return _LogLevel; } 
		}
		internal int _LogLevel = 0;

		/// <summary>The actual log message.</summary>
		public string Message { 
			get { return _Message; } 
		}
		internal string _Message = null;

		/// <summary>The type of the log message.</summary>
		public string LogType { 
			get { return _LogType; } 
		}
		internal string _LogType = null;

		/// <summary>
		/// Internal only, so handlers never see or change it.
		/// </summary>
		internal string Charset = null;

		public BoxLogEventArgs() {}
	}

}

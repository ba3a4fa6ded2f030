namespace nsoftware.CloudStorage {
	using System;

	public class S3LogEventArgs : EventArgs {

		/// <summary>
		/// Internal and never read here; public properties expose only level, message and type.
		/// </summary>
		internal string Charset = null;

		/// <summary>
		/// Stays 0 until the component assigns it; higher values mean more detailed messages.
		/// </summary>
		internal int _LogLevel = 0;
		/// <summary>
		///    The level of this message. A higher value indicates more detailed logging.
		/// </summary>
		public int LogLevel { get { return _LogLevel; }  }


		internal string _Message = null;
		/// <summary>
		///    The message being logged.
		/// </summary>
		public string Message { get { return _Message; }  }


		/// <summary>
		/// Null when the component leaves it unset.
		/// </summary>
		internal string _LogType = null;
		/// <summary>
		///    The type of message being logged.
		/// </summary>
		public string LogType { get { return _LogType; }  }


		public S3LogEventArgs() { }

	}
} //end namespace

using System;
namespace nsoftware.CloudStorage{
	/// <summary>
	///   The event arguments of the Log event.
	/// </summary>
	public class DropboxLogEventArgs: EventArgs
	{
		#region Public Properties
		/// <summary>
		/// An indication of the verbosity of the logging event.
		/// </summary>
		public int LogLevel {
			get {
				return _LogLevel;
			}
		}
		
		/// <summary>
		/// The body of the log message.
		/// </summary>
		public string Message {
			get {
				return _Message;
			}
		}
		
		/// <summary>
		/// The type of the log message.
		/// </summary>
		public string LogType {
			get {
				return _LogType;
			}
		}
		#endregion
		#region Private Members
		/// <summary>
		/// All fields stay at their defaults until the component sets them, so an unset Message or
		/// LogType reads as null and LogLevel as zero.
		/// </summary>
		internal string Charset = null;  //used only for string event params
		internal int _LogLevel = 0;
		internal string _Message = null;
		internal string _LogType = null;
		#endregion
	} //end class
} //end namespace

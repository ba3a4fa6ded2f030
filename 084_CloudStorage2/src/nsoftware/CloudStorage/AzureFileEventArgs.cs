using System;

namespace nsoftware.CloudStorage {

	///Azure File error information.
	///<remarks>This event is fired when information about an exception is returned by the server.</remarks>
	public class AzureFileErrorEventArgs : System.EventArgs {
		
		///The error code.
		public int ErrorCode {
			get {
				return _ErrorCode;
			}
		}

		///The error message.
		public string Description {
			get {
				return _Description;
			}
		}
		/// <summary>
		/// Fields are internal and the getters are read-only, so only code in this assembly can
		/// fill an instance; a handler sees only what was set before the event was raised.
		/// </summary>
		public AzureFileErrorEventArgs() {}
		internal string Charset = null;
		/// <summary>
		/// Stays 0 and the description stays null until they are assigned, so a handler cannot tell
		/// an unset code from a real 0 by this field alone.
		/// </summary>
		internal int _ErrorCode = 0;
		internal string _Description = null;
	}


	///This event is fired once for each log message.
	public class AzureFileLogEventArgs : System.EventArgs {
		
		///The verbosity level of the message.
		public int LogLevel {
			get {
				return _LogLevel;
			}
		}

		///Log message text.
		public string Message {
			get {
				return _Message;
			}
		}

		///The type is the first word on the log line, up to the ':' character.
		///<remarks>
		///The value of the field can be "Debug", "Info", or "APIError".<br>"Debug" messages are used for general flow logging; "Info", for notable, high-level events that are not errors; and "APIError", for error messages encountered when using a data storage API (Amazon, Azure, Google, Box)
		///</remarks>
		public string LogType {
			get {
				return _LogType;
			}
		}
		/// <summary>
		/// Every field starts at its default (null strings, level 0), so a handler should allow for
		/// null Message or LogType.
		/// </summary>
		public AzureFileLogEventArgs() {}
		internal string Charset = null;
		internal int _LogLevel = 0;
		internal string _Message = null;
		internal string _LogType = null;
	}


	///Information about a list item returned by Azure.
	public class AzureFileResourceListEventArgs : System.EventArgs {
		
		///resource name.
		public string Name {
			get {
				return _Name;
			}
		}

		///resource path.
		public string Path {
			get {
				return _Path;
			}
		}

		///resource share.
		public string Share {
			get {
				return _Share;
			}
		}

		///The resource type (1-directory; 0-file).
		public int ResourceType {
			get {
				return _ResourceType;
			}
		}

		///The last modified time of the resource.
		public string ModifiedTime {
			get {
				return _ModifiedTime;
			}
		}

		///The size of the resource in bytes.
		public long Size {
			get {
				return _Size;
			}
		}

		///The ETag of the resource.
		public string ETag {
			get {
				return _ETag;
			}
		}
		public AzureFileResourceListEventArgs() {}
		internal string Charset = null;
		internal string _Name = null;
		internal string _Path = null;
		internal string _Share = null;
		/// <summary>
		/// The default of 0 reads as a file, so an item whose type was never assigned would look
		/// like a file rather than a directory.
		/// </summary>
		internal int _ResourceType = 0;
		/// <summary>
		/// Kept as the raw string, not parsed into a DateTime, so its format is whatever the
		/// producer set.
		/// </summary>
		internal string _ModifiedTime = null;
		/// <summary>
		/// Declared long so sizes above 2 GB fit; a directory with no size assigned keeps the
		/// default 0.
		/// </summary>
		internal long _Size = 0L;
		internal string _ETag = null;
	}


	///Information about a list item returned by Azure.
	public class AzureFileShareListEventArgs : System.EventArgs {
		
		///The name of the File share.
		public string Name {
			get {
				return _Name;
			}
		}

		///The last modified time of the share.
		public string ModifiedTime {
			get {
				return _ModifiedTime;
			}
		}

		///The ETag of the share.
		public string ETag {
			get {
				return _ETag;
			}
		}

		///Quota size of the File share.
		public int Quota {
			get {
				return _Quota;
			}
		}
		public AzureFileShareListEventArgs() {}
		internal string Charset = null;
		internal string _Name = null;
		internal string _ModifiedTime = null;
		internal string _ETag = null;
		/// <summary>
		/// Declared int and defaults to 0; the unit is not fixed by this class.
		/// </summary>
		internal int _Quota = 0;
	}


	///Information about TLS/SSL events like handshakes, certificate events, session resumption.
	public class AzureFileSSLStatusEventArgs : System.EventArgs {
		
		///Status message indicating a TLS/SSL level event, e.g.
		///<remarks>
		///starting to negotiate TLS/SSL session.
		///</remarks>
		public string Message {
			get {
				return _Message;
			}
		}
		public AzureFileSSLStatusEventArgs() {}
		/// <summary>
		/// Charset is never read by these classes.
		/// </summary>
		internal string Charset = null;
		internal string _Message = null;
	}
}

/*
 * Four event-argument classes, each exposing read-only public properties backed by internal
 * fields, so only code in the same assembly can fill in values before handlers receive them.
 */
namespace nsoftware.async.CloudStorage {
using System;

	public class GoogleStorageErrorEventArgs : EventArgs {
		/// <summary>
		/// Charset has no public accessor, so handlers cannot read it, and it stays null unless
		/// assembly code assigns it.
		/// </summary>
		internal string Charset = null;

		internal int _ErrorCode;

		public int ErrorCode {
			get { 
				return _ErrorCode;
			}
		}

		internal string _Description;

		public string Description {
			get { 
				return _Description;
			}
		}

	} // GoogleStorageErrorEventArgs

	public class GoogleStorageLogEventArgs : EventArgs {
		internal string Charset = null;

		/// <summary>
		/// Left unassigned, this reads as 0 through LogLevel.
		/// </summary>
		internal int _LogLevel;

		public int LogLevel {
			get { 
				return _LogLevel;
			}
		}

		internal string _Message;

		public string Message {
			get { 
				return _Message;
			}
		}

		internal string _LogType;

		public string LogType {
			get { 
				return _LogType;
			}
		}

	} // GoogleStorageLogEventArgs

	public class GoogleStorageMetadataListEventArgs : EventArgs {
		internal string Charset = null;

		/// <summary>
		/// Each instance carries a single name and value pair.
		/// </summary>
		internal string _Name;

		public string Name {
			get { 
				return _Name;
			}
		}

		internal string _Value;

		public string Value {
			get { 
				return _Value;
			}
		}

	} // GoogleStorageMetadataListEventArgs

	public class GoogleStorageSSLStatusEventArgs : EventArgs {
		internal string Charset = null;

		internal string _Message;

		public string Message {
			get { 
				return _Message;
			}
		}

	} // GoogleStorageSSLStatusEventArgs

}

using System;

#pragma warning disable CS1591, CS0108


namespace nsoftware.CloudStorage {
	/// <summary>
	/// Represents the input of an Error event handler
	/// </summary>
	public class WasabiErrorEventArgs : EventArgs {
		/// <summary>
		/// Only code in this assembly can set this field, and nothing here reads it; it stays null
		/// unless the component assigns it before raising the event.
		/// </summary>
		internal string Charset = null;

		public int ErrorCode {
			get {return _ErrorCode;}
		}
		/// <summary>
		/// Handlers get read-only properties; the component fills these internal fields directly. A
		/// zero code is just the default when it is never set.
		/// </summary>
		internal int _ErrorCode = 0;

		public string Description {
			get {return _Description;}
		}
		internal string _Description= null;

		public WasabiErrorEventArgs() {
		}
	}

	/// <summary>
	/// Represents the input of a Log event handler
	/// </summary>
	public class WasabiLogEventArgs : EventArgs {
		internal string Charset = null;

		public int LogLevel {
			get {return _LogLevel;}
		}
		internal int _LogLevel = 0;

		public string Message {
			get {return _Message;}
		}
		internal string _Message= null;

		public string LogType {
			get {return _LogType;}
		}
		internal string _LogType= null;

		public WasabiLogEventArgs() {
		}
	}

	/// <summary>
	/// Represents the input of a MetadataList event handler
	/// </summary>
	public class WasabiMetadataListEventArgs : EventArgs {
		/// <summary>
		/// Name and Value stay null until the component assigns them, so handlers should allow for
		/// a null pair.
		/// </summary>
		internal string Charset = null;

		public string Name {
			get {return _Name;}
		}
		internal string _Name= null;

		public string Value {
			get {return _Value;}
		}
		internal string _Value= null;

		public WasabiMetadataListEventArgs() {
		}
	}
	/// <summary>
	/// Represents the input of a SSLStatus event handler
	/// </summary>
	public class WasabiSSLStatusEventArgs : EventArgs {
		internal string Charset = null;

		public string Message {
			get {return _Message;}
		}
		internal string _Message= null;

		public WasabiSSLStatusEventArgs() {
		}
	}

}

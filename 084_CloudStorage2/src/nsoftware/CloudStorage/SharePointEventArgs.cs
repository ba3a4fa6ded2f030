/*
 * Event argument types that each carry one record or message per raised event: document libraries,
 * errors, log entries, resources, sites and SSL status. Every value is a public read-only property
 * backed by an internal field, so the raising code fills the fields and handlers can only read
 * them. Any field the raiser leaves unset keeps its initializer (null, zero or false), and
 * handlers see that default.
 */
using System;

namespace nsoftware.CloudStorage {
	public class SharePointDocumentLibraryListEventArgs : EventArgs {
		/// <summary>
		/// Charset has no public property, so a handler cannot read it through this type.
		/// </summary>
		internal string Charset = null;
		internal string _Id = null;
		public string Id {
			get {
				return _Id;
			}
		}
		internal string _Name = null;
		public string Name {
			get {
				return _Name;
			}
		}
		internal string _Description = null;
		public string Description {
			get {
				return _Description;
			}
		}
		internal string _OwnerId = null;
		public string OwnerId {
			get {
				return _OwnerId;
			}
		}
		internal string _OwnerName = null;
		public string OwnerName {
			get {
				return _OwnerName;
			}
		}
		public SharePointDocumentLibraryListEventArgs() {
		}

	}

	public class SharePointErrorEventArgs : EventArgs {
		internal string Charset = null;
		/// <summary>
		/// A handler that sees zero here cannot tell an unset code from a real code of zero.
		/// </summary>
		internal int _ErrorCode = 0;
		public int ErrorCode {
			get {
				return _ErrorCode;
			}
		}
		internal string _Description = null;
		public string Description {
			get {
				return _Description;
			}
		}
		public SharePointErrorEventArgs() {
		}

	}

	public class SharePointLogEventArgs : EventArgs {
		internal string Charset = null;
		/// <summary>
		/// LogLevel is a plain int, and this type neither checks nor limits its range.
		/// </summary>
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
		public SharePointLogEventArgs() {
		}

	}

	public class SharePointResourceListEventArgs : EventArgs {
		internal string Charset = null;
		internal string _Id = null;
		public string Id {
			get {
				return _Id;
			}
		}
		internal string _Name = null;
		public string Name {
			get {
				return _Name;
			}
		}
		internal string _Path = null;
		public string Path {
			get {
				return _Path;
			}
		}
		/// <summary>
		/// ResourceType is exposed as a raw int, and this code defines no names for its values.
		/// </summary>
		internal int _ResourceType = 0;
		public int ResourceType {
			get {
				return _ResourceType;
			}
		}
		/// <summary>
		/// CreatedTime and ModifiedTime are kept as text, so callers must parse them if they need
		/// real times.
		/// </summary>
		internal string _CreatedTime = null;
		public string CreatedTime {
			get {
				return _CreatedTime;
			}
		}
		internal string _ModifiedTime = null;
		public string ModifiedTime {
			get {
				return _ModifiedTime;
			}
		}
		/// <summary>
		/// Size defaults to zero, which looks the same as an empty resource.
		/// </summary>
		internal long _Size = 0;
		public long Size {
			get {
				return _Size;
			}
		}
		internal string _ETag = null;
		public string ETag {
			get {
				return _ETag;
			}
		}
		/// <summary>
		/// Deleted stays false unless the raiser sets it.
		/// </summary>
		internal bool _Deleted = false;
		public bool Deleted {
			get {
				return _Deleted;
			}
		}
		public SharePointResourceListEventArgs() {
		}

	}

	public class SharePointSiteListEventArgs : EventArgs {
		internal string Charset = null;
		internal string _Id = null;
		public string Id {
			get {
				return _Id;
			}
		}
		internal string _Name = null;
		public string Name {
			get {
				return _Name;
			}
		}
		internal string _URL = null;
		public string URL {
			get {
				return _URL;
			}
		}
		public SharePointSiteListEventArgs() {
		}

	}

	public class SharePointSSLStatusEventArgs : EventArgs {
		internal string Charset = null;
		internal string _Message = null;
		public string Message {
			get {
				return _Message;
			}
		}
		public SharePointSSLStatusEventArgs() {
		}

	}

}

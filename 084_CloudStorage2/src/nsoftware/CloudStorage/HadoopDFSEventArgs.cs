/*
 * Event argument classes for four kinds of Hadoop DFS notices: errors, log messages, resource
 * listings and SSL status. Each class exposes only read-only public properties, which return
 * internal fields. Those fields can be assigned only from within the same assembly, so subscribers
 * can read the values but never change them. Each class also has an internal Charset field with no
 * public property.
 */
using System;

namespace nsoftware.CloudStorage {
	public class HadoopDFSErrorEventArgs : EventArgs {
		internal string Charset = null;

		public int ErrorCode {
			get { 
				return _ErrorCode; 
			}
		}
		/// <summary>
		/// The getter returns this field unchanged, so ErrorCode reads 0 until assembly code
		/// assigns it.
		/// </summary>
		internal int _ErrorCode = 0;

		public string Description {
			get { 
				return _Description; 
			}
		}
		internal string _Description = null;

		public HadoopDFSErrorEventArgs() {}
	}

	public class HadoopDFSLogEventArgs : EventArgs {
		internal string Charset = null;

		public int LogLevel {
			get { 
				return _LogLevel; 
			}
		}
		internal int _LogLevel = 0;

		public string Message {
			get { 
				return _Message; 
			}
		}
		internal string _Message = null;

		public string LogType {
			get { 
				return _LogType; 
			}
		}
		internal string _LogType = null;

		public HadoopDFSLogEventArgs() {}
	}

	public class HadoopDFSResourceListEventArgs : EventArgs {
		internal string Charset = null;

		public string Name {
			get { 
				return _Name; 
			}
		}
		internal string _Name = null;

		public string Path {
			get { 
				return _Path; 
			}
		}
		internal string _Path = null;

		public int ResourceType {
			get { 
				return _ResourceType; 
			}
		}
		internal int _ResourceType = 0;

		public long ModifiedTime {
			get { 
				return _ModifiedTime; 
			}
		}
		/// <summary>
		/// The time and size fields default to 0. A reader therefore cannot tell an unassigned
		/// value from a real zero.
		/// </summary>
		internal long _ModifiedTime = 0;

		public long AccessTime {
			get { 
				return _AccessTime; 
			}
		}
		internal long _AccessTime = 0;

		public long Size {
			get { 
				return _Size; 
			}
		}
		internal long _Size = 0;

		public string Permission {
			get { 
				return _Permission; 
			}
		}
		internal string _Permission = null;

		public string Owner {
			get { 
				return _Owner; 
			}
		}
		internal string _Owner = null;

		public string Group {
			get { 
				return _Group; 
			}
		}
		internal string _Group = null;

		public int Replication {
			get { 
				return _Replication; 
			}
		}
		internal int _Replication = 0;

		/// <summary>
		/// The empty constructor leaves every field at its declared initializer: null for strings
		/// and 0 for numbers.
		/// </summary>
		public HadoopDFSResourceListEventArgs() {}
	}

	public class HadoopDFSSSLStatusEventArgs : EventArgs {
		internal string Charset = null;

		public string Message {
			get { 
				return _Message; 
			}
		}
		internal string _Message = null;

		public HadoopDFSSSLStatusEventArgs() {}
	}

}

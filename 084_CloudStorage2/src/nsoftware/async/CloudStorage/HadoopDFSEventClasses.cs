/*
 * Carries the data for three events as EventArgs subclasses: an error, a log message and one entry
 * of a resource listing. Each public property is read-only and returns an internal field, so only
 * code in the same assembly can set the values before the object reaches handlers. Any field left
 * unset keeps its default of 0 or null.
 */
using System;

namespace nsoftware.@async.CloudStorage {
	using nsoftware.@async.CloudStorage;

	#region HadoopDFSErrorEventArgs
	/// <summary>
	/// Handlers can only read ErrorCode and Description, so an instance left unset reports code 0
	/// with a null description.
	/// </summary>
	public class HadoopDFSErrorEventArgs :EventArgs {

		internal String Charset = null;


		internal int _ErrorCode = 0;
		public int ErrorCode {
			get { return _ErrorCode; }
		}

		internal String _Description = null;
		public String Description {
			get { return _Description; }
		}

		public HadoopDFSErrorEventArgs() : base() {
		}
	}
	#endregion
	#region HadoopDFSLogEventArgs
	public class HadoopDFSLogEventArgs :EventArgs {

		/// <summary>
		/// Charset has no public property, so handlers cannot read it.
		/// </summary>
		internal String Charset = null;


		internal int _LogLevel = 0;
		public int LogLevel {
			get { return _LogLevel; }
		}

		internal String _Message = null;
		public String Message {
			get { return _Message; }
		}

		internal String _LogType = null;
		public String LogType {
			get { return _LogType; }
		}

		public HadoopDFSLogEventArgs() : base() {
		}
	}
	#endregion
	#region HadoopDFSResourceListEventArgs
	public class HadoopDFSResourceListEventArgs :EventArgs {

		internal String Charset = null;


		internal String _Name = null;
		public String Name {
			get { return _Name; }
		}

		internal String _Path = null;
		public String Path {
			get { return _Path; }
		}

		internal int _ResourceType = 0;
		public int ResourceType {
			get { return _ResourceType; }
		}

		/// <summary>
		/// The two times and Size are long, so values past the int range still fit; any that are
		/// unset read as 0.
		/// </summary>
		internal long _ModifiedTime = 0;
		public long ModifiedTime {
			get { return _ModifiedTime; }
		}

		internal long _AccessTime = 0;
		public long AccessTime {
			get { return _AccessTime; }
		}

		internal long _Size = 0;
		public long Size {
			get { return _Size; }
		}

		internal String _Permission = null;
		public String Permission {
			get { return _Permission; }
		}

		internal String _Owner = null;
		public String Owner {
			get { return _Owner; }
		}

		internal String _Group = null;
		public String Group {
			get { return _Group; }
		}

		internal int _Replication = 0;
		public int Replication {
			get { return _Replication; }
		}

		public HadoopDFSResourceListEventArgs() : base() {
		}
	}
	#endregion
}

/*
 * Passes an error code and description to handlers through read-only properties.
 */
using System;
using System.ComponentModel;
using nsoftware.CloudStorage;

namespace nsoftware.CloudStorage {
	public class CloudFilesErrorEventArgs : EventArgs {
		/// <summary>
		/// Charset has no public getter, so only code in the assembly can read it.
		/// </summary>
		internal String Charset = null;
		internal Int32 _ErrorCode = 0;
		internal String _Description = null;

		public CloudFilesErrorEventArgs() {}

		public Int32 ErrorCode {
			get { return _ErrorCode; }
		}

		public String Description {
			get { return _Description; }
		}
	}
}

/*
 * Passes the transfer direction to handlers when a transfer ends. The value is set internally and
 * is read-only to callers.
 */
using System;

namespace nsoftware.CloudStorage {
	public class CloudFilesEndTransferEventArgs : EventArgs {
		#region Properties

		/// <summary>
		/// The direction of the file.
		/// </summary>
		public int Direction {
			get {return _Direction;}

		}

		#endregion
		#region Private Properties and Methods
		internal string Charset = null;
		internal int _Direction = 0;

		#endregion
	}
}

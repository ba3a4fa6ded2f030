using System;

// *************************************************************
// **** NOTE: this file is auto-generated -- do not modify. ****
// *************************************************************

namespace nsoftware.@async.CloudStorage {
	/// <summary>
	/// Raised when a transfer finishes. It is read-only for handlers.
	/// </summary>
	public class IBMStorageEndTransferEventArgs : EventArgs {
		// fields
		internal string Charset = null;

		/// <summary>
		/// Uses the same direction codes as the start and progress events.
		/// </summary>
		internal int _Direction = 0;

		// properties
		public int Direction {
			get { return _Direction; }
		}
	}
}

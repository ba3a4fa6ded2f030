using System;
// *************************************************************
// **** NOTE: this file is auto-generated -- do not modify. ****
// *************************************************************

namespace nsoftware.@async.CloudStorage {
	/// <summary>
	/// Raised before the transfer begins. It only reports the direction.
	/// </summary>
	public class IBMStorageStartTransferEventArgs : EventArgs {
		// fields
		internal string Charset = null;

		internal int _Direction = 0;

		// properties
		public int Direction {
			get { return _Direction; }
		}
	}
}

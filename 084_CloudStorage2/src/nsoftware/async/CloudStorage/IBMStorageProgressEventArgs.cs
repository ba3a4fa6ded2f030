/*
 * Carries progress to event handlers as a direction code, the bytes transferred, the total bytes
 * and a percent-done integer. All of these are read-only for handlers and assigned internally by
 * the component; each reads 0 until it is set.
 */
using System;

// *************************************************************
// **** NOTE: this file is auto-generated -- do not modify. ****
// *************************************************************

namespace nsoftware.@async.CloudStorage {
	public class IBMStorageProgressEventArgs : EventArgs {
		// fields
		internal string Charset = null;

		internal int _Direction = 0;
		internal long _BytesTransferred = 0;
		internal long _TotalBytes = 0;
		internal int _PercentDone = 0;

		// properties
		public int Direction {
			get { return _Direction; }
		}

		public long BytesTransferred {
			get { return _BytesTransferred; }
		}

		public long TotalBytes {
			get { return _TotalBytes; }
		}

		public int PercentDone {
			get { return _PercentDone; }
		}
	}
}

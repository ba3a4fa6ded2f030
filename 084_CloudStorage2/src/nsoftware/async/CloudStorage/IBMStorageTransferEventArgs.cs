/*
 * Passes transferred data to event handlers, together with a direction code, the bytes transferred
 * and the percent done. The data is kept as bytes, and the Text property gives a decoded view of
 * them.
 */
using System;

// *************************************************************
// **** NOTE: this file is auto-generated -- do not modify. ****
// *************************************************************

namespace nsoftware.@async.CloudStorage {
	public class IBMStorageTransferEventArgs : EventArgs {
		// fields
		internal string Charset = null;

		internal int _Direction = 0;
		internal long _BytesTransferred = 0;
		internal int _PercentDone = 0;
		internal byte[] _TextB = null;

		// properties
		public int Direction {
			get { return _Direction; }
		}

		public long BytesTransferred {
			get { return _BytesTransferred; }
		}

		public int PercentDone {
			get { return _PercentDone; }
		}

		public byte[] TextB {
			get { return _TextB; }
		}

		/// <summary>
		/// Each get runs TextEncoding.DecodeText on TextB with Charset again, so repeated reads
		/// repeat the decoding, while TextB hands back the stored array itself.
		/// </summary>
		public string Text {
			get { return CloudStorage2.TextEncoding.DecodeText(TextB, Charset); }
		}
	}
}

/*
 * Event data for one block of transferred data, giving the direction, the running byte count, the
 * percent done and the raw bytes.
 */
using System;

namespace nsoftware.@async.CloudStorage {
	public class S3TransferEventArgs : EventArgs {

		public int Direction { get { return _Direction; } }

		public long BytesTransferred { get { return _BytesTransferred; } }

		public int PercentDone { get { return _PercentDone; } }

		/// <summary>
		/// TextB returns the field's array reference itself, so any change to its contents also
		/// changes what Text decodes.
		/// </summary>
		public byte[] TextB { get { return _TextB; } }

		/// <summary>
		/// Text is decoded again from TextB with Charset on every read.
		/// </summary>
		public string Text { get { return CloudStorage2.TextEncoding.DecodeText(TextB, Charset); } }

		internal string Charset = null;

		internal int _Direction = 0;

		internal long _BytesTransferred = 0;

		internal int _PercentDone = 0;

		internal byte[] _TextB = null;

}

	}

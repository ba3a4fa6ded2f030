using System;

namespace nsoftware.CloudStorage {
	/// <summary>
	/// Event data carrying a chunk of transferred text with running totals.
	/// </summary>
	public class CloudFilesTransferEventArgs : EventArgs {
		#region Properties

		/// <summary>
		/// The direction of the file.
		/// </summary>
		public int Direction {
			get {return _Direction;}

		}

		/// <summary>
		/// The number of bytes transferred so far in the transfer.
		/// </summary>
		/// <remarks>
		/// This property contains the total number of bytes transferred so far in the transfer.
		/// </remarks>
		public long BytesTransferred {
			get {return _BytesTransferred;}
		}

		/// <summary>
		/// The percent of the transfer that has completed.
		/// </summary>
		/// <remarks>
		/// This property contains the percent of the transfer that has completed.
		/// </remarks>
		public int PercentDone {
			get {return _PercentDone;}

		}

		/// <summary>
		/// The text being transferred.
		/// </summary>
		public byte[] TextB {
			// Returns the internal array itself, so changes by a handler are seen by later
			// readers.
			get { return _TextB; }
		}
		/// <summary>
		/// The text being transferred.
		/// </summary>
		public string Text {
			// Decoded on every read using Charset; null TextB reaches the decoder unchanged.
			get { return CloudStorage2.TextDecoder.DecodeText(TextB, Charset); }
		}

		#endregion
		#region Private Properties and Methods
		internal string Charset = null;
		internal int _Direction = 0;
		internal long _BytesTransferred = 0L;
		internal int _PercentDone = 0;
		internal byte[] _TextB = null;

		#endregion
	}
}

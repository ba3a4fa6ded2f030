using System;

namespace nsoftware.CloudStorage {
	/// <summary>
	/// Event data for transfer progress; values are read-only to handlers.
	/// </summary>
	public class CloudFilesProgressEventArgs : EventArgs {
		#region Properties

		/// <summary>
		/// The direction of the file.
		/// </summary>
		public int Direction {
			get {return _Direction;}

		}

		/// <summary>
		/// The number of bytes transferred.
		/// </summary>
		/// <remarks>
		/// This property contains the number of bytes that has been transferred.
		/// </remarks>
		public long BytesTransferred {
			get {return _BytesTransferred;}

		}

		/// <summary>
		/// The size of the file being transferred.
		/// </summary>
		/// <remarks>
		/// This property contains the total size of the file being transferred in bytes.
		/// </remarks>
		public long TotalBytes {
			get {return _TotalBytes;}

		}

		/// <summary>
		/// The percentage of the file that has been transferred.
		/// </summary>
		/// <remarks>
		/// This property contains the percent of the file that has been transferred.
		/// </remarks>
		public int PercentDone {
			// Set internally, never computed here from BytesTransferred and TotalBytes, so it may
			// not match their ratio.
			get {return _PercentDone;}

		}

		#endregion
		#region Private Properties and Methods
		/// <summary>
		/// Not read by this class; kept for decoding parity with other event data.
		/// </summary>
		internal string Charset = null;
		internal int _Direction = 0;
		/// <summary>
		/// Long so transfers over 2 GB do not overflow, e.g. 3,000,000,000 bytes.
		/// </summary>
		internal long _BytesTransferred = 0L;
		internal long _TotalBytes = 0L;
		internal int _PercentDone = 0;

		#endregion
	}
}

using System;
namespace nsoftware.CloudStorage {
	/// <summary>
	/// Progress snapshot for a transfer. All values are read-only to handlers.
	/// </summary>
	public class SharePointProgressEventArgs : EventArgs {
		internal String Charset = null;
		internal int _Direction = 0;
		internal long _BytesTransferred = 0;
		/// <summary>
		/// A value of 0 means the size is unknown, so PercentDone cannot be derived from the byte
		/// counts then.
		/// </summary>
		internal long _TotalBytes = 0;
		/// <summary>
		/// This is kept separately, not computed here. For example, 250 of 1000 bytes would be
		/// reported as 25.
		/// </summary>
		internal int _PercentDone = 0;
		/// <summary>
		/// Whether this is an upload or download operation.
		/// </summary>
		/// <remarks>
		/// Whether this is an upload or download operation. Possible values are the following:
		/// 0 (cdUpload): File is being uploaded
		/// 1 (cdDownload): File is being downloaded
		/// </remarks>
		public int Direction { get { return _Direction; } }
		/// <summary>
		/// The number of bytes that have been transferred thus far.
		/// </summary>
		/// <remarks>
		/// The number of bytes that have been transferred thus far.
		/// </remarks>
		public long BytesTransferred { get { return _BytesTransferred; } }
		/// <summary>
		/// The total number of bytes to be transferred. If 0, the total number of bytes is unknown (e.g. a chunked transfer).
		/// </summary>
		/// <remarks>
		/// The total number of bytes to be transferred. If 0, the total number of bytes is unknown.
		/// </remarks>
		public long TotalBytes { get { return _TotalBytes; } }
		/// <summary>
		/// The percent of the bytes that have been transferred thus far (0-100).
		/// </summary>
		/// <remarks>
		/// The percent of the transfer that has completed thus far.
		/// </remarks>
		public int PercentDone { get { return _PercentDone; } }
	}
}

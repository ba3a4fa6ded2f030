using System;
namespace nsoftware.CloudStorage {
	/// <summary>
	/// Raised when a transfer begins. Direction is read-only to handlers.
	/// </summary>
	public class SharePointStartTransferEventArgs : EventArgs {
		internal String Charset = null;
		/// <summary>
		/// This defaults to 0 (upload) when it is not assigned.
		/// </summary>
		internal int _Direction = 0;
		/// <summary>
		/// Whether the file is being uploaded or downloaded.
		/// </summary>
		/// <remarks>
		/// This property indicates whether the file is being uploaded or downloaded. Possible values are the following:
		/// 0 (cdUpload): file is being uploaded
		/// 1 (cdDownload): file is being downloaded
		/// </remarks>
		public int Direction { get { return _Direction; } }
	}
}

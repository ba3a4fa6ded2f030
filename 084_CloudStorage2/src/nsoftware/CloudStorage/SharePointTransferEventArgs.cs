using System;
namespace nsoftware.CloudStorage {
	/// <summary>
	/// Carries one chunk of transferred data together with the running progress.
	/// </summary>
	public class SharePointTransferEventArgs : EventArgs {
		internal String Charset = null;
		internal int _Direction = 0;
		internal long _BytesTransferred = 0;
		/// <summary>
		/// Unlike the progress event, no TotalBytes comes with this value.
		/// </summary>
		internal int _PercentDone = 0;
		/// <summary>
		/// This holds the raw chunk bytes. Text is derived from them on demand.
		/// </summary>
		internal byte[] _TextB = null;
		/// <summary>
		/// Whether the file is being uploaded or downloaded.
		/// </summary>
		/// <remarks>
		/// This parameter can be used to distinquish the file upload process upload from the file download process. It has one of the following values:
		///0 cdUpload File is being uploaded
		///1 cdDownload File is being downloaded
		/// </remarks>
		public int Direction { get { return _Direction; } }
		/// <summary>
		/// The number of bytes that have been transferred thus far.
		/// </summary>
		/// <remarks>
		/// This parameter holds the number of bytes that have been transferred thus far.
		/// </remarks>
		public long BytesTransferred { get { return _BytesTransferred; } }
		/// <summary>
		/// The percent of the transfer that has completed thus far.
		/// </summary>
		/// <remarks>
		/// This parameter indicates what percent of the total transfer size has been completed thus far.
		/// </remarks>
		public int PercentDone { get { return _PercentDone; } }
		public byte[] TextB { get { return _TextB; } }
		/// <summary>
		/// Decoded with Charset on every access, so use TextB when the exact bytes matter or the
		/// data is not text.
		/// </summary>
		public String Text { get { return CloudStorage2.TextDecoder.y(TextB, Charset); } }
	}
}

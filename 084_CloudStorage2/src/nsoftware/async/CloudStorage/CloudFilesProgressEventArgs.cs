using System;

namespace nsoftware.@async.CloudStorage {

	/// <summary>
	/// Carries running counters for one file transfer. Direction uses the same 0/1 meaning as the
	/// start and end events.
	/// </summary>
	public class CloudFilesProgressEventArgs : EventArgs {

		internal string Charset = null;

		// *** Properties ***

		internal int _Direction = 0;
		///<summary>
		///    Whether the file is being downloaded or uploaded.
		///</summary>
		///<remarks>
		///Indicates whether the file is being downloaded or uploaded.
		///
		///Direction is 0 for downloads, 1 for uploads.
		///</remarks>
		public int Direction {
			get { return _Direction; }
		} //Direction
		internal long _BytesTransferred = 0;
		///<summary>
		///    The total number of bytes transferred.
		///</summary>
		///<remarks>
		///The total number of bytes that have been transferred thus far during the transfer.
		///</remarks>
		public long BytesTransferred {
			// This is cumulative, not per chunk, so it never drops below an earlier value in the
			// same transfer.
			get { return _BytesTransferred; }
		} //BytesTransferred
		internal long _TotalBytes = 0;
		///<summary>
		///    The total size of the file being transferred.
		///</summary>
		///<remarks>
		///The total size of the file being transferred.
		///</remarks>
		public long TotalBytes {
			// This is the file size, not the bytes left. For example, 250 of 1000 bytes gives
			// BytesTransferred 250, TotalBytes 1000 and PercentDone 25.
			get { return _TotalBytes; }
		} //TotalBytes
		internal int _PercentDone = 0;
		///<summary>
		///    Indicates how much of the transfer has completed so far.
		///</summary>
		///<remarks>
		///This parameter provides an indication of the progress of the transfer. It indicates the percentage of the
		///total transfer that has already been transferred.
		///</remarks>
		public int PercentDone {
			get { return _PercentDone; }
		} //PercentDone

	}
}

using System;

namespace nsoftware.@async.CloudStorage {

	/// <summary>
	/// Raised once when a transfer finishes. Only Direction is carried.
	/// </summary>
	public class CloudFilesEndTransferEventArgs : EventArgs {

		internal string Charset = null;

		// *** Properties ***

		internal int _Direction = 0;
		///<summary>
		///    Whether this is a download or upload.
		///</summary>
		///<remarks>
		///Indicates whether this is an upload or a download.
		///
		///Direction is 0 for downloads, 1 for uploads.
		///</remarks>
		public int Direction {
			// 0 means download and 1 means upload. No other value is set here.
			get { return _Direction; }
		} //Direction

	}
}

using System;

namespace nsoftware.@async.CloudStorage {

	public class CloudFilesStartTransferEventArgs : EventArgs {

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
			get { return _Direction; }
		} //Direction

	}
}

using System;
using System.Runtime.InteropServices;

namespace nsoftware.CloudStorage {

	/// <summary>
	///   The StartTransfer event is fired when a document begins transferring (i.e., when a resource is uploaded or downloaded).
	/// </summary>
	/// <remarks>
	///   The StartTransfer event is fired when a document begins transferring (i.e., when a resource is uploaded or downloaded).<br />
	/// <br />
	/// Direction indicates whether the transfer is an upload (mput, 0) or a download (mget, 1).  When uploading a large file in parts,
	/// StartTransfer will only fire once, when the first part of the file is transferred.
	/// </remarks>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.ComponentModel.Browsable(false)]
	[ComVisible(true)]
	public class AmazonGlacierStartTransferEventArgs : EventArgs {

		/// <summary>
		///   Returns the direction of the data transfer.
		/// </summary>
		/// <remarks>
		///   Gives the direction of the data transfer.
		/// </remarks>
		public int Direction { get { return _Direction; } }

		/// <summary>
		/// Direction is an int, so the charset is only kept here.
		/// </summary>
		internal string Charset = null;

		/// <summary>
		/// Same meaning as in EndTransfer: 0 is upload and 1 is download.
		/// </summary>
		internal int _Direction = 0;

		// Constructs a new AmazonGlacierStartTransferEventArgs.
		public AmazonGlacierStartTransferEventArgs() { }

	}
}

using System;
using System.Runtime.InteropServices;

namespace nsoftware.CloudStorage {

	/// <summary>
	///   The EndTransfer event fires when a document finishes transferring (i.e., when a resource is uploaded or downloaded).
	/// </summary>
	/// <remarks>
	///   The EndTransfer event fires when a document finishes transferring (i.e., when a resource is uploaded or downloaded).<br />
	/// <br />
	/// Direction indicates whether the transfer was an upload (mput, 0) or a download (mget, 1).  If uploading in multiple parts,
	/// the EndTransfer event is only fired after the last part is sent.
	/// </remarks>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.ComponentModel.Browsable(false)]
	[ComVisible(true)]
	public class AmazonGlacierEndTransferEventArgs : EventArgs {

		/// <summary>
		///   Returns the direction of the data transfer.
		/// </summary>
		/// <remarks>
		///   Gives the direction of the data transfer.
		/// </remarks>
		public int Direction { get { return _Direction; } }

		/// <summary>
		/// Holds the charset for decoding; nothing in this class reads it.
		/// </summary>
		internal string Charset = null;

		/// <summary>
		/// 0 means upload and 1 means download, as in the remarks above; 0 is also the default
		/// before it is set.
		/// </summary>
		internal int _Direction = 0;

		// Constructs a new AmazonGlacierEndTransferEventArgs.
		public AmazonGlacierEndTransferEventArgs() { }

	}
}

using System;

namespace nsoftware.async.CloudStorage {
	/// <summary>
	///   The argument passed to the AzureBlob.OnEndTransfer event.
	/// </summary>
	public class AzureBlobEndTransferEventArgs : System.EventArgs {

		/// <summary>
		///   As an argument to the  <see cref="AzureBlob.OnEndTransfer" />  event, indicates the direction of the transfer.
		///</summary>
		public int Direction { get { return _Direction; } }
		/// <summary>
		/// Direction is a raw integer code and is read-only to handlers.
		/// </summary>
		internal int _Direction = 0;

		/// <summary>
		/// This is the charset for any byte-to-string conversion. It is set internally.
		/// </summary>
		internal string Charset = null;
		public AzureBlobEndTransferEventArgs() {; }
	}
}

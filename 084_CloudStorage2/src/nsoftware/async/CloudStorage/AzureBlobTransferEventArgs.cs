using System;
using CloudStorage2;

namespace nsoftware.async.CloudStorage {
	/// <summary>
	///   The argument passed to the AzureBlob.OnTransfer event.
	/// </summary>
	public class AzureBlobTransferEventArgs : System.EventArgs {

		/// <summary>
		///   As an argument to the  <see cref="AzureBlob.OnTransfer" />  event, this returns the direction of transfer
		///</summary>
		public int Direction { get { return _Direction; } }
		/// <summary>
		/// Direction is a raw integer code and is read-only.
		/// </summary>
		internal int _Direction = 0;

		/// <summary>
		///   As an argument to the  <see cref="AzureBlob.OnTransfer" />  event, this returns the number of bytes transferred
		///</summary>
		public long BytesTransferred { get { return _BytesTransferred; } }
		/// <summary>
		/// This is a long, so large transfers do not overflow.
		/// </summary>
		internal long _BytesTransferred = 0;

		/// <summary>
		///   As an argument to the  <see cref="AzureBlob.OnTransfer" />  event, this returns the percentage done.
		///</summary>
		public int PercentDone { get { return _PercentDone; } }
		/// <summary>
		/// This is an int percentage of the transfer completed.
		/// </summary>
		internal int _PercentDone = 0;

		/// <summary>
		///   As an argument to the  <see cref="AzureBlob.OnTransfer" />  event, this returns the data transferred
		///</summary>
		public byte[] TextB { get { return _TextB; } }
		/// <summary>
		/// These are the raw bytes of this chunk. Text decodes them with Charset.
		/// </summary>
		internal byte[] _TextB = null;
		/// <summary>
		/// This is decoded on every read, so handlers should cache it if they read it repeatedly.
		/// </summary>
		public string Text { get { return TextEncoding.DecodeText(TextB, Charset); } }

		/// <summary>
		/// Charset is used by Text. Null means the default encoding.
		/// </summary>
		internal string Charset = null;
		public AzureBlobTransferEventArgs() {; }
	}
}

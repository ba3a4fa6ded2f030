using System;

namespace nsoftware.async.CloudStorage {
	/// <summary>
	///   The argument passed to the AzureBlob.OnProgress event.
	/// </summary>
	/// <remarks>
	///   As an argument to the  <see cref="AzureBlob.OnProgress" />  event, this returns information about the current download or upload.
	///</remarks>
	public class AzureBlobProgressEventArgs : System.EventArgs {

		/// <summary>
		///   As an argument to the  <see cref="AzureBlob.OnProgress" />  event, this indicates the quantity of bytes transferred during the transfer. 
		///</summary>
		public long BytesTransferred { get { return _BytesTransferred; } }
		/// <summary>
		/// This is a long, so transfers larger than 2 GB are counted without overflow.
		/// </summary>
		internal long _BytesTransferred = 0;

		/// <summary>
		///   As an argument to the  <see cref="AzureBlob.OnProgress" />  event, indicates the direction of the transfer.
		///</summary>
		public int Direction { get { return _Direction; } }
		/// <summary>
		/// Direction is a raw integer code and is read-only.
		/// </summary>
		internal int _Direction = 0;

		/// <summary>
		///   As an argument to the  <see cref="AzureBlob.OnProgress" />  event, indicates the total number of bytes of the transfer.
		///</summary>
		public long TotalBytes { get { return _TotalBytes; } }
		/// <summary>
		/// This is a long, like BytesTransferred, so the two can be compared directly.
		/// </summary>
		internal long _TotalBytes = 0;

		/// <summary>
		///   As an argument to the  <see cref="AzureBlob.OnProgress" />  event, this is the percentage of the transfer complete. 
		///</summary>
		public int PercentDone { get { return _PercentDone; } }
		/// <summary>
		/// This is an int percentage. For example, 512 of 2048 bytes gives 25.
		/// </summary>
		internal int _PercentDone = 0;

		/// <summary>
		/// This is the charset for text conversion. It is set internally.
		/// </summary>
		internal string Charset = null;
		public AzureBlobProgressEventArgs() {; }
	}
}

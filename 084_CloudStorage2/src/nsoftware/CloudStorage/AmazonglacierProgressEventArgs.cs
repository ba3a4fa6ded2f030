using System;
using System.Runtime.InteropServices;

namespace nsoftware.CloudStorage {

	/// <summary>
	///   The Progress event fires repeatedly as data is uploaded or downloaded from the server.
	/// </summary>
	/// <remarks>
	///   This event is fired when data is loaded and can be used to monitor the transfer progress of large documents.
	/// <br />
	/// Direction specifies the transfer direction (i.e., upload [mput, 0], or download [mget, 1]) taking place, and BytesTransferred reports the approximate number of bytes transferred thus far.  TotalBytes reports the size of the entire transfer if it is known; otherwise -1.  PercentDone reports the approximate percent complete if TotalBytes is known; otherwise -1.
	/// </remarks>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.ComponentModel.Browsable(false)]
	[ComVisible(true)]
	public class AmazonGlacierProgressEventArgs : EventArgs {

		/// <summary>
		///   Returns the direction of the data transfer.
		/// </summary>
		/// <remarks>
		///   Gives the direction of the data transfer.
		/// </remarks>
		public int Direction { get { return _Direction; } }

		/// <summary>
		///   The number of bytes transferred so far.
		/// </summary>
		/// <remarks>
		///   <para> <i>This property indicates the number of bytes transferred by the connection.</i> </para><para> This value starts at zero and increases toward either the size of the transfer or -1 if the size is not known. </para>
		/// </remarks>
		public long BytesTransferred { get { return _BytesTransferred; } }

		/// <summary>
		///   Reports the total size (if known) of a transfer.
		/// </summary>
		/// <remarks>
		///   This property reports the total size of a transfer if it is known. Otherwise, the value of this property is -1.
		/// </remarks>
		public long TotalBytes { get { return _TotalBytes; } }

		/// <summary>
		///   Reports approximately what percentage of the transfer is complete.
		/// </summary>
		/// <remarks>
		///   This property reports total percentage of a transfer completed if the total size of the transfer is known. Otherwise, the value of this property is -1.
		/// </remarks>
		public int PercentDone { get { return _PercentDone; } }

		/// <summary>
		/// None of the properties here are decoded text, so the charset is only stored.
		/// </summary>
		internal string Charset = null;

		internal int _Direction = 0;
		/// <summary>
		/// Before being set, BytesTransferred, TotalBytes and PercentDone read 0, not the -1 the
		/// remarks use for an unknown size.
		/// </summary>
		internal long _BytesTransferred = 0;
		internal long _TotalBytes = 0;
		/// <summary>
		/// With a known size, PercentDone is about BytesTransferred*100/TotalBytes, e.g. 250 of
		/// 1000 bytes gives 25.
		/// </summary>
		internal int _PercentDone = 0;

		// Constructs a new AmazonGlacierProgressEventArgs.
		public AmazonGlacierProgressEventArgs() { }

	}
}

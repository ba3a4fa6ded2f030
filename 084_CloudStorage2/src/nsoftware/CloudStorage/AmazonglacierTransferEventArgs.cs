using System;
using System.Runtime.InteropServices;

namespace nsoftware.CloudStorage {

	/// <summary>
	///   The Transfer event is fired as chunks of data are transferred by Amazon Glacier Component.
	/// </summary>
	/// <remarks>
	///   The Transfer event is fired as chunks of data are loaded, or transferred, by Amazon Glacier Component for uploads and downloads. You may show the progress of these transfers in the UI by using this event.
	/// </remarks>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.ComponentModel.Browsable(false)]
	[ComVisible(true)]
	public class AmazonGlacierTransferEventArgs : EventArgs {

		/// <summary>
		///   Returns the direction of the data transfer.
		/// </summary>
		/// <remarks>
		///   Gives the direction of the data transfer.
		/// </remarks>
		public int Direction { get { return _Direction; } }

		/// <summary>
		///   The number of bytes that have been transferred so far.
		/// </summary>
		/// <remarks>
		///   This value starts at zero and increases toward either the total amount to be transferred (which may not be known) or -1.
		/// </remarks>
		public long BytesTransferred { get { return _BytesTransferred; } }

		/// <summary>
		///   Reports approximately what percentage of the transfer is complete.
		/// </summary>
		/// <remarks>
		///   This property reports total percentage of a transfer completed if the total size of the transfer is known. Otherwise, the value of this property is -1.
		/// </remarks>
		public int PercentDone { get { return _PercentDone; } }

		/// <summary>
		///   A piece of text being transferred.
		/// </summary>
		/// <remarks>
		///   The raw bytes of the piece of data being transferred.
		/// </remarks>
		public byte[] TextB { get { return _TextB; } }
		/// <summary>
		///   A piece of text being transferred.
		/// </summary>
		/// <remarks>
		///   The piece of data being transferred, decoded with the current charset.
		/// </remarks>
		public string Text { get { return CloudStorage2.TextDecoder.y(TextB, Charset); } }

		/// <summary>
		/// Text decodes TextB with this charset on each read; a null charset is passed to the
		/// decoder as is.
		/// </summary>
		internal string Charset = null;

		internal int _Direction = 0;
		/// <summary>
		/// Starts at 0 and rises as chunks arrive; PercentDone is -1 when the total is unknown.
		/// </summary>
		internal long _BytesTransferred = 0;
		internal int _PercentDone = 0;
		/// <summary>
		/// Null until set; Text passes whatever is here to the decoder.
		/// </summary>
		internal byte[] _TextB = null;

		// Constructs a new AmazonGlacierTransferEventArgs.
		public AmazonGlacierTransferEventArgs() { }

	}
}

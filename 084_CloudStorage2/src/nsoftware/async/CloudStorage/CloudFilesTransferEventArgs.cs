using System;

namespace nsoftware.@async.CloudStorage {

	/// <summary>
	/// Raised for each chunk. Note that Direction here refers to request/response rather than
	/// upload/download.
	/// </summary>
	public class CloudFilesTransferEventArgs : EventArgs {

		internal string Charset = null;

		// *** Properties ***

		internal int _Direction = 0;
		///<summary>
		///    Indicates whether the component is sending or receiving the file being transferred.
		///</summary>
		///<remarks>
		///Indicates whether the request is being sent (Direction is 1) or the response is being received
		///(Direction is 0).
		///</remarks>
		public int Direction {
			// 1 means the request is being sent and 0 means the response is being received.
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
			// This is a running total. The current chunk's length is TextB.Length.
			get { return _BytesTransferred; }
		} //BytesTransferred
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
		/// <summary>
		/// This holds only the latest chunk. To keep the data, copy it inside the handler.
		/// </summary>
		internal byte[] _TextB = null;
		///<summary>
		///    The most recently sent or received chunk of the transfer.
		///</summary>
		///<remarks>
		///This parameter will contain the chunk most recently sent or received, in <b>byte[]</b> format.
		///</remarks>
		public byte[] TextB {  get { return _TextB; } }
		///<summary>
		///    The most recently sent or received chunk of the transfer.
		///</summary>
		///<remarks>
		///This parameter will contain the chunk of text most recently sent or received. It corresponds to TextB, and is
		///the same <b>byte[]</b> array in <b>String</b> format.
		///</remarks>
		public String Text {  get { return CloudStorage2.TextEncoding.DecodeText(TextB, Charset); } }

	}
}

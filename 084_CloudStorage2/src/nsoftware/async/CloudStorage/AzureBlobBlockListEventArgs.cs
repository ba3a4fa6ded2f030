namespace nsoftware.async.CloudStorage {
	using System;

	/// <summary>
	///   The argument passed to the AzureBlob.OnBlockList event.
	/// </summary>
	/// <remarks>
	///   <para>This argument is usually part of a "listing transfer" that consists of ZERO or more  <see cref="AzureBlobBlockListEventArgs" />  events, 
	///   followed by the  <see cref="AzureBlobEndTransferEventArgs" />  event to signify that the transfer is complete.  
	///  Items may or may not be returned depending on what was present to list.</para>
	/// </remarks>
	public class AzureBlobBlockListEventArgs : System.EventArgs {

		/// <summary>
		///   As an argument to the  <see cref="AzureBlob.OnBlockList" />  event, this indicates the Id of the block. 
		///</summary>
		public string Id { get { return _Id; } }
		/// <summary>
		/// Null until the component fills it in. This is read-only to handlers.
		/// </summary>
		internal string _Id = null;

		/// <summary>
		///   As an argument to the  <see cref="AzureBlob.OnBlockList" />  event, indicates the type of the block.
		///</summary>
		public int BlockType { get { return _BlockType; } }
		/// <summary>
		/// The block type is exposed as a raw integer code.
		/// </summary>
		internal int _BlockType = 0;

		/// <summary>
		///   As an argument to the  <see cref="AzureBlob.OnBlockList" />  event, indicates the size of the block, in bytes.
		///</summary>
		public int Size { get { return _Size; } }
		/// <summary>
		/// The size is an int, so it holds block sizes only up to int.MaxValue bytes.
		/// </summary>
		internal int _Size = 0;

		/// <summary>
		/// This is the charset used to turn byte fields into strings. Null uses the default
		/// encoding.
		/// </summary>
		internal string Charset = null;
		public AzureBlobBlockListEventArgs() {; }
	}
}

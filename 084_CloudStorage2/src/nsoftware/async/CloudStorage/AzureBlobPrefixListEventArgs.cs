namespace nsoftware.async.CloudStorage {
	using System;

	/// <summary>
	///   The argument passed to the AzureBlob.OnPrefixList event.
	/// </summary>
	/// <remarks>
	///   <para>This argument is usually part of a "listing transfer" that consists of ZERO or more  <see cref="AzureBlobPrefixListEventArgs" />  events, 
	///  followed by the  <see cref="AzureBlobEndTransferEventArgs" />  event to signify that the transfer is complete.  
	///  Items may or may not be returned depending on what was present to list.</para>
	/// </remarks>
	public class AzureBlobPrefixListEventArgs : System.EventArgs {

		/// <summary>
		///   As an argument to the  <see cref="AzureBlob.OnPrefixList" />  event, this indicates the prefix (subdirectory) of the object or file.
		///</summary>
		public string Prefix { get { return _Prefix; } }
		/// <summary>
		/// This is a single prefix per event. A listing may fire none of these before EndTransfer.
		/// </summary>
		internal string _Prefix = null;

		/// <summary>
		/// This is the charset for text conversion. It is set internally.
		/// </summary>
		internal string Charset = null;
		public AzureBlobPrefixListEventArgs() {; }
	}
}

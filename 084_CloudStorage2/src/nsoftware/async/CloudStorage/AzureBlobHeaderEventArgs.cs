using System;

namespace nsoftware.async.CloudStorage {
	/// <summary>
	///   The argument passed to the AzureBlob.OnHeader event.
	/// </summary>
	public class AzureBlobHeaderEventArgs : System.EventArgs {

		/// <summary>
		///   As an argument to the  <see cref="AzureBlob.OnHeader" />  event, this is the field name which was extracted from an HTTP response.
		///</summary>
		public string Field { get { return _Field; } }
		/// <summary>
		/// This is the raw header name as received. It is null until filled.
		/// </summary>
		internal string _Field = null;

		/// <summary>
		///   As an argument to the  <see cref="AzureBlob.OnHeader" />  event, this is the value of the field extracted from an HTTP response.
		///</summary>
		public string Value { get { return _Value; } }
		/// <summary>
		/// This is the header value that pairs with Field. It is read-only to handlers.
		/// </summary>
		internal string _Value = null;

		/// <summary>
		/// This is the charset for text conversion. It is set internally.
		/// </summary>
		internal string Charset = null;
		public AzureBlobHeaderEventArgs() {; }
	}
}

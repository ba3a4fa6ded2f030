using System;
namespace nsoftware.CloudStorage {
	/// <summary>
	/// Holds one received header as a name and value pair. Both are read-only to handlers.
	/// </summary>
	public class SharePointHeaderEventArgs : EventArgs {
		internal String Charset = null;
		/// <summary>
		/// Both fields stay null unless the component assigns them before raising the event.
		/// </summary>
		internal String _Field = null;
		internal String _Value = null;
		/// <summary>
		/// The name of the header.
		/// </summary>
		/// <remarks>
		/// This property contains the name of the header parameter received. For example, "Content-Type".
		/// </remarks>
		public String Field { get { return _Field; } }
		/// <summary>
		/// The value or contents of the header.
		/// </summary>
		/// <remarks>
		/// This property contains the value found in the header being parsed. For example, "text/plain".
		/// </remarks>
		public String Value { get { return _Value; } }
	}
}

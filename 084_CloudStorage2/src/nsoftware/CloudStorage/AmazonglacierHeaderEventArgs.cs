using System;
using System.Runtime.InteropServices;

namespace nsoftware.CloudStorage {

	/// <summary>
	///   The Header event fires for each header line parsed when calling UploadFile.
	/// </summary>
	/// <remarks>
	///   Header is fired for every header line received when calling UploadFile.<br />
	/// <br />
	/// Field specifies the name of the header, and Value specifies its value.
	/// </remarks>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.ComponentModel.Browsable(false)]
	[ComVisible(true)]
	public class AmazonGlacierHeaderEventArgs : EventArgs {

		/// <summary>
		///   The name of the header.
		/// </summary>
		/// <remarks>
		///   The name of the header.
		/// </remarks>
		public string Field { get { return _Field; } }

		/// <summary>
		///   The value of the header.
		/// </summary>
		/// <remarks>
		///   The value of the header.
		/// </remarks>
		public string Value { get { return _Value; } }

		/// <summary>
		/// Field and Value are plain strings, so this charset is not used for decoding here.
		/// </summary>
		internal string Charset = null;

		/// <summary>
		/// Both stay null until set, so a handler may see null when nothing was assigned.
		/// </summary>
		internal string _Field = null;
		internal string _Value = null;

		// Constructs a new AmazonGlacierHeaderEventArgs.
		public AmazonGlacierHeaderEventArgs() { }

	}
}

using System;
using CloudStorage2;

namespace nsoftware.CloudStorage {
	#pragma warning disable CS1591
	/// <summary>Fires when the class experiences transfer progress.</summary>
	public class DropboxProgressEventArgs : EventArgs
	{
		/// <summary>Indicates the direction of the transfer.</summary>
		public int Direction
		{
			get { return _Direction; }
		}
		/// <summary>
		/// Zero until the component sets it; the getter adds no range check.
		/// </summary>
		internal int _Direction = 0;

		/// <summary>Indicates how many bytes have been transferred.</summary>
		public long BytesTransferred
		{
			get { return _BytesTransferred; }
		}
		internal long _BytesTransferred = 0;

		/// <summary>Indicates the total number of bytes to be transferred.</summary>
		public long TotalBytes
		{
			get { return _TotalBytes; }
		}
		/// <summary>
		/// Zero until set; the getter never divides by it, so a zero total causes no error here.
		/// </summary>
		internal long _TotalBytes = 0;

		/// <summary>Indicates the progress of the transfer.</summary>
		public int PercentDone
		{
			get { return _PercentDone; }
		}
		/// <summary>
		/// Stored as given and not derived from the byte counts here, so it can disagree with them.
		/// </summary>
		internal int _PercentDone = 0;
		internal string Charset = null;

		public DropboxProgressEventArgs() {
		}
	}
	#pragma warning restore CS1591
}

using System;
namespace nsoftware.CloudStorage {
	/// <summary>
	/// Raised after each uploaded fragment. The handler can stop the upload through Interrupt.
	/// </summary>
	public class SharePointFragmentCompleteEventArgs : EventArgs {
		internal String Charset = null;
		/// <summary>
		/// This is 1-based, so the last fragment has FragmentNumber equal to FragmentCount, e.g. 3
		/// of 3.
		/// </summary>
		internal int _FragmentNumber = 0;
		internal int _FragmentCount = 0;
		/// <summary>
		/// Interrupt starts false, so the upload continues unless a handler sets it.
		/// </summary>
		internal bool _Interrupt = false;
		/// <summary>
		/// The sequence number of the completed fragment.
		/// </summary>
		/// <remarks>
		/// This property contains the sequence number (1-based) of the fragment that has just completed uploading.
		/// </remarks>
		public int FragmentNumber { get { return _FragmentNumber; } }
		/// <summary>
		/// The total number of fragments.
		/// </summary>
		/// <remarks>
		/// This property contains the total number of fragments being uploaded.
		/// </remarks>
		public int FragmentCount { get { return _FragmentCount; } }
		/// <summary>
		/// Whether the fragmented upload should be interrupted.
		/// </summary>
		/// <remarks>
		/// Set this property to true to interrupt the upload after the current fragment.
		/// </remarks>
		public bool Interrupt {
			get { return _Interrupt; }
			set { _Interrupt = value; }
		}
	}
}

/*
 * Carries the number and count of a completed upload fragment to handlers, and lets them set
 * Interrupt; the internal fields are filled within the assembly.
 */
using System;
using CloudStorage2;

namespace nsoftware.CloudStorage {
	#pragma warning disable CS1591
	/// <summary>Fires when a fragment of an upload completes.</summary>
	public class DropboxFragmentCompleteEventArgs : EventArgs
	{
		public int FragmentNumber
		{
			get { return _FragmentNumber; }
		}
		internal int _FragmentNumber = 0;

		public int FragmentCount
		{
			get { return _FragmentCount; }
		}
		internal int _FragmentCount = 0;

		public bool Interrupt
		{
			get { return _Interrupt; }
			set { _Interrupt = value; }
		}
		/// <summary>
		/// Interrupt starts false, so it reads true only after a handler sets it.
		/// </summary>
		internal bool _Interrupt = false;
		internal string Charset = null;

		public DropboxFragmentCompleteEventArgs() {
		}
	}
	#pragma warning restore CS1591
}

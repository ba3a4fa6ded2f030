/*
 * Event data for a completed fragment, giving its number and the total fragment count.
 */
using System;

namespace nsoftware.@async.CloudStorage {
	public class S3FragmentCompleteEventArgs : EventArgs {

		public int FragmentNumber { get { return _FragmentNumber; } }

		public int FragmentCount { get { return _FragmentCount; } }

		/// <summary>
		/// Interrupt is the only writable member, and a handler's value is stored in the internal
		/// _Interrupt, which defaults to false.
		/// </summary>
		public bool Interrupt { 
			get { return _Interrupt; }
			set { _Interrupt = value; }
		}

		internal string Charset = null;

		internal int _FragmentNumber = 0;

		internal int _FragmentCount = 0;

		internal bool _Interrupt = false;

}

	}

/*
 * Passes a fragment number and fragment count to event handlers as read-only values. Interrupt is
 * the only settable property, so it is how a handler writes a value back to the code that raised
 * the event; it starts false.
 */
using System;

// *************************************************************
// **** NOTE: this file is auto-generated -- do not modify. ****
// *************************************************************

namespace nsoftware.@async.CloudStorage {
	public class IBMStorageFragmentCompleteEventArgs : EventArgs {
		// fields
		internal string Charset = null;

		internal int _FragmentNumber = 0;
		internal int _FragmentCount = 0;
		internal bool _Interrupt = false;

		// properties
		public int FragmentNumber {
			get { return _FragmentNumber; }
		}

		public int FragmentCount {
			get { return _FragmentCount; }
		}

		public bool Interrupt {
			get { return _Interrupt;  }
			set { _Interrupt = value; }
		}
	}
}

/*
 * Reports a finished fragment's number and the total fragment count. Those values are read-only,
 * but Interrupt has a setter, so a handler can write back a flag that starts false.
 */
using System;

namespace nsoftware.CloudStorage {
	public class DigitalOceanFragmentCompleteEventArgs : EventArgs {
		internal string Charset = null;

		public int FragmentNumber {
			get {return _FragmentNumber;}
		}
		internal int _FragmentNumber = 0;

		public int FragmentCount {
			get {return _FragmentCount;}
		}
		internal int _FragmentCount = 0;

		public bool Interrupt {
			get {return _Interrupt;}
			set { _Interrupt = value;}
		}
		internal bool _Interrupt = false;


		public DigitalOceanFragmentCompleteEventArgs() : base() { }
	}

}

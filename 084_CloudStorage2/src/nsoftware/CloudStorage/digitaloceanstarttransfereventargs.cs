/*
 * Signals the start of a transfer to handlers through a read-only integer Direction that starts at
 * 0.
 */
using System;

namespace nsoftware.CloudStorage {
	public class DigitalOceanStartTransferEventArgs : EventArgs {
		internal string Charset = null;

		public int Direction {
			get {return _Direction;}
		}
		internal int _Direction = 0;


		public DigitalOceanStartTransferEventArgs() : base() { }
	}

}

/*
 * Reports the end of a transfer to handlers through a read-only integer Direction, which is 0
 * until set internally.
 */
using System;

namespace nsoftware.CloudStorage {
	public class DigitalOceanEndTransferEventArgs : EventArgs {
		internal string Charset = null;

		public int Direction {
			get {return _Direction;}
		}
		internal int _Direction = 0;


		public DigitalOceanEndTransferEventArgs() : base() { }
	}

}

/*
 * Event data exposing only the transfer direction, held in the internal _Direction.
 */
using System;

namespace nsoftware.@async.CloudStorage {
	public class S3StartTransferEventArgs : EventArgs {

		public int Direction { get { return _Direction; } }

		internal string Charset = null;

		internal int _Direction = 0;

}

	}

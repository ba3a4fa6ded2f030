/*
 * Carries one read-only direction code to a handler; the field starts at zero.
 */
using System;
using CloudStorage2;

namespace nsoftware.async.CloudStorage {
  public class SharePointStartTransferEventArgs : System.EventArgs{
    internal String Charset = null;
    internal Int32 _Direction = 0;

		public Int32 Direction {
			get {
        return this._Direction;
			}
		}

  }
}

/*
 * Carries fragment numbers to an event handler as read-only values, which only code in the same
 * assembly can set, plus one flag the handler may change.
 */
using System;
using CloudStorage2;

namespace nsoftware.async.CloudStorage {
  public class SharePointFragmentCompleteEventArgs : System.EventArgs{
    internal String Charset = null;
    internal Int32 _FragmentNumber = 0;
    internal Int32 _FragmentCount = 0;
    internal Boolean _Interrupt = false;

		public Int32 FragmentNumber {
			get {
        return this._FragmentNumber;
			}
		}

		public Int32 FragmentCount {
			get {
        return this._FragmentCount;
			}
		}

		/// <summary>
		/// The only writable property here; it starts as false.
		/// </summary>
		public Boolean Interrupt {
			get {
        return this._Interrupt;
			}
			set {
        this._Interrupt = value;
			}
		}

  }
}

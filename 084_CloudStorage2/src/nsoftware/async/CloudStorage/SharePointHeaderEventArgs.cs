/*
 * Passes one header field name and its value to a handler; both are read-only outside the assembly
 * and start as null.
 */
using System;
using CloudStorage2;

namespace nsoftware.async.CloudStorage {
  public class SharePointHeaderEventArgs : System.EventArgs{
    internal String Charset = null;
    internal String _Field = null;
    internal String _Value = null;

		public String Field {
			get {
        return this._Field;
			}
		}

		public String Value {
			get {
        return this._Value;
			}
		}

  }
}

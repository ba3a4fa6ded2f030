using System;

// *************************************************************
// **** NOTE: this file is auto-generated -- do not modify. ****
// *************************************************************

namespace nsoftware.@async.CloudStorage {
	/// <summary>
	/// Carries one header per event as a field and value pair, each left as received.
	/// </summary>
	public class IBMStorageHeaderEventArgs : EventArgs {
		// fields
		internal string Charset = null;

		internal string _Field = null;
		internal string _Value = null;

		// properties
		public string Field {
			get { return _Field; }
		}

		public string Value {
			get { return _Value; }
		}
	}
}

/*
 * Passes one header field name and its value to a handler as read-only strings, which are null
 * until set internally.
 */
using System;

namespace nsoftware.CloudStorage {
	public class DigitalOceanHeaderEventArgs : EventArgs {
		internal string Charset = null;

		public string Field {
			get {return _Field;}
		}
		internal string _Field = null;

		public string Value {
			get {return _Value;}
		}
		internal string _Value = null;


		public DigitalOceanHeaderEventArgs() : base() { }
	}

}

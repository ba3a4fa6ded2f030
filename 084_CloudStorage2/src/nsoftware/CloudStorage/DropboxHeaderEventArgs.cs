/*
 * Carries one header's field name and value to handlers as read-only strings; both default to null
 * and are filled within the assembly.
 */
using System;
using CloudStorage2;

namespace nsoftware.CloudStorage {
	#pragma warning disable CS1591
	/// <summary>The information about an incoming Header packet.</summary>
	public class DropboxHeaderEventArgs : EventArgs
	{
		public string Field
		{
			get { return _Field; }
		}
		internal string _Field = null;

		public string Value
		{
			get { return _Value; }
		}
		internal string _Value = null;
		internal string Charset = null;

		public DropboxHeaderEventArgs() {
		}
	}
	#pragma warning restore CS1591
}

namespace nsoftware.CloudStorage {
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Drawing.Design;

	/// <summary>
	/// Read-only to handlers: values are set through the internal fields before the event is
	/// raised, so only this assembly can fill them.
	/// </summary>
	public class BoxErrorEventArgs : System.EventArgs {
		/// <summary>The status or error code reported by the service or resource.</summary>
		public int ErrorCode { 
			get { return _ErrorCode; } 
		}
		internal int _ErrorCode = 0;

		/// <summary>The description corresponding to the condition given by ErrorCode.</summary>
		public string Description { 
			get { return _Description; } 
		}
		internal string _Description = null;

		/// <summary>
		/// Not exposed publicly; held for use inside this assembly alongside the message text.
		/// </summary>
		internal string Charset = null;

		public BoxErrorEventArgs() {}
	}

}

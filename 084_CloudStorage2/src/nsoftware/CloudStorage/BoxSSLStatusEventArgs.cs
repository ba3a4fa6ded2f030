/*
 * Carries one SSL/TLS status message to event handlers, read-only publicly and filled in through
 * the internal field.
 */
namespace nsoftware.CloudStorage {
	using System;
	using System.Windows.Forms;
	using System.Drawing.Design;

	public class BoxSSLStatusEventArgs : System.EventArgs {
		/// <summary>The SSL/TLS status message.</summary>
		public string Message { 
			get { return _Message; } 
		}
		internal string _Message = null;

		internal string Charset = null;

		public BoxSSLStatusEventArgs() {}
	}

}

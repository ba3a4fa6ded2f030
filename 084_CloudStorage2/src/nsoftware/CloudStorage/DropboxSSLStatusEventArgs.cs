using System;
namespace nsoftware.CloudStorage{
	/// <summary>
	///   The event arguments of the SSLStatus event.
	/// </summary>
	public class DropboxSSLStatusEventArgs: EventArgs
	{
		#region Public Properties
		/// <summary>
		/// Message received from the security layer.
		/// </summary>
		public string Message {
			get {
				return _Message;
			}
		}
		#endregion
		#region Private Members
		/// <summary>
		/// Message stays null until the component assigns it.
		/// </summary>
		internal string Charset = null;  //used only for string event params
		internal string _Message = null;
		#endregion
	} //end class
} //end namespace

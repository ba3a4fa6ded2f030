namespace nsoftware.async.CloudStorage {
	using System;

	
	/// <summary>
	///The event is fired when information is available about errors during data delivery.
	///</summary>
	public class LinodeErrorEventArgs : EventArgs 
	{
		/// <summary>
		/// Never read inside this class; the component sets it internally, and it stays null unless
		/// assigned.
		/// </summary>
		internal string Charset = null;//reserved

		/// <summary>
		///The error code.
		///</summary>
		///<remarks>
		///<para>
		/// The error code, set by the component.
		///</para>
		///</remarks>
		public int ErrorCode { get { return _ErrorCode; } }
	
		/// <summary>
		/// Backing field for ErrorCode. It stays 0 until the component assigns it, so a handler
		/// sees 0 when no code was set.
		/// </summary>
		internal int _ErrorCode = 0;
	
		/// <summary>
		///A description of the error.
		///</summary>
		///<remarks>
		///<para>
		/// This parameter contains a human-readable description of the error, set by the component.
		///</para>
		///</remarks>
		public string Description { get { return _Description; } }
	
		internal string _Description = null;
	
	
		public LinodeErrorEventArgs() {}
	}
}

using System;
namespace nsoftware.CloudStorage{
	/// <summary>
	///   The event arguments of the Error event.
	/// </summary>
	public class DropboxErrorEventArgs: EventArgs
	{
		#region Public Properties
		/// <summary>
		/// This is the error code received by the component.
		/// </summary>
		public int ErrorCode {
			get {
				return _ErrorCode;
			}
		}
		
		/// <summary>
		/// This is the description of the error.
		/// </summary>
		public string Description {
			get {
				return _Description;
			}
		}
		#endregion
		#region Private Members
		/// <summary>
		/// Only the component fills these fields; callers see read-only properties. An unset
		/// description reads as null and an unset code as zero.
		/// </summary>
		internal string Charset = null;  //used only for string event params
		internal int _ErrorCode = 0;
		internal string _Description = null;
		#endregion
	} //end class
} //end namespace
